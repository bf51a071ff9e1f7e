using System;
using System.Data;
using System.Windows.Forms;
using SolvoRio.MSSqlConnect;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.XML;
using SolvoRio.SyriTia.Operations.Stuffing;
using SolvoRio.SyriTia.Operations.Unstuffing;
using SolvoRio.SyriTia.Operations.ChangeStatus;
using SolvoRio.SyriTia.Operations.Shifting;
using ra.StandardUI;

namespace SolvoRio.SyriTia.Operations
{
	/// <summary>
	/// The operations desk's main window: an MDI parent with one menu entry for each screen.
	/// It opens the one connection from the settings and hands it to each screen through
	/// sql.SetConnection. Where a screen needs a voucher, the entry picks it through LookUpFrm
	/// over the vouchers the screen's own Sql class lists.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		public SqlBaseLib sql = new SqlBaseLib();
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem mnuMisc;
		private System.Windows.Forms.ToolStripMenuItem mnuStuffing;
		private System.Windows.Forms.ToolStripMenuItem mnuStuffNew;
		private System.Windows.Forms.ToolStripMenuItem mnuStuffOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuCancelStuff;
		private System.Windows.Forms.ToolStripMenuItem mnuUnstuffing;
		private System.Windows.Forms.ToolStripMenuItem mnuUnstuffNew;
		private System.Windows.Forms.ToolStripMenuItem mnuUnstuffOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuCancelUnstuff;
		private System.Windows.Forms.ToolStripMenuItem mnuChgStatus;
		private System.Windows.Forms.ToolStripMenuItem mnuChgStatusNew;
		private System.Windows.Forms.ToolStripMenuItem mnuChgStatusOpen;
		private System.Windows.Forms.ToolStripMenuItem mnuShifting;
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
				sql.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.mnuMisc = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStuffing = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStuffNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuStuffOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCancelStuff = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUnstuffing = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUnstuffNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUnstuffOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCancelUnstuff = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChgStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChgStatusNew = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuChgStatusOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuShifting = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			//
			// mnuMain
			//
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMisc, this.mnuStuffing, this.mnuUnstuffing, this.mnuChgStatus, this.mnuShifting});
			this.mnuMain.Name = "mnuMain";
			//
			// mnuMisc
			//
			this.mnuMisc.Name = "mnuMisc";
			this.mnuMisc.Text = "&Misc vouchers";
			this.mnuMisc.Click += new System.EventHandler(this.mnuMisc_Click);
			//
			// mnuStuffing
			//
			this.mnuStuffing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuStuffNew, this.mnuStuffOpen, this.mnuCancelStuff});
			this.mnuStuffing.Name = "mnuStuffing";
			this.mnuStuffing.Text = "&Stuffing";
			this.mnuStuffNew.Name = "mnuStuffNew";
			this.mnuStuffNew.Text = "&New voucher";
			this.mnuStuffNew.Click += new System.EventHandler(this.mnuStuffNew_Click);
			this.mnuStuffOpen.Name = "mnuStuffOpen";
			this.mnuStuffOpen.Text = "&Open voucher...";
			this.mnuStuffOpen.Click += new System.EventHandler(this.mnuStuffOpen_Click);
			this.mnuCancelStuff.Name = "mnuCancelStuff";
			this.mnuCancelStuff.Text = "&Cancel stuffing...";
			this.mnuCancelStuff.Click += new System.EventHandler(this.mnuCancelStuff_Click);
			//
			// mnuUnstuffing
			//
			this.mnuUnstuffing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuUnstuffNew, this.mnuUnstuffOpen, this.mnuCancelUnstuff});
			this.mnuUnstuffing.Name = "mnuUnstuffing";
			this.mnuUnstuffing.Text = "&Unstuffing";
			this.mnuUnstuffNew.Name = "mnuUnstuffNew";
			this.mnuUnstuffNew.Text = "&New voucher";
			this.mnuUnstuffNew.Click += new System.EventHandler(this.mnuUnstuffNew_Click);
			this.mnuUnstuffOpen.Name = "mnuUnstuffOpen";
			this.mnuUnstuffOpen.Text = "&Open voucher...";
			this.mnuUnstuffOpen.Click += new System.EventHandler(this.mnuUnstuffOpen_Click);
			this.mnuCancelUnstuff.Name = "mnuCancelUnstuff";
			this.mnuCancelUnstuff.Text = "&Cancel unstuffing...";
			this.mnuCancelUnstuff.Click += new System.EventHandler(this.mnuCancelUnstuff_Click);
			//
			// mnuChgStatus
			//
			this.mnuChgStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuChgStatusNew, this.mnuChgStatusOpen});
			this.mnuChgStatus.Name = "mnuChgStatus";
			this.mnuChgStatus.Text = "C&hange container status";
			this.mnuChgStatusNew.Name = "mnuChgStatusNew";
			this.mnuChgStatusNew.Text = "&New voucher";
			this.mnuChgStatusNew.Click += new System.EventHandler(this.mnuChgStatusNew_Click);
			this.mnuChgStatusOpen.Name = "mnuChgStatusOpen";
			this.mnuChgStatusOpen.Text = "&Open voucher...";
			this.mnuChgStatusOpen.Click += new System.EventHandler(this.mnuChgStatusOpen_Click);
			//
			// mnuShifting
			//
			this.mnuShifting.Name = "mnuShifting";
			this.mnuShifting.Text = "Non-chargeable shi&fting";
			this.mnuShifting.Click += new System.EventHandler(this.mnuShifting_Click);
			//
			// MainForm
			//
			this.ClientSize = new System.Drawing.Size(1024, 700);
			this.Controls.Add(this.mnuMain);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.mnuMain;
			this.Name = "MainForm";
			this.Text = "Container Yard Operations";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			if (!sql.OpenSqlConnection())
				raMsgBox.GeneralError(sql.GetErrorMsg, "Connection");
		}

		private void ShowChild(Form frm)
		{
			frm.MdiParent = this;
			frm.Show();
		}

		/// <summary>
		/// Shows the vouchers that the screen's Sql class has just listed in LookUpFrm, the
		/// voucher number first, and returns the chosen row (null when none).
		/// </summary>
		private DataRow PickVoucher(bool bListed, SqlBaseLib sqlCls, DataTable tbl)
		{
			if (!bListed)
			{
				raMsgBox.GeneralError(sqlCls.GetErrorMsg, "Operations");
				return null;
			}
			LookUpFrm lookup = new LookUpFrm();
			lookup.ds = new DataSet();
			lookup.ds.Tables.Add(tbl.Copy());
			lookup.ds.Tables[0].Columns["refno"].SetOrdinal(0);
			lookup.ShowDialog(this);
			if (!lookup.bSelected)
				return null;
			DataRow[] rows = tbl.Select("refno = '" + lookup.GetCode.Replace("'", "''") + "'");
			return rows.Length > 0 ? rows[0] : null;
		}

		private static string Str(DataRow dr, string col)
		{
			return dr.Table.Columns.Contains(col) ? dr[col].ToString().Trim() : "";
		}

		private static bool Bit(DataRow dr, string col)
		{
			return dr.Table.Columns.Contains(col) && dr[col] != DBNull.Value && Convert.ToBoolean(dr[col]);
		}

		private static DateTime Date(DataRow dr, string col)
		{
			return dr.Table.Columns.Contains(col) && dr[col] != DBNull.Value ? Convert.ToDateTime(dr[col]) : DateTime.MinValue;
		}

		/// <summary>
		/// Fills what the voucher's caller gives an entry screen in EDIT mode.
		/// </summary>
		private static void FillVoucherInfo(UnstuffInfo info, DataRow hdr, DataTable extraHdr)
		{
			info.Refno = Str(hdr, "refno");
			info.doc_no = Str(hdr, "doc_no");
			info.SCN = Str(hdr, "scn");
			info.Remark = Str(hdr, "remark");
			info.urgent = Bit(hdr, "urgent");
			info.Contractor.code = Str(hdr, "contractor");
			info.ShipAgent.code = Str(hdr, "shipAgent");
			info.AccHolder.code = Str(hdr, "AcctHolder");
			info.bCompleted = Bit(hdr, "completed");
			info.CompletedOn = Date(hdr, "completedon");
			if (extraHdr != null && extraHdr.Rows.Count > 0)
				info.XtraMvmAccHolder.code = extraHdr.Rows[0]["AcctHolder"].ToString();
		}

		private void mnuMisc_Click(object sender, System.EventArgs e)
		{
			frmMiscVoucherList frm = new frmMiscVoucherList();
			frm.sql.SetConnection = sql.GetConnection;
			ShowChild(frm);
		}

		private void mnuStuffNew_Click(object sender, System.EventArgs e)
		{
			StuffingEntriesForm frm = new StuffingEntriesForm();
			frm.sql.SetConnection = sql.GetConnection;
			frm.EditMode = "NEW";
			ShowChild(frm);
		}

		private void mnuStuffOpen_Click(object sender, System.EventArgs e)
		{
			StuffingEntriesForm frm = new StuffingEntriesForm();
			frm.sql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(frm.sql.OpenStuffHdr(""), frm.sql, frm.sql.dsUser.Tables["STUFFHDR"]);
			if (dr == null)
				return;
			frm.sql.OpenExtraMovement(" where scn = '" + Str(dr, "scn").Replace("'", "''") + "' and stuffrefNo = '" + Str(dr, "refno").Replace("'", "''") + "'");
			FillVoucherInfo(frm.stuffxml, dr, frm.sql.dsUser.Tables["ExtraHdr"]);
			frm.stuffxml.Importer.code = Str(dr, "exporter");
			frm.stuffxml.bProcessed = Bit(dr, "stuffed");
			frm.stuffxml.ProcessOn = Date(dr, "stuffon");
			frm.stuffxml.vessel.code = Str(dr, "vesselID");
			frm.stuffxml.vessel.description = Str(dr, "vsl_name");
			frm.EditMode = "EDIT";
			ShowChild(frm);
		}

		private void mnuCancelStuff_Click(object sender, System.EventArgs e)
		{
			StuffSql stuffSql = new StuffSql();
			stuffSql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(stuffSql.OpenStuffHdr(" where stf.stuffed = 1"), stuffSql, stuffSql.dsUser.Tables["STUFFHDR"]);
			if (dr == null)
				return;
			cancelStuff frm = new cancelStuff(Str(dr, "refno"), Str(dr, "scn"), Str(dr, "vesselID"));
			frm.sql.SetConnection = sql.GetConnection;
			ShowChild(frm);
		}

		private void mnuUnstuffNew_Click(object sender, System.EventArgs e)
		{
			frmUnStuffEntry frm = new frmUnStuffEntry();
			frm.sql.SetConnection = sql.GetConnection;
			frm.EditMode = "NEW";
			ShowChild(frm);
		}

		private void mnuUnstuffOpen_Click(object sender, System.EventArgs e)
		{
			frmUnStuffEntry frm = new frmUnStuffEntry();
			frm.sql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(frm.sql.OpenUnstuffHdr(""), frm.sql, frm.sql.dsUser.Tables["UNSTUFFHDR"]);
			if (dr == null)
				return;
			frm.sql.OpenExtraMovement(" where stuffrefNo = '" + Str(dr, "refno").Replace("'", "''") + "'");
			FillVoucherInfo(frm.unstuffxml, dr, frm.sql.dsUser.Tables["ExtraHdr"]);
			frm.unstuffxml.Importer.code = Str(dr, "importer");
			frm.unstuffxml.bUnstuff = Bit(dr, "unstuffed");
			frm.unstuffxml.UnstuffedOn = Date(dr, "unstuffon");
			frm.unstuffxml.vessel.description = Str(dr, "vsl_name");
			frm.refsql.SetConnection = sql.GetConnection;
			if (frm.refsql.OpenVessel(frm.unstuffxml.SCN) && frm.refsql.dsUser.Tables["VESSEL"].Rows.Count > 0)
				frm.unstuffxml.vessel.code = frm.refsql.dsUser.Tables["VESSEL"].Rows[0]["VSL_ID"].ToString();
			frm.EditMode = "EDIT";
			ShowChild(frm);
		}

		private void mnuCancelUnstuff_Click(object sender, System.EventArgs e)
		{
			UnstuffSql unstuffSql = new UnstuffSql();
			unstuffSql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(unstuffSql.OpenUnstuffHdr(" where utf.unstuffed = 1"), unstuffSql, unstuffSql.dsUser.Tables["UNSTUFFHDR"]);
			if (dr == null)
				return;
			cancelUnStuff frm = new cancelUnStuff(Str(dr, "refno"), Str(dr, "scn"));
			frm.sql.SetConnection = sql.GetConnection;
			ShowChild(frm);
		}

		private void mnuChgStatusNew_Click(object sender, System.EventArgs e)
		{
			ChangeStatusEntry frm = new ChangeStatusEntry();
			frm.sql.SetConnection = sql.GetConnection;
			frm._editMode = "NEW";
			ShowChild(frm);
		}

		private void mnuChgStatusOpen_Click(object sender, System.EventArgs e)
		{
			ChangeStatusEntry frm = new ChangeStatusEntry();
			frm.sql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(frm.sql.OpenChgStatusHdr(""), frm.sql, frm.sql.dsUser.Tables["CHGSTATUSHDR"]);
			if (dr == null)
				return;
			FillVoucherInfo(frm.unstuffxml, dr, null);
			frm.unstuffxml.doc_no = Str(dr, "docRefNo");
			frm.unstuffxml.Importer.code = Str(dr, "importer");
			frm.unstuffxml.Chargeable = Bit(dr, "chargeable");
			frm.unstuffxml.OldStatus = Str(dr, "oldStatus");
			frm.unstuffxml.NewStatus = Str(dr, "newStatus");
			frm._editMode = "EDIT";
			ShowChild(frm);
		}

		private void mnuShifting_Click(object sender, System.EventArgs e)
		{
			frmXChrgShifting frm = new frmXChrgShifting();
			frm.sql.SetConnection = sql.GetConnection;
			ShowChild(frm);
		}
	}
}
