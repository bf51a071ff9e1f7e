/*
 * Draws one yard block as a grid of slot labels. Load reads every block's size through LocationSql
 * and calls ShowBlock for each row whose code equals Yardblock, ignoring case and spaces.
 * ShowBlock first asks OpenContainers for a container number per 20-foot slot, then builds one
 * GroupBox per tier: a heading row of odd bay numbers, a row number at the left of each line, and
 * a label per odd bay and row. Each slot label starts a drag on mouse down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using SolvoRio.SyriTia.Sql;

namespace SolvoRio.SyriTia.Yard
{
	/// <summary>
	/// Map of the yard block Yardblock: a box per tier with one label per 20-foot slot (bays across,
	/// rows down), named by the slot's location and showing the container in it (a 40-foot container
	/// on both its slots). Dragging a label hands its window handle as text to the cancel screens'
	/// grids. sql gets the caller's connection.
	/// </summary>
	public class ContainerYardFrm : System.Windows.Forms.Form
	{
		public LocationSql sql = new LocationSql();
		public string Yardblock = "";
		private System.Windows.Forms.FlowLayoutPanel pnlTiers;

		public ContainerYardFrm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pnlTiers = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// pnlTiers
			// 
			this.pnlTiers.AutoScroll = true;
			this.pnlTiers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTiers.Name = "pnlTiers";
			// 
			// ContainerYardFrm
			// 
			this.ClientSize = new System.Drawing.Size(760, 480);
			this.Controls.Add(this.pnlTiers);
			this.Name = "ContainerYardFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Container Yard";
			this.Load += new System.EventHandler(this.ContainerYardFrm_Load);
			this.ResumeLayout(false);
		}

		private void ContainerYardFrm_Load(object sender, System.EventArgs e)
		{
			// On failure the message is shown and no block is drawn.
			if (!sql.OpenLocationBlock())
			{
				MessageBox.Show(this, sql.GetErrorMsg);
				return;
			}
			// If no row matches Yardblock the form stays empty.
			foreach (DataRow dr in sql.dsUser.Tables["LOCATIONBLK"].Rows)
				if (dr["block"].ToString().Trim().ToUpper() == Yardblock.Trim().ToUpper())
					ShowBlock(dr["block"].ToString().Trim().ToUpper(), Convert.ToInt32(dr["bay"]), Convert.ToInt32(dr["row"]), Convert.ToInt32(dr["tier"]));
		}

		private void ShowBlock(string blk, int nBay, int nRow, int nTier)
		{
			Dictionary<string, string> conts = OpenContainers(blk);
			for (int t = 1; t <= nTier; t++)
			{
				GroupBox gbTier = new GroupBox();
				gbTier.Text = "Tier " + t;
				// Example: nBay 5 and nRow 4 give (5 + 1) / 2 = 3 bay columns, so the box is 40 +
				// 3 × 92 = 316 wide and 44 + 4 × 24 = 140 high.
				gbTier.Size = new Size(40 + ((nBay + 1) / 2) * 92, 44 + nRow * 24);
				// Only odd bays get a column; integer division maps bay 1 to x 36 and bay 3 to x
				// 128.
				for (int b = 1; b <= nBay; b += 2)
					gbTier.Controls.Add(NewLabel("", b.ToString("00"), 36 + (b / 2) * 92, 16, 90));
				for (int r = 1; r <= nRow; r++)
				{
					gbTier.Controls.Add(NewLabel("", r.ToString("00"), 6, 16 + r * 24, 28));
					for (int b = 1; b <= nBay; b += 2)
					{
						// The code is built the same way as the keys from OpenContainers, for
						// example "A" + "01" + "02" + 1 gives "A01021", so the lookup on the next
						// line finds the container.
						string loc = blk + b.ToString("00") + r.ToString("00") + t;
						string cont;
						Label lbl = NewLabel(loc, conts.TryGetValue(loc, out cont) ? cont : "", 36 + (b / 2) * 92, 16 + r * 24, 90);
						lbl.BorderStyle = BorderStyle.FixedSingle;
						// Salmon marks a slot with a container, white an empty one.
						lbl.BackColor = (lbl.Text == "") ? Color.White : Color.LightSalmon;
						lbl.MouseDown += new MouseEventHandler(this.Slot_MouseDown);
						gbTier.Controls.Add(lbl);
					}
				}
				pnlTiers.Controls.Add(gbTier);
			}
		}

		private Label NewLabel(string name, string text, int x, int y, int w)
		{
			Label lbl = new Label();
			lbl.Name = name;
			lbl.Text = text;
			lbl.TextAlign = ContentAlignment.MiddleCenter;
			lbl.SetBounds(x, y, w, 22);
			return lbl;
		}

		//Container number by 20-foot slot for the containers in the block
		private Dictionary<string, string> OpenContainers(string blk)
		{
			Dictionary<string, string> conts = new Dictionary<string, string>();
			// LIKE with blk + "%" also returns blocks whose codes start with blk; their keys are
			// never built by ShowBlock, so they show nowhere.
			SqlCommand cmd = new SqlCommand("SELECT containerno, location FROM contCurrentCY WHERE location LIKE @blk", sql.GetConnection);
			cmd.Parameters.Add(new SqlParameter("@blk", SqlDbType.NVarChar, 12)).Value = blk + "%";
			DataTable dt = new DataTable();
			try
			{
				new SqlDataAdapter(cmd).Fill(dt);
			}
			catch (Exception e)
			{
				// After a failed query the message is shown and dt stays empty, so every slot is
				// drawn as empty.
				MessageBox.Show(this, e.Message);
			}
			foreach (DataRow dr in dt.Rows)
			{
				string loc = dr["location"].ToString().Trim().ToUpper(), sRight = "", sLeft = "";
				string b = "", y = "", r = "", t = "", n = "";
				// True only for a readable location with an odd bay, which is kept as its own
				// slot.
				if (YardUtil.GetNearbyLocation(loc, ref b, ref y, ref r, ref t, ref n))
					conts[loc] = dr["containerno"].ToString().Trim();
				else
				{
					// An even bay is split into its two slots, for example "A02021" into A01021
					// and A03021. An unreadable location leaves both strings "", a key no label
					// uses.
					YardUtil.Get40PyhsicalLocation(loc, ref sRight, ref sLeft);
					// A later row for the same slot replaces the earlier container number.
					conts[sRight] = conts[sLeft] = dr["containerno"].ToString().Trim();
				}
			}
			return conts;
		}

		private void Slot_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Label lbl = (Label)sender;
			// Any mouse button starts the drag. The data is the label's window handle as decimal
			// text, offered for Copy only.
			lbl.DoDragDrop(lbl.Handle.ToInt32().ToString(), DragDropEffects.Copy);
		}
	}
}
