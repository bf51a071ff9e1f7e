/*
 * Lets a user give yard locations back to containers whose unstuffing is being cancelled, for the
 * refno and SCN pair passed to the constructor. On load, the UnstuffSql connection is shared with
 * the other SQL helpers. The grid is filled from the CANCELSTUFF table, the block combo from
 * LOCATIONBLK, and the special-location list is loaded. A location is set either by editing the
 * location cell or by dropping a label, whose window handle arrives as a string. Each edit or drop
 * saves the active row through SaveRecord, and OldLocation is the shared state that holds the
 * cell's value from before the change. The Save button walks every row and stops at the first row
 * that fails.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
 
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using SolvoRio.SyriTia.Yard;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.Operations.Stuffing;
using SolvoRio.SyriTia.Sql;
using StandardUI.Enumlib;

namespace SolvoRio.SyriTia.Operations.Unstuffing
{
	public class cancelUnStuff : System.Windows.Forms.Form
	{
		#region Private Variables
        /// <summary>
        /// Required designer variable.
        /// </summary>
		#region Winform & Private declaration
		/// <summary>
		/// FOR WINFORM
		/// </summary>
		private System.Windows.Forms.Label lbTitle;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private Infragistics.Win.Misc.UltraButton uBtnViewLoc;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbBlock;
		private Infragistics.Win.Misc.UltraButton uBtnClose;

		/// <summary>
		/// Owns the database connection; Load hands the same connection to sqlCY, refsql, sqlS and
		/// spcloc.
		/// </summary>
		public UnstuffSql sql = new UnstuffSql();
		public LocationSql sqlCY = new LocationSql();
		private RefTableSql refsql = new RefTableSql();
		private StuffSql sqlS = new StuffSql();
		/// <summary>
		/// refno and scn only filter the Load query; the SaveRecord overloads read their own refno
		/// and scn from each row.
		/// </summary>
		private string refno = "";
		private string scn = "";
		/// <summary>
		/// Holds the special-location list; a location found in it skips every yard-neighbour check
		/// and goes to SaveDirectRecord.
		/// </summary>
		private ValidatedSpecLoc spcloc = new ValidatedSpecLoc();
		internal bool bCellAddNew = false;
		/// <summary>
		/// The location cell's value before the current edit. It is set by key, mouse and
		/// Save-button handling, and set to empty before a drop. SaveRecord compares it with the
		/// new value to decide whether anything changed and whether the move is legal.
		/// </summary>
		internal string OldLocation = "";

		private System.ComponentModel.Container components = null;
		#endregion
		#endregion
		/// <summary>
		/// The two values are only read when Load fires, after InitializeComponent has built the
		/// controls.
		/// </summary>
		public cancelUnStuff(string ref_no, string scn_no)
		{
			// This call is required by the Windows.Forms Designer.
			refno = ref_no;
			scn = scn_no;
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            this.lbTitle = new System.Windows.Forms.Label();
            this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.uBtnViewLoc = new Infragistics.Win.Misc.UltraButton();
            this.uCmbBlock = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uBtnClose = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbBlock)).BeginInit();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.CadetBlue;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(560, 26);
            this.lbTitle.TabIndex = 41;
            this.lbTitle.Text = "Cancellation UnStuffing";
            // 
            // dbGrid
            // 
            this.dbGrid.AllowDrop = true;
            this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            appearance9.BackColor = System.Drawing.Color.White;
            appearance9.ForeColor = System.Drawing.Color.Navy;
            this.dbGrid.DisplayLayout.Appearance = appearance9;
            this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance10.BackColor = System.Drawing.Color.Gainsboro;
            appearance10.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.dbGrid.DisplayLayout.CaptionAppearance = appearance10;
            this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.dbGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            appearance11.BackColor = System.Drawing.Color.Gainsboro;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance11;
            this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance12.BackColor = System.Drawing.Color.LightGreen;
            this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.White;
            this.dbGrid.DisplayLayout.Override.RowAppearance = appearance13;
            this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance14.BackColor = System.Drawing.Color.Ivory;
            this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance14;
            this.dbGrid.Location = new System.Drawing.Point(22, 46);
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.Size = new System.Drawing.Size(520, 147);
            this.dbGrid.TabIndex = 42;
            this.dbGrid.Text = "Update Location";
            this.dbGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dbGrid_MouseDown);
            this.dbGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.bGrid_DragDrop);
            this.dbGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.dbGrid_DragEnter);
            this.dbGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.dbGrid_DragOver);
            this.dbGrid.AfterExitEditMode += new System.EventHandler(this.dbGrid_afterExitEditMode);
            this.dbGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DBKey_Down);
            this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
            // 
            // uBtnViewLoc
            // 
            appearance15.BackColor = System.Drawing.Color.Khaki;
            appearance15.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance15.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance15.ForeColor = System.Drawing.Color.Maroon;
            this.uBtnViewLoc.Appearance = appearance15;
            this.uBtnViewLoc.BackColor = System.Drawing.Color.MediumTurquoise;
            this.uBtnViewLoc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            appearance16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance16.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.uBtnViewLoc.HotTrackAppearance = appearance16;
            this.uBtnViewLoc.HotTracking = true;
            this.uBtnViewLoc.Location = new System.Drawing.Point(182, 208);
            this.uBtnViewLoc.Name = "uBtnViewLoc";
            this.uBtnViewLoc.Size = new System.Drawing.Size(84, 36);
            this.uBtnViewLoc.TabIndex = 76;
            this.uBtnViewLoc.Text = "View Location";
            this.uBtnViewLoc.Click += new System.EventHandler(this.uBtnViewLoc_Click);
            // 
            // uCmbBlock
            // 
            appearance17.ForeColor = System.Drawing.Color.Black;
            this.uCmbBlock.Appearance = appearance17;
            appearance18.ForeColor = System.Drawing.Color.Navy;
            this.uCmbBlock.DisplayLayout.Appearance = appearance18;
            this.uCmbBlock.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbBlock.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance19.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance19.ForeColor = System.Drawing.Color.White;
            this.uCmbBlock.DisplayLayout.Override.HeaderAppearance = appearance19;
            appearance20.BackColor = System.Drawing.Color.Azure;
            this.uCmbBlock.DisplayLayout.Override.RowAlternateAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.Ivory;
            this.uCmbBlock.DisplayLayout.Override.RowAppearance = appearance21;
            this.uCmbBlock.DisplayLayout.UseFixedHeaders = true;
            this.uCmbBlock.DisplayMember = "";
            this.uCmbBlock.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbBlock.Location = new System.Drawing.Point(22, 214);
            this.uCmbBlock.Name = "uCmbBlock";
            this.uCmbBlock.Size = new System.Drawing.Size(150, 21);
            this.uCmbBlock.TabIndex = 77;
            this.uCmbBlock.ValueMember = "";
            this.uCmbBlock.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbBlock_InitializeLayout);
            // 
            // uBtnClose
            // 
            appearance22.BackColor = System.Drawing.Color.Khaki;
            appearance22.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance22.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance22.ForeColor = System.Drawing.Color.Maroon;
            this.uBtnClose.Appearance = appearance22;
            this.uBtnClose.BackColor = System.Drawing.Color.MediumTurquoise;
            this.uBtnClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVista;
            this.uBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            appearance23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance23.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.uBtnClose.HotTrackAppearance = appearance23;
            this.uBtnClose.HotTracking = true;
            this.uBtnClose.Location = new System.Drawing.Point(456, 214);
            this.uBtnClose.Name = "uBtnClose";
            this.uBtnClose.Size = new System.Drawing.Size(84, 22);
            this.uBtnClose.TabIndex = 78;
            this.uBtnClose.Text = "Save";
            this.uBtnClose.Click += new System.EventHandler(this.uBtnClose_Click);
            // 
            // cancelUnStuff
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.uBtnClose;
            this.ClientSize = new System.Drawing.Size(560, 254);
            this.Controls.Add(this.uBtnClose);
            this.Controls.Add(this.uCmbBlock);
            this.Controls.Add(this.uBtnViewLoc);
            this.Controls.Add(this.dbGrid);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "cancelUnStuff";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cancellation UnStuffing";
            this.Load += new System.EventHandler(this.cancelUnStuff_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbBlock)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		private void cancelUnStuff_Load(object sender, System.EventArgs e)
		{
			// These assignments must come before SetComBoxVar, because that method queries through
			// sqlCY.
			refsql.SetConnection = sql.GetConnection;
			sqlCY.SetConnection = sql.GetConnection;
			sqlS.SetConnection  = sql.GetConnection;

			// Null becomes an empty string and each single quote is doubled, so a refno of A'1 is
			// sent as 'A''1'.
			string sqlstr = " where i.refno = '"+(refno ?? "").Replace("'", "''")+"' and i.scn= '"+(scn ?? "").Replace("'", "''")+"' ";
			SetComBoxVar();
			bool rtn = sql.OpenUnStuffContLoc(sqlstr);
  
			// On failure the method returns before binding the grid and before loading special
			// locations, so IsSpecialLocation then runs on an unloaded list.
			if (!rtn) 
			{
				MessageBox.Show(sql.GetErrorMsg, "Error catch at OpenUnStuffContLoc()", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			dbGrid.DataSource = sql.dsUser.Tables["CANCELSTUFF"];
			dbGrid.DataBind();

			// A failure here only shows a message; the grid stays bound and usable.
			spcloc.refsql.SetConnection = sql.GetConnection;
			rtn = spcloc.OpenSpecLocation();
			if (!rtn) MessageBox.Show(spcloc.GetErrorMsg);
		}

		/// <summary>
		/// The named columns must exist in CANCELSTUFF or the indexer throws. Columns from index 7
		/// on are hidden, so the first seven columns in query order stay visible whatever their
		/// names.
		/// </summary>
		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns["refno"].Header.Caption="Voucher No";
			e.Layout.Bands[0].Columns["doc_no"].Header.Caption="Ref. No";
			e.Layout.Bands[0].Columns["scn"].Header.Caption="SCN";
			e.Layout.Bands[0].Columns["containerno"].Header.Caption="Container No";
			e.Layout.Bands[0].Columns["location"].Header.Caption="Location";
			e.Layout.Bands[0].Columns["shipAgent"].Header.Caption="Ship Agent";

			for (int i=7; i<this.dbGrid.DisplayLayout.Bands[0].Columns.Count; i++)
			{
				this.dbGrid.DisplayLayout.Bands[0].Columns[i].Hidden=true;
			}
		}

		/// <summary>
		/// Keyboard movement depends on whether the active row already has a location. With an
		/// empty location, Up and Down move a cell vertically and any other key also falls through.
		/// With a filled location, only Return moves on, by tab order, and every other key returns
		/// at once. After moving, OldLocation is captured from the new active row and its location
		/// cell is put into edit mode.
		/// </summary>
		private void DBKey_Down(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			UltraGridRow uRow = dbGrid.ActiveRow;
			if (uRow == null)
				return;
			if (uRow.Cells["location"].Value.ToString().Trim().Equals(""))
			{ 
				if( e.KeyCode == Keys.Down)
				{
					dbGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
					dbGrid.PerformAction(UltraGridAction.BelowCell, false, false);
					e.Handled = true;
					dbGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
				}		 
				if( e.KeyCode == Keys.Up)
				{
					dbGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
					dbGrid.PerformAction(UltraGridAction.AboveCell, false, false);
					e.Handled = true;
					dbGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
				}		 
			}
			else 
			{
				if( e.KeyCode == Keys.Return)
				{
					dbGrid.PerformAction(UltraGridAction.ExitEditMode, false, false);
					dbGrid.PerformAction(UltraGridAction.NextCellByTab, false, false);
					e.Handled = true;
					dbGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
				}
				else return ;
			}

			uRow = dbGrid.ActiveRow;
			if (uRow == null)
				return;
			if (uRow.Cells["location"].Value.ToString().Trim().Equals(""))
			{
				OldLocation = "";
			}
			else 
			{ 
				OldLocation = uRow.Cells["location"].Value.ToString();
			}
			// The location column is normally NoEdit and is unlocked only for the cell being
			// edited; dbGrid_afterExitEditMode locks it again.
			this.dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Activation.AllowEdit;
			dbGrid.ActiveCell = uRow.Cells["location"];
			dbGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
 
		}
		
		private void dbGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Hit-tests the click point to find the row under the mouse, which may differ from the
			// active row.
			UIElement objHit = dbGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X,e.Y));
			UltraGridRow uRow=(UltraGridRow)objHit.GetContext(typeof(UltraGridRow));
			if ( e.Button == MouseButtons.Left)
			{
				if (uRow != null)
				{
					dbGrid.ActiveRow = uRow;
					// OldLocation must be recorded before editing starts, so that SaveRecord can
					// later tell a change from a re-entry.
					if (uRow.Cells["location"].Value.ToString().Trim().Equals(""))
					{
						OldLocation = "";
					}
					else 
					{ 
						OldLocation = uRow.Cells["location"].Value.ToString();
					}
					this.dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Activation.AllowEdit;
					dbGrid.ActiveCell = uRow.Cells["location"];
					dbGrid.PerformAction(UltraGridAction.EnterEditMode, false, false);
				}
			}
		}

		private void dbGrid_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// get the function
			UltraGrid grid =( UltraGrid) sender;
			// Drag coordinates are in screen space, so they are converted to grid client
			// coordinates before hit-testing.
			UIElement ui = grid.DisplayLayout.UIElement.ElementFromPoint(grid.PointToClient(new Point(e.X, e.Y)));
			UltraGridRow uRow=(UltraGridRow)ui.GetContext(typeof(UltraGridRow));

			if ( uRow != null)
			{
				// Moving ActiveRow to the row under the cursor matters, because DragEnter and
				// DragDrop both act on ActiveRow and not on the drop point.
				dbGrid.ActiveRow = uRow;
				// Only rows without a location accept a drop; occupied rows show no drop effect.
				if(!uRow.Cells["location"].Value.ToString().Trim().Equals(""))
					e.Effect = DragDropEffects.None;
				else 
					e.Effect = DragDropEffects.Copy; 
			}
			else
				e.Effect = DragDropEffects.None; 

		}

		private void dbGrid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			UltraGridRow uRow = dbGrid.ActiveRow; 					
			if(uRow == null || !uRow.Cells["location"].Value.ToString().Trim().Equals(""))
			{
				e.Effect = DragDropEffects.None;
			}
			else
			{
				// The source must offer exactly Copy; a source that allows Copy together with Move
				// is refused by this equality test.
				if (e.Data.GetDataPresent(DataFormats.StringFormat) && e.AllowedEffect == DragDropEffects.Copy )
					e.Effect = DragDropEffects.Copy;
				else 
					e.Effect = DragDropEffects.None; 
			}
		}

		private void bGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{ 
			string hdl=(string)e.Data.GetData(DataFormats.StringFormat);
			int nHdl;
			// The dragged string is read as an integer window handle and resolved to a control.
			// Non-numeric text, or a handle that is not a Label, gives null, and the drop is
			// ignored.
			Label lbl = int.TryParse(hdl, out nHdl) ? Label.FromHandle((IntPtr)nHdl) as Label : null;
			UltraGridRow uRow = dbGrid.ActiveRow; 
			 
 			if(lbl == null || !uRow.Cells["location"].Value.ToString().Trim().Equals(""))
			{
				e.Effect = DragDropEffects.None;
			}
			else
			{ 
				// Emptying OldLocation makes SaveRecord treat the drop as a fresh placement and
				// not as an unchanged value.
				OldLocation = "";
				uRow.Cells["location"].Value=lbl.Name;
				int size = InfraCellValueUtil.GetIntVal(uRow.Cells["size"].Value);
				// For a size above 20, for example 40, the label name is replaced by
				// YardUtil.Get40Location of that name before saving.
				if (size > 20)
				{ 
					uRow.Cells["location"].Value=YardUtil.Get40Location(lbl.Name); 
				}
				if(SaveRecord())
				{
					// After a successful save, the source label shows the container number.
					lbl.Text = uRow.Cells["ContainerNo"].Value.ToString().Trim();  
				}
			} 
		}

		private void dbGrid_afterExitEditMode(object sender, System.EventArgs e)
		{
			// Runs after every edit, including unchanged ones; SaveRecord's equality branch keeps
			// those from writing anything.
			this.dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Activation.NoEdit;
			SaveRecord();
		}

		/// <summary>
		/// Saves the active row. On a rejected location it resets the cell to OldLocation; on
		/// success it writes loc back to the cell and logs the change. It returns true only when
		/// the update succeeds or an unchanged location passes the slot check.
		/// </summary>
		private bool SaveRecord()
		{ 
			bool rst=false; 
			UltraGridRow uRow = dbGrid.ActiveRow;
			string refno		= uRow.Cells["refno"].Value.ToString();
			string scn			= uRow.Cells["scn"].Value.ToString();
			string loc			= uRow.Cells["location"].Value.ToString();
			string conno		= uRow.Cells["ContainerNo"].Value.ToString();
			string cyc			= uRow.Cells["cycleno"].Value.ToString();
			string mode			= uRow.Cells["mode"].Value.ToString();
			string cstatus		= uRow.Cells["contStatus"].Value.ToString();
			// The cast needs the Size cell to hold a boxed int; a value of 20 or less takes the
			// 20-foot path.
			int    csize		= (int)uRow.Cells["Size"].Value;
			
			// A cell that was empty and is still empty has nothing to save.
			if (loc.Equals("") && OldLocation.Equals("")) 
				return rst;

			// An unchanged location is only checked with CheckValidCYLocSqlCmd and never updated
			// again.
			if (loc.Equals(OldLocation))
			{
				if (!sqlS.CheckValidCYLocSqlCmd(loc, conno)) 
				{
					return rst;
				}
				else 
				{   
					return true;
					
				}
			}
			if (spcloc.IsSpecialLocation(loc)) // when unload physical location assign
			{
				return SaveDirectRecord(uRow);
			}
			 
			string newloc_l=""; 
			string newloc_r="";
			string newloc_f=""; 
			string newloc_b="";
			string newloc_t="";

			string phyloc="";
			string phyblk="";
			string parentLoc="";

			// For csize 40, Get40PyhsicalLocation fills phyblk and phyloc and the block becomes
			// the parent. For csize 20, parentLoc is loc itself, and phyblk and phyloc are passed
			// to the update as empty strings.
			if (csize > 20)
			{
				YardUtil.Get40PyhsicalLocation(loc, ref phyblk, ref phyloc);
				parentLoc = phyblk;
			}
			else 
				parentLoc = loc;
 

			// Fills the neighbour slots of the parent location. The 40-foot check uses back, left,
			// front and top; the 20-foot check uses left and front.
			if(!YardUtil.GetNearbyLocation(parentLoc, ref newloc_l, ref newloc_r, ref newloc_f, ref newloc_b, ref newloc_t))
			{
				MessageBox.Show(this, "Invalid Yard Location","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				uRow.Cells["location"].Value = OldLocation;
				return rst;
			}
			 

			// Rejects a new parent location lying just above the container's previous location,
			// and resets the cell.
			if (YardUtil.IsLocationJustAbove(OldLocation, parentLoc))
			{
				MessageBox.Show(this, "Invalid Yard Location 3"+parentLoc+"  "+OldLocation);
				uRow.Cells["location"].Value = OldLocation;
				return rst;
			}

			if (csize > 20)
			{
				
				// The slot check runs first; when it fails, CheckValidLocationForLoad40 is not
				// evaluated because of short-circuit evaluation.
				if(!sqlS.CheckValidCYLocSqlCmd(loc, conno) || !sqlCY.CheckValidLocationForLoad40(parentLoc, newloc_b, newloc_l, newloc_f, newloc_t, refno))
				{
					MessageBox.Show(this, "Invalid Yard Location", "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
					uRow.Cells["location"].Value = OldLocation;
				}
				else 
				{
					if (sql.UpdateAftCancelUnStuffedSqlCmd(conno, scn, refno, loc, phyblk, phyloc, cstatus, cyc, csize, mode))
					{
						uRow.Cells["location"].Value=loc;
						rst = true;
						refsql.UpdateUserLogs("Cancel Stuffing", " Update new Location ("+loc+") for container no:"+conno+" (" + csize+ "'), Refno: "+refno+", SCN :"+scn);
					}
					else 
						MessageBox.Show(sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd",MessageBoxButtons.OK,MessageBoxIcon.Error);

				} 
			}
			else
			{
				if(!sqlS.CheckValidCYLocSqlCmd(loc, conno) || !sqlCY.CheckValidLocationForLoad20(loc, newloc_l, newloc_f, refno))
				{
					MessageBox.Show(this, "Invalid Yard Location");
					uRow.Cells["location"].Value = OldLocation;
				}
				else 
				{
					if (sql.UpdateAftCancelUnStuffedSqlCmd(conno, scn, refno, loc, phyblk, phyloc, cstatus, cyc, csize, mode))
					{
						uRow.Cells["location"].Value=loc;
						rst = true;
						refsql.UpdateUserLogs("Stuffing", " Update new Location ("+loc+") for container no:"+conno+" (" + csize+ "'), Refno: "+refno+", SCN :"+scn);
					}
					else 
						MessageBox.Show(sql.GetErrorMsg, "Error Catch At UpdateAftCancelStuffedSqlCmd",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			return rst;
		}

		/// <summary>
		/// Saves the given row without touching its cell and without reverting on failure; it
		/// always runs the slot check first, so an unchanged location is still validated.
		/// OldLocation here is the row's own location, as Save sets it before each row.
		/// </summary>
		private bool SaveRecord(UltraGridRow uRow)
		{  
			bool rst=false; 
			string refno		= uRow.Cells["refno"].Value.ToString();
			string scn			= uRow.Cells["scn"].Value.ToString();
			string loc			= uRow.Cells["location"].Value.ToString();
			string conno		= uRow.Cells["ContainerNo"].Value.ToString();
			string cyc			= uRow.Cells["cycleno"].Value.ToString();
			string mode			= uRow.Cells["mode"].Value.ToString();
			string cstatus		= uRow.Cells["contStatus"].Value.ToString();
			int    csize		= (int)uRow.Cells["Size"].Value;
			
			if (loc.Equals("") && OldLocation.Equals("")) 
				return rst;

		
			// Here the slot check runs before the special-location test, so special locations must
			// pass it too.
			if (!sqlS.CheckValidCYLocSqlCmd(loc, conno)) 
			{
				return rst;
			}
			if (spcloc.IsSpecialLocation(loc)) // when unload physical location assign
			{
				return SaveDirectRecord(uRow);
			}
			 
			string newloc_l=""; 
			string newloc_r="";
			string newloc_f=""; 
			string newloc_b="";
			string newloc_t="";
		
			string phyloc="";
			string phyblk="";
			string parentLoc="";

			if (csize > 20)
			{
				YardUtil.Get40PyhsicalLocation(loc, ref phyblk, ref phyloc);
				parentLoc = phyblk;
			}
			else 
				parentLoc = loc;
 
			if(!YardUtil.GetNearbyLocation(parentLoc, ref newloc_l, ref newloc_r, ref newloc_f, ref newloc_b, ref newloc_t))
			{
				MessageBox.Show(this, "Invalid Yard Location","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return rst;
			}
			 

			if (YardUtil.IsLocationJustAbove(OldLocation, parentLoc))
			{
				MessageBox.Show(this, "Invalid Yard Location 3"+parentLoc+"  "+OldLocation);
				return rst;
			}

			if (csize > 20)
			{
				
				// Only the size-specific check is needed here, because the slot check already ran
				// earlier in this method.
				if(!sqlCY.CheckValidLocationForLoad40(parentLoc, newloc_b, newloc_l, newloc_f, newloc_t, refno))
				{
					MessageBox.Show(this, "Invalid Yard Location"+parentLoc, "information", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					if (sql.UpdateAftCancelUnStuffedSqlCmd(conno, scn, refno, loc, phyblk, phyloc, cstatus, cyc, csize, mode))
					{
						rst = true;
						refsql.UpdateUserLogs("Cancel Stuffing", " Update new Location ("+loc+") for container no:"+conno+" (" + csize+ "'), Refno: "+refno+", SCN :"+scn);
					}
					else 
						MessageBox.Show(sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd",MessageBoxButtons.OK,MessageBoxIcon.Error);

				}
			}
			else
			{
				if(!sqlCY.CheckValidLocationForLoad20(loc, newloc_l, newloc_f, refno))
				{
					MessageBox.Show(this, "Invalid Yard Location "+loc, "Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else 
				{
					if (sql.UpdateAftCancelUnStuffedSqlCmd(conno, scn, refno, loc, phyblk, phyloc, cstatus, cyc, csize, mode))
					{
						rst = true;
						refsql.UpdateUserLogs("Stuffing", " Update original Location ("+loc+") for container no:"+conno+" (" + csize+ "'), Refno: "+refno+", SCN :"+scn);
					}
					else 
						MessageBox.Show(sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
			return rst;

		}

		/// <summary>
		/// Writes the location with empty physical block and physical location and performs no yard
		/// checks. Both SaveRecord overloads reach it only after IsSpecialLocation matches.
		/// </summary>
		private bool SaveDirectRecord(UltraGridRow uRow)
		{  
			bool rst=false; 
			string refno		= uRow.Cells["refno"].Value.ToString();
			string scn			= uRow.Cells["scn"].Value.ToString();
			string loc			= uRow.Cells["location"].Value.ToString();
			string conno		= uRow.Cells["ContainerNo"].Value.ToString();
			string cyc			= uRow.Cells["cycleno"].Value.ToString();
			string mode			= uRow.Cells["mode"].Value.ToString();
			string cstatus		= uRow.Cells["contStatus"].Value.ToString();
			int    csize		= (int)uRow.Cells["Size"].Value;
			
			if (loc.Equals("") && OldLocation.Equals("")) 
				return rst;


			if (sql.UpdateAftCancelUnStuffedSqlCmd(conno, scn, refno, loc, "", "", cstatus, cyc, csize, mode))
			{
				rst = true;
				refsql.UpdateUserLogs("Stuffing", " Update original Location ("+loc+") for container no:"+conno+" (" + csize+ "'), Refno: "+refno+", SCN :"+scn);
			}
			else 
				MessageBox.Show(sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd",MessageBoxButtons.OK,MessageBoxIcon.Error);
			return rst;

		} 

		private void SetComBoxVar()
		{			 
			// The block column serves as both display and value member, so uCmbBlock.Text is the
			// block id that the View Location button passes on.
			sqlCY.OpenLocationBlock();	
			uCmbBlock.DataSource = sqlCY.dsUser.Tables["LOCATIONBLK"];
			uCmbBlock.DisplayMember = "block"; 
			uCmbBlock.ValueMember   = "block";  
			uCmbBlock.DataBind();
		}

		/// <summary>
		/// Opens the yard view modally on the shared connection and disposes it after it closes,
		/// since a form shown with ShowDialog is not disposed on close.
		/// </summary>
		private void ShowContainerYard(string yardblock)
		{
			ContainerYardFrm fmYard = new SolvoRio.SyriTia.Yard.ContainerYardFrm();
			fmYard.sql.SetConnection = sql.GetConnection;
			fmYard.Yardblock = yardblock;
			Form Tmp = fmYard;
			Tmp.Name = "Block"+yardblock;
			Tmp.Text = "Block " + yardblock;
			Tmp.ShowDialog();
			Tmp.Dispose();
		}

		private void uBtnViewLoc_Click(object sender, System.EventArgs e)
		{
			// An empty block selection opens nothing.
			if (uCmbBlock.Text != "")
				ShowContainerYard(uCmbBlock.Text);
		}

		private void uCmbBlock_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Captions are set by position, so LOCATIONBLK needs at least five columns; the
			// columns after the fifth are hidden.
			e.Layout.Bands[0].Columns[0].Header.Caption="Block"; 
			e.Layout.Bands[0].Columns[1].Header.Caption="Bay No"; 
			e.Layout.Bands[0].Columns[2].Header.Caption="Row";  
			e.Layout.Bands[0].Columns[3].Header.Caption="Tier";
			e.Layout.Bands[0].Columns[4].Header.Caption="Max Slocts";

			for (int i=5; i<this.uCmbBlock.DisplayLayout.Bands[0].Columns.Count; i++)
				this.uCmbBlock.DisplayLayout.Bands[0].Columns[i].Hidden=true;  
		}
 
		/// <summary>
		/// OldLocation is set to each row's current value before saving it, so the overload
		/// validates the stored location as is. The loop stops at the first failing row, leaving
		/// later rows unsaved. The button is also the form's CancelButton with DialogResult Cancel,
		/// so Escape runs this handler too, and a modally shown form closes afterwards whatever the
		/// outcome.
		/// </summary>
		private void uBtnClose_Click(object sender, System.EventArgs e)
		{
			foreach (UltraGridRow uRow in dbGrid.Rows)
			{
				OldLocation = uRow.Cells["location"].Value.ToString();
				if (!SaveRecord(uRow))
					return;
			}
			 
		}
 


	}
}
