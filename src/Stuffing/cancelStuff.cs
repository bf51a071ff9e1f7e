/*
 * Lets a user set a new yard location for containers whose stuffing is cancelled, either by typing
 * into the grid's location cell or by dropping a yard-slot label onto a row. Load reads the
 * voucher's containers into the grid and the block list into the combo. Click and key handlers
 * record the row's current location in OldLocation and open the location cell for editing. Leaving
 * edit mode, or a drop, calls the parameterless SaveRecord, which checks the active row against
 * OldLocation and writes through StuffSql; the Save button runs the row-taking overload over the
 * rows instead.
 */
using System ;
using System.Drawing ;
using System.ComponentModel ;
using System.Data ;
using System.Windows.Forms ;
using System.Data.OleDb ;
using Infragistics.Win ;
using UltraWinGrid = Infragistics.Win.UltraWinGrid ;
using SolvoRio.SyriTia.Sql ;
using SolvoRio.SyriTia.Forms ;
using SolvoRio.SyriTia.Yard ;
using SolvoRio.SyriTia.Accesscls ;
using SolvoRio.SyriTia.Utilities ;

namespace SolvoRio.SyriTia.Operations.Stuffing {
	/// <summary>
	/// Summary description for cancelStuff.
	/// </summary>
	public class cancelStuff :System.Windows.Forms.Form {
		private System.Windows.Forms.Label lbTitle;
		/// <summary>
		/// Owns the connection that every other SQL helper on this form is pointed at, and holds
		/// the CANCELSTUFF and EXPORTHDR tables read here.
		/// </summary>
		public SolvoRio.SyriTia.Operations.Stuffing.StuffSql sql = new SolvoRio.SyriTia.Operations.Stuffing.StuffSql();
		public SolvoRio.SyriTia.Sql.LocationSql sqlCY = new LocationSql() ;
		private SolvoRio.SyriTia.Sql.RefTableSql refsql = new RefTableSql();
		/// <summary>
		/// Constructor arguments. refno and vslID filter the grid on load, and vslID is also passed
		/// to updates from the row-taking SaveRecord; scn is stored but not used in the filter.
		/// </summary>
		private string refno = "" ;
		private string scn = "" ;
		private string vslID = "" ;
		private UltraWinGrid.UltraGrid dbGrid;
		private Infragistics.Win.Misc.UltraButton uBtnViewLoc;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbBlock;
		private Infragistics.Win.Misc.UltraButton uBtnClose;
		private SolvoRio.SyriTia.Utilities.ValidatedSpecLoc spcloc = new ValidatedSpecLoc();
		internal bool bCellAddNew = false ;
		/// <summary>
		/// Location the active row had when its cell was opened for editing; SaveRecord compares
		/// against it to tell a new placement from an unchanged one, and puts it back when the new
		/// value is rejected.
		/// </summary>
		internal string OldLocation = "" ;
		/// <summary>
		/// Booking refno taken from the export header by GetBookingRefNo and passed to the 20 and
		/// 40 load checks; if the header has no rows it keeps its previous value.
		/// </summary>
		internal string bookrefno = "" ;
		private System.ComponentModel.Container components = null;
		
		public cancelStuff(string ref_no , string scn_no, string vsl_Id)
		{
			refno = ref_no;
			scn = scn_no ;
			vslID = vsl_Id ; 
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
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
            this.lbTitle.Text = "Cancellation Stuffing";
            // 
            // dbGrid
            // 
            this.dbGrid.AllowDrop = true;
            this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.ForeColor = System.Drawing.Color.Navy;
            this.dbGrid.DisplayLayout.Appearance = appearance1;
            this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance2.BackColor = System.Drawing.Color.Gainsboro;
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.dbGrid.DisplayLayout.CaptionAppearance = appearance2;
            this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.dbGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
            this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            appearance3.BackColor = System.Drawing.Color.Gainsboro;
            appearance3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance7.BackColor = System.Drawing.Color.LightGreen;
            this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance7;
            appearance8.BackColor = System.Drawing.Color.White;
            this.dbGrid.DisplayLayout.Override.RowAppearance = appearance8;
            this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance6.BackColor = System.Drawing.Color.Ivory;
            this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance6;
            this.dbGrid.Location = new System.Drawing.Point(22, 46);
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.Size = new System.Drawing.Size(520, 147);
            this.dbGrid.TabIndex = 42;
            this.dbGrid.Text = "Update Location";
            this.dbGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dbGrid_MouseDown);
            this.dbGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.bGrid_DragDrop);
            this.dbGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.dbGrid_DragEnter);
            this.dbGrid.AfterExitEditMode += new System.EventHandler(this.dbGrid_afterExitEditMode);
            this.dbGrid.DragOver += new System.Windows.Forms.DragEventHandler(this.dbGrid_DragOver);
            this.dbGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DBKey_Down);
            this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
            // 
            // uBtnViewLoc
            // 
            appearance5.BackColor = System.Drawing.Color.Khaki;
            appearance5.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance5.FontData.BoldAsString = "True";
            appearance5.ForeColor = System.Drawing.Color.Maroon;
            this.uBtnViewLoc.Appearance = appearance5;
            this.uBtnViewLoc.BackColor = System.Drawing.Color.MediumTurquoise;
            this.uBtnViewLoc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.uBtnViewLoc.HotTrackAppearance = appearance4;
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
            appearance9.ForeColor = System.Drawing.Color.Black;
            this.uCmbBlock.Appearance = appearance9;
            appearance10.ForeColor = System.Drawing.Color.Navy;
            this.uCmbBlock.DisplayLayout.Appearance = appearance10;
            this.uCmbBlock.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbBlock.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbBlock.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance11.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance11.ForeColor = System.Drawing.Color.White;
            this.uCmbBlock.DisplayLayout.Override.HeaderAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.Azure;
            this.uCmbBlock.DisplayLayout.Override.RowAlternateAppearance = appearance12;
            appearance13.BackColor = System.Drawing.Color.Ivory;
            this.uCmbBlock.DisplayLayout.Override.RowAppearance = appearance13;
            this.uCmbBlock.DisplayLayout.UseFixedHeaders = true;
            this.uCmbBlock.DisplayMember = "";
            this.uCmbBlock.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.uCmbBlock.Location = new System.Drawing.Point(22, 214);
            this.uCmbBlock.Name = "uCmbBlock";
            this.uCmbBlock.Size = new System.Drawing.Size(150, 21);
            this.uCmbBlock.TabIndex = 77;
            this.uCmbBlock.ValueMember = "";
            this.uCmbBlock.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbBlock_InitializeLayout);
            // 
            // uBtnClose
            // 
            appearance14.BackColor = System.Drawing.Color.Khaki;
            appearance14.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance14.FontData.BoldAsString = "True";
            appearance14.ForeColor = System.Drawing.Color.Maroon;
            this.uBtnClose.Appearance = appearance14;
            this.uBtnClose.BackColor = System.Drawing.Color.MediumTurquoise;
            this.uBtnClose.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.uBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            appearance15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance15.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.uBtnClose.HotTrackAppearance = appearance15;
            this.uBtnClose.HotTracking = true;
            this.uBtnClose.Location = new System.Drawing.Point(456, 214);
            this.uBtnClose.Name = "uBtnClose";
            this.uBtnClose.Size = new System.Drawing.Size(84, 22);
            this.uBtnClose.TabIndex = 78;
            this.uBtnClose.Text = "Save";
            this.uBtnClose.Click += new System.EventHandler(this.uBtnClose_Click);
            // 
            // cancelStuff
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
            this.Name = "cancelStuff";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cancellation Stuffing";
            this.Load += new System.EventHandler(this.cancelStuff_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbBlock)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		

		private void cancelStuff_Load(object sender, System.EventArgs e)
		{
            // Connections must be shared before SetComBoxVar, which queries through sqlCY.
            this.refsql.SetConnection = sql.GetConnection;
            this.sqlCY.SetConnection = sql.GetConnection;

			// Single quotes are doubled and null is treated as empty, so a refno such as O'B
			// becomes 'O''B' inside the literal.
			string strWhere = " where i.refno = '"+ (refno ?? "").Replace("'", "''") + "' and i.vesselID= '"+ (vslID ?? "").Replace("'", "''") +"' " ;
            
			SetComBoxVar();
			bool bRet = sql.OpenStuffContLoc(strWhere);
			if (!bRet)
			{
				MessageBox.Show(this.sql.GetErrorMsg, "Error catch at OpenStuffContLoc()",
					MessageBoxButtons.OK, MessageBoxIcon.Stop);
				
			}
			else
			{
			    // The grid binds to the CANCELSTUFF table that OpenStuffContLoc just filled, so
			    // this runs only when the load succeeded.
			    dbGrid.DataSource = this.sql.dsUser.Tables["CANCELSTUFF"];
				dbGrid.DataBind();
                // spcloc must have its connection and loaded list before IsSpecialLocation is
                // called from the save methods.
                spcloc.refsql.SetConnection = sql.GetConnection;
				bRet = spcloc.OpenSpecLocation();
				if (! bRet ) 
					MessageBox.Show(spcloc.GetErrorMsg);
				
			}
		}

		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns["refno"].Header.Caption = "Voucher No" ;
			// vesselID stays in the data because SaveRecord and SaveDirectRecord read it from the
			// row.
			e.Layout.Bands[0].Columns["vesselID"].Hidden = true ;
			e.Layout.Bands[0].Columns["vsl_name"].Header.Caption = "Vessel" ;
			e.Layout.Bands[0].Columns["doc_no"].Header.Caption = "Ref. No" ;
			e.Layout.Bands[0].Columns["scn"].Header.Caption = "SCN" ;
			e.Layout.Bands[0].Columns["containerno"].Header.Caption = "Container No" ;
			e.Layout.Bands[0].Columns["location"].Header.Caption = "Location" ;
			e.Layout.Bands[0].Columns["shipAgent"].Header.Caption = "Ship Agent" ;
			
			// Every column from index 9 on is hidden; only the first nine can show, and vesselID
			// among them is hidden above.
			for(int i=9 ; i < dbGrid.DisplayLayout.Bands[0].Columns.Count ; i++)
				dbGrid.DisplayLayout.Bands[0].Columns[i].Hidden = true ;
			
		}

		#region Database Grid Event handler

		private void DBKey_Down(object sender, KeyEventArgs e)
		{
			UltraWinGrid.UltraGridRow rw = dbGrid.ActiveRow ;
			if (rw == null ) return ;
			// With an empty location, Down jumps to the last row and Up to the first row. With a
			// location filled, only Return is handled (it tabs to the next cell); other keys leave
			// at once.
			if (rw.Cells["location"].Value.ToString().Trim().Equals("") )
			{
				if (e.KeyCode == Keys.Down)
				{
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode , false ,false);
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.LastRowInBand , false ,false);
					e.Handled = true ;
					// Edit mode is ended before moving and entered again afterwards, so the move
					// does not happen with a cell still open.
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode , false ,false);
				}
				if (e.KeyCode == Keys.Up)
				{
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode , false ,false);
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.FirstRowInBand , false ,false);
					e.Handled = true ;
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode , false ,false);
				}
			}
			else
			{
				if (e.KeyCode == Keys.Return)
				{
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.ExitEditMode , false ,false);
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.NextCellByTab , false ,false);
					e.Handled = true ;
					dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode , false ,false);
				}
				else 
					return ;
			}
			// enter edit
			rw = dbGrid.ActiveRow ;
			if (rw  == null ) return ;
			if (rw.Cells["location"].Value.ToString().Trim().Equals("") )
			{
				OldLocation = "" ;
			}
			else
			{
				OldLocation = rw.Cells["location"].Value.ToString() ;
			}
			// The location column is made editable only here and in MouseDown;
			// dbGrid_afterExitEditMode disables it again when editing ends.
			dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit ;
			dbGrid.ActiveCell = rw.Cells["location"] ;
			dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode , false ,false);
		 
		}

		private void dbGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The click point is in grid coordinates here. DragOver instead converts screen
			// coordinates with PointToClient.
			UIElement aUIElement = dbGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y )) ;
			UltraWinGrid.UltraGridRow row = ( Infragistics.Win.UltraWinGrid.UltraGridRow)aUIElement.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow)) ;
			// Only a left click over a row records OldLocation and opens that row's location cell
			// for editing.
			if (e.Button == MouseButtons.Left)
			{
				if (row != null )
				{
				dbGrid.ActiveRow = row ;
				if (row.Cells["location"].Value.ToString().Trim().Equals("") )
				{
					OldLocation = "" ;
				}
				else
				{
					OldLocation = row.Cells["location"].Value.ToString() ;
				}
				dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit ;
				dbGrid.ActiveCell = row.Cells["location"];
				dbGrid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.EnterEditMode , false ,false);
				}
			}
		}

		private void dbGrid_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			UltraWinGrid.UltraGrid grid = (UltraWinGrid.UltraGrid) sender;
			UIElement aUIElement   = grid.DisplayLayout.UIElement.ElementFromPoint(grid.PointToClient(new Point(e.X,e.Y)));
			UltraWinGrid.UltraGridRow row = ( Infragistics.Win.UltraWinGrid.UltraGridRow)aUIElement.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow)) ;
			if (row != null )
			{
				// Making the row under the pointer active is what lets bGrid_DragDrop work on that
				// row, since it reads ActiveRow.
				dbGrid.ActiveRow = row ;
				// A drop is offered only onto a row that has no location yet.
				if (!row.Cells["location"].Value.ToString().Trim().Equals("") )
					e.Effect = DragDropEffects.None ;
				else
					e.Effect = DragDropEffects.Copy ;
			}
			else
				e.Effect = DragDropEffects.None ;
		}

		private void dbGrid_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// This reads the active row set by DragOver or a click; with no row active yet, the
			// payload alone decides and DragOver then checks the row under the pointer.
			UltraWinGrid.UltraGridRow row = dbGrid.ActiveRow ;
			if (row != null && ! row.Cells["location"].Value.ToString().Trim().Equals("") )
			{
				e.Effect = DragDropEffects.None ;
				return ;
			}
			else
			{
				
				// Copy is accepted only for string data whose allowed effect is exactly Copy.
				if (e.Data.GetDataPresent(DataFormats.StringFormat) && 
					e.AllowedEffect == DragDropEffects.Copy)
					e.Effect = DragDropEffects.Copy;
				else
					e.Effect = DragDropEffects.None;
			}
		}

		private void bGrid_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// They dropped something
			string s=(string) e.Data.GetData(DataFormats.StringFormat);
			int handle ;
			// The dropped string is read as a window handle. It counts only if it parses as an int
			// and resolves to a Label; anything else, or a row that already has a location, ends
			// the drop.
			Label lbl = int.TryParse(s, out handle) ? System.Windows.Forms.Control.FromHandle(new IntPtr(handle)) as System.Windows.Forms.Label : null;
			UltraWinGrid.UltraGridRow row = dbGrid.ActiveRow ;
			if (lbl == null || ! row.Cells["location"].Value.ToString().Trim().Equals("") )
			{
				e.Effect = DragDropEffects.None ;
				return ;
			}

            // OldLocation is cleared so SaveRecord treats the drop as a new placement, and a
            // rejected value is put back to empty.
            OldLocation = "" ;
            row.Cells["location"].Value = lbl.Name;
            int size = InfraCellValueUtil.GetIntVal(row.Cells["size"].Value);
            // Sizes above 20 are 40-foot containers, so the label name is turned into a 40-foot
            // location with Get40Location before saving.
            if (size > 20)
            {
                row.Cells["location"].Value = SolvoRio.SyriTia.Yard.YardUtil.Get40Location(lbl.Name);
            }

			if (SaveRecord() == true )
			{
				// The label takes the container number only after a successful save.
				lbl.Text = row.Cells["ContainerNo"].Value.ToString().Trim() ;
			}
		}

		private void dbGrid_afterExitEditMode(object sender, System.EventArgs e)
		{
			// Locking the column again before saving means the cell can be edited only after
			// MouseDown or DBKey_Down reopens it.
			dbGrid.DisplayLayout.Bands[0].Columns["location"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled ;
			SaveRecord();
	
		}
		/// <summary>
		/// Saves the active row after an edit or drop. Both empty means no change and returns
		/// false. An unchanged location returns the result of the CY check alone. A special
		/// location goes to SaveDirectRecord. Any other location passes the parse, not-just-above
		/// and load checks before the update, and a failed check puts OldLocation back into the
		/// cell.
		/// </summary>
		private bool SaveRecord()
		{
			bool bRet = false;
			
			UltraWinGrid.UltraGridRow row = dbGrid.ActiveRow ;
			string refno  = row.Cells["refno"].Value.ToString() ;
			string vslID  = row.Cells["vesselID"].Value.ToString() ;
			string scn  = row.Cells["scn"].Value.ToString() ;
			string location = row.Cells["location"].Value.ToString() ;
			string containerno = row.Cells["ContainerNo"].Value.ToString();
			string cycleNo  = row.Cells["cycleno"].Value.ToString() ;
			string strMode = row.Cells["mode"].Value.ToString() ;
			string strContStatus = row.Cells["contStatus"].Value.ToString() ;

			// Direct cast: the Size cell must hold a boxed int.
			int Size = (int)row.Cells["Size"].Value ;


			// Runs before any check so that bookrefno matches this row's SCN for the load checks
			// below.
			GetBookingRefNo(scn);

			if (location.Equals("") && OldLocation.Equals("") )
				return bRet ;  /* No Change */

			if (location.Equals(OldLocation ) )
			{
				if (sql.CheckValidCYLocSqlCmd(location , containerno ) == true ) 
					return true ;
				else
					return false ;
			}
			else
			{

				if (this.spcloc.IsSpecialLocation(location))
				{
					bRet = SaveDirectRecord(row);
					return bRet ;
				}

				
				String sBlk = "" ;
				String sBay = "" ;
				String sRow = "" ;
				String stier = "" ;
				String sNearLoc = "" ;
				String s40Blk = "" ;
				String s40Bay = "" ;
				string baseLoc = "" ;
				// For 40-foot containers the physical block and bay are split out. s40Blk becomes
				// the base location for the nearby and load checks, and s40Blk and s40Bay are also
				// sent with the update. For 20-foot containers both stay empty.
				if ( Size > 20 )
				{
					SolvoRio.SyriTia.Yard.YardUtil.Get40PyhsicalLocation(location, ref s40Blk, ref s40Bay);
					baseLoc = s40Blk ;
				}
				else
					baseLoc = location ;
					
				
				// GetNearbyLocation splits the base location into block, bay, row, tier and a
				// nearby location. Failure means the text is not a yard location.
				if (!SolvoRio.SyriTia.Yard.YardUtil.GetNearbyLocation(baseLoc , ref sBlk, ref sBay, ref sRow , ref stier ,ref sNearLoc))
				{
					MessageBox.Show(this, "Invalid Yard Location", "Information",
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					row.Cells["location"].Value = OldLocation ;
					return bRet ;
				}


				// A new base location lying just above the old one is refused, and the old value
				// is restored.
				if( SolvoRio.SyriTia.Yard.YardUtil.IsLocationJustAbove(OldLocation, baseLoc))
				{
					MessageBox.Show(this, "Invalid Yard Location 3" + baseLoc  + "  " + OldLocation );
					row.Cells["location"].Value = OldLocation ;
					return bRet ;
				}
				


				if (Size > 20 ) 
				{
					if (!sql.CheckValidCYLocSqlCmd(location, containerno) || ! this.sqlCY.CheckValidLocationForLoad40( baseLoc , stier, sBlk, sRow ,sNearLoc ,this.bookrefno))
					{
						MessageBox.Show(this, "Invalid Yard Location", "Information",
							MessageBoxButtons.OK,MessageBoxIcon.Hand);
						row.Cells["location"].Value = OldLocation ;
						return bRet ;
					}
					else
					{
						if (sql.UpdateAftCancelStuffedSqlCmd(containerno,scn,refno,vslID,location,s40Blk , s40Bay,strContStatus,cycleNo,Size ,strMode ))
						{
							row.Cells["location"].Value = location ;
							bRet = true ;
							this.refsql.UpdateUserLogs("Cancel Stuffing"," Update new Location (" + location + ") for container no:" + containerno + " (" + Size.ToString() + 
								"'), Refno: " + refno + ", SCN :" + scn);
						}
						else
							MessageBox.Show(this.sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd", 
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
							
					}
				}
				else
				{
					
					// Unlike the 40-foot branch, a failure here does not return early; it falls
					// through to return false.
					if (!sql.CheckValidCYLocSqlCmd(location, containerno) || !this.sqlCY.CheckValidLocationForLoad20(location, sBlk, sRow ,this.bookrefno))
					{
						MessageBox.Show(this,"Invalid Yard Location");
						row.Cells["location"].Value = OldLocation ;
					}
					else
					{

						if (sql.UpdateAftCancelStuffedSqlCmd(containerno,scn,refno,vslID,location,s40Blk , s40Bay,strContStatus,cycleNo,Size ,strMode ))
						{
							row.Cells["location"].Value = location ;
							bRet = true ;	
							this.refsql.UpdateUserLogs("Stuffing"," Update new Location (" + location + ") for container no:" + containerno + " (" + Size.ToString() + 
								"'), Refno: " + refno + ", SCN :" + scn);
				
						}
						else
							MessageBox.Show(this.sql.GetErrorMsg, "Error Catch At UpdateAftCancelStuffedSqlCmd", 
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
							
					}
				}
				return bRet ;
			
			}

		}

		/// <summary>
		/// Saves a given row for the Save button. It has no OldLocation comparison: an empty
		/// location returns false, and a failed CY or parse check returns false without resetting
		/// the cell.
		/// </summary>
		private bool SaveRecord(UltraWinGrid.UltraGridRow row)
		{
			bool bRet = false;
			
			string refno  = row.Cells["refno"].Value.ToString() ;
			string scn  = row.Cells["scn"].Value.ToString() ;
			string location = row.Cells["location"].Value.ToString() ;
			string containerno = row.Cells["ContainerNo"].Value.ToString();
			string cycleNo  = row.Cells["cycleno"].Value.ToString() ;
			string strMode = row.Cells["mode"].Value.ToString() ;
			string strContStatus = row.Cells["contStatus"].Value.ToString() ;

			// Direct cast: the Size cell must hold a boxed int.
			int Size = (int)row.Cells["Size"].Value ;
			GetBookingRefNo(scn);
			
			// Every edit is saved or put back at once, so the row's own location is its old one.
			if (location.Equals("") )
				return bRet ;  /* No Change */
			else
			{
				// Runs before the special-location test, so special locations must also pass the
				// CY check on this path.
				if (sql.CheckValidCYLocSqlCmd(location , containerno ) == false ) 
					return false ;
				else
				{
					if (this.spcloc.IsSpecialLocation(location))
					{
						bRet = SaveDirectRecord(row);
						return bRet ;
					}

					String sBlk = "" ;
					String sBay = "" ;
					String sRow = "" ;
					String stier = "" ;
					String sNearLoc = "" ;
					String s40Blk = "" ;
					String s40Bay = "" ;
					string baseLoc = "" ;
					if ( Size > 20 )
					{
						SolvoRio.SyriTia.Yard.YardUtil.Get40PyhsicalLocation(location, ref s40Blk, ref s40Bay);
						baseLoc = s40Blk ;
					}
					else
						baseLoc = location ;
					if (!SolvoRio.SyriTia.Yard.YardUtil.GetNearbyLocation(baseLoc , ref sBlk, ref sBay, ref sRow , ref stier ,ref sNearLoc))
					{
						MessageBox.Show(this, "Invalid Yard Location", "Information",
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return bRet ;
					}
					// The two sizes differ on failure: a 40-foot load-check failure returns true
					// (see the note below), while a 20-foot one returns false and stops the Save
					// loop.
					if (Size > 20 ) 
					{
						if (! this.sqlCY.CheckValidLocationForLoad40( baseLoc , stier , sBlk , sRow , sNearLoc ,this.bookrefno ))
						{
							MessageBox.Show(this, "Invalid Yard Location" + baseLoc, "information",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
							bRet = true ; // view only aft changed some cells but without updating, it will cause wrong 
						}
						else
						{
							// vslID here and in the 20-foot branch is the form's field, because
							// this overload declares no local of that name.
							if (sql.UpdateAftCancelStuffedSqlCmd(containerno,scn,refno,this.vslID, location,s40Blk , s40Bay,strContStatus,cycleNo,Size ,strMode ))
							{
								bRet = true ;
								this.refsql.UpdateUserLogs("Cancel Stuffing"," Update new Location (" + location + ") for container no:" + containerno + " (" + Size.ToString() + 
									"'), Refno: " + refno + ", SCN :" + scn);
							}
							else
								MessageBox.Show(this.sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd", 
									MessageBoxButtons.OK, MessageBoxIcon.Stop);
							
						}
					}
					else
					{
						if (!this.sqlCY.CheckValidLocationForLoad20(location, sBlk, sRow ,this.bookrefno))
						{
							MessageBox.Show(this,"Invalid Yard Location " + location, "Information",
								MessageBoxButtons.OK, MessageBoxIcon.Stop);
						}
						else
						{
							if (sql.UpdateAftCancelStuffedSqlCmd(containerno,scn,refno,vslID,location,s40Blk , s40Bay,strContStatus,cycleNo,Size ,strMode ))
							{
								bRet = true ;	
								this.refsql.UpdateUserLogs("Stuffing"," Update original Location (" + location + ") for container no:" + containerno + " (" + Size.ToString() + 
									"'), Refno: " + refno + ", SCN :" + scn);
				
							}
							else
								MessageBox.Show(this.sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd", 
									MessageBoxButtons.OK, MessageBoxIcon.Stop);
							
						}
					}
					return bRet ;
			
				}

			}

		}

		/// <summary>
		/// Writes the location without yard checks, passing empty 40-foot block and bay. It returns
		/// false only when both the location and OldLocation are empty, or when the update fails.
		/// </summary>
		private bool SaveDirectRecord(UltraWinGrid.UltraGridRow row)
		{
			bool bRet = false;
			
			
			string refno  = row.Cells["refno"].Value.ToString() ;
			string scn  = row.Cells["scn"].Value.ToString() ;
			string vslid = row.Cells["vesselID"].Value.ToString() ;
			string location = row.Cells["location"].Value.ToString() ;
			string containerno = row.Cells["ContainerNo"].Value.ToString();
			string cycleNo  = row.Cells["cycleno"].Value.ToString() ;
			string strMode = row.Cells["mode"].Value.ToString() ;
			string strContStatus = row.Cells["contStatus"].Value.ToString() ;

			// Direct cast: the Size cell must hold a boxed int.
			int Size = (int)row.Cells["Size"].Value ;
			
			// When called from the row-taking SaveRecord, OldLocation is whatever the last click,
			// key or drop left there.
			if (location.Equals("") && OldLocation.Equals("") )
				return bRet ;  /* No Change */
			else
			{
				
				if (sql.UpdateAftCancelStuffedSqlCmd(containerno,scn,refno,vslid ,location,"","" , strContStatus,cycleNo,Size ,strMode ))
				{
					bRet = true ;	
					this.refsql.UpdateUserLogs("Stuffing"," Update original Location (" + location + ") for container no:" + containerno + " (" + Size.ToString() + 
						"'), Refno: " + refno + ", SCN :" + scn);
				
				}
				else
					MessageBox.Show(this.sql.GetErrorMsg, "Error Catch at UpdateAftCancelStuffedSqlCmd", 
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
			
				return bRet ;
			
			}

		}
		/// <summary>
		/// Loads the export header for the SCN and copies the first row's refno into bookrefno. An
		/// SCN of a single space skips the lookup and leaves bookrefno unchanged.
		/// </summary>
		private void GetBookingRefNo(string SCN_No)
		{
			if (SCN_No == " " )
				return ;
			bool bRet = sql.OpenSKEHeader(SCN_No);
			if (bRet)
			{
				if (sql.dsUser.Tables["EXPORTHDR"].Rows.Count > 0 )
				{
					this.bookrefno = sql.dsUser.Tables["EXPORTHDR"].Rows[0]["refno"].ToString() ;
				}

			}
		}
		#endregion
		
		/// <summary>
		/// Fills the block combo from LOCATIONBLK, showing and returning the block column.
		/// </summary>
		private void SetComBoxVar()
		{
			sqlCY.OpenLocationBlock();
			
			uCmbBlock.DataSource = sqlCY.dsUser.Tables["LOCATIONBLK"];
			uCmbBlock.DisplayMember = "block";
			uCmbBlock.ValueMember = "block";
			uCmbBlock.DataBind();
		}

        /// <summary>
        /// Opens the yard view for one block as a modal dialog that shares this form's connection,
        /// and disposes it once it closes.
        /// </summary>
        private void ShowContainerYard(string yardblock)
        {
            ContainerYardFrm childForm = new ContainerYardFrm();
            childForm.sql.SetConnection = sql.GetConnection;
            childForm.Yardblock = yardblock;
            childForm.Name = "Block" + yardblock;
            childForm.Text = "Block " + yardblock;
            childForm.ShowDialog();
            childForm.Dispose();
        }

		private void uBtnViewLoc_Click(object sender, System.EventArgs e)
		{
            // Nothing opens while the combo text is empty.
            if (uCmbBlock.Text != ""  ) ShowContainerYard(uCmbBlock.Text) ;
		}

		private void uCmbBlock_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Header.Caption = "Block" ;
			e.Layout.Bands[0].Columns[1].Header.Caption = "Bay No" ;
			e.Layout.Bands[0].Columns[2].Header.Caption = "Row" ;
			e.Layout.Bands[0].Columns[3].Header.Caption = "Tier" ;
			e.Layout.Bands[0].Columns[4].Header.Caption = "Max Slocts" ;
			// Only the first five combo columns stay visible.
			for(int i=5 ; i < uCmbBlock.DisplayLayout.Bands[0].Columns.Count ; i++) 
				uCmbBlock.DisplayLayout.Bands[0].Columns[i].Hidden = true ;
		}

		/// <summary>
		/// This button is also the form's CancelButton, so Escape runs this loop too. Rows are
		/// saved in order, and the loop stops at the first false, which includes any row with an
		/// empty location.
		/// </summary>
		private void uBtnClose_Click(object sender, System.EventArgs e)
		{
			foreach (UltraWinGrid.UltraGridRow uRow in dbGrid.Rows )
			{
				if (! SaveRecord(uRow) )
					break ;
			}
		}
	}
}
