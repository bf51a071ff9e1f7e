/*
 * Lists miscellaneous vouchers and lets the user act on them. The filter fields build a WHERE
 * clause, and MiscSql loads the header and item tables into its shared dataset. That dataset is
 * bound to a two-band grid, with the bands linked on VoucherNo. New, Edit and a double-click open
 * the entry form as a single MDI child. Delete, Confirm and Cancel change the active header row
 * with direct SQL and then reload. The print menu runs the voucher report for confirmed rows only.
 * Load must run before Activated, because it shares the connection and prepares the header
 * command.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SolvoRio.SyriTia.Sql;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.Report;

namespace SolvoRio.SyriTia.Operations
{
	public class frmMiscVoucherList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ContextMenu RightMenu;
		private System.Windows.Forms.MenuItem Preview_menu;
		private System.Windows.Forms.MenuItem Print_menu;
		private System.Windows.Forms.Label label39;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnConfirm;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Panel plnFind;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtDocNo;
		private System.Windows.Forms.Button btnLookSCN;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Label lbShipAgentName;
		private System.Windows.Forms.Button btnLookShipRef;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkSubmit;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dSubmitTo;
		private System.Windows.Forms.DateTimePicker dSubmitFr;
		private System.Windows.Forms.TextBox txtShipAgent;
		private System.Windows.Forms.TextBox txtSCN;
		private System.Windows.Forms.TextBox txtVoucherNo;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button button1;
	
		public SolvoRio.AccessRight.Access.AccessRights right = new SolvoRio.AccessRight.Access.AccessRights();
		/// <summary>
		/// Report runner used by both the Preview and the Print menu items.
		/// </summary>
		private reportUtil rptObj=new reportUtil();

		/// <summary>
		/// Data access shared across the form: its dsUser dataset feeds the grid and the report,
		/// and its connection is handed to refsql and to each entry form opened from here.
		/// </summary>
		public MiscSql sql=new MiscSql();
		public string _modeType="";
		/// <summary>
		/// Used for the lookup dialogs and for the printed-flag update; it gets sql's connection in
		/// the Load handler.
		/// </summary>
		private SolvoRio.SyriTia.Sql.RefTableSql refsql=new SolvoRio.SyriTia.Sql.RefTableSql();
	
		private System.ComponentModel.Container components = null;

		public frmMiscVoucherList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			this.RightMenu = new System.Windows.Forms.ContextMenu();
			this.Preview_menu = new System.Windows.Forms.MenuItem();
			this.Print_menu = new System.Windows.Forms.MenuItem();
			this.label39 = new System.Windows.Forms.Label();
			this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.btnConfirm = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnEdit = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.plnFind = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.txtDocNo = new System.Windows.Forms.TextBox();
			this.btnLookSCN = new System.Windows.Forms.Button();
			this.btnFilter = new System.Windows.Forms.Button();
			this.lbShipAgentName = new System.Windows.Forms.Label();
			this.btnLookShipRef = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.chkSubmit = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dSubmitTo = new System.Windows.Forms.DateTimePicker();
			this.dSubmitFr = new System.Windows.Forms.DateTimePicker();
			this.txtShipAgent = new System.Windows.Forms.TextBox();
			this.txtSCN = new System.Windows.Forms.TextBox();
			this.txtVoucherNo = new System.Windows.Forms.TextBox();
			this.btnExit = new System.Windows.Forms.Button();
			(( System.ComponentModel.ISupportInitialize )(this.dbGrid)).BeginInit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.plnFind.SuspendLayout();
			this.SuspendLayout();
			// 
			// RightMenu
			// 
			this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.Preview_menu,
																					  this.Print_menu});
			// 
			// Preview_menu
			// 
			this.Preview_menu.Index = 0;
			this.Preview_menu.Text = "Preview";
			this.Preview_menu.Click += new System.EventHandler(this.Preview_menu_Click);
			// 
			// Print_menu
			// 
			this.Print_menu.Index = 1;
			this.Print_menu.Text = "Print";
			this.Print_menu.Click += new System.EventHandler(this.Print_menu_Click);
			// 
			// label39
			// 
			this.label39.BackColor = System.Drawing.Color.CadetBlue;
			this.label39.Dock = System.Windows.Forms.DockStyle.Top;
			this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label39.ForeColor = System.Drawing.Color.White;
			this.label39.Location = new System.Drawing.Point(0, 0);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(682, 26);
			this.label39.TabIndex = 11;
			this.label39.Text = "Voucher  List";
			// 
			// dbGrid
			// 
			this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.ForeColor = System.Drawing.Color.Navy;
			this.dbGrid.DisplayLayout.Appearance = appearance1;
			this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand1.ColHeaderLines = 2;
			this.dbGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			appearance2.BackColor = System.Drawing.Color.Gainsboro;
			appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.dbGrid.DisplayLayout.CaptionAppearance = appearance2;
			this.dbGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.dbGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.Never;
			appearance3.BackColor = System.Drawing.Color.Gainsboro;
			appearance3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(64)));
			this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance4.BackColor = System.Drawing.Color.LightGreen;
			this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.Override.RowAppearance = appearance5;
			this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			appearance6.BackColor = System.Drawing.Color.Ivory;
			this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance6;
			this.dbGrid.Location = new System.Drawing.Point(6, 186);
			this.dbGrid.Name = "dbGrid";
			this.dbGrid.Size = new System.Drawing.Size(670, 278);
			this.dbGrid.TabIndex = 10;
			this.dbGrid.Text = "Stuffing Listing";
			this.dbGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dbGrid_MouseDown);
			this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.Ivory;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.plnFind);
			this.panel1.Location = new System.Drawing.Point(6, 35);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(668, 147);
			this.panel1.TabIndex = 9;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.LightYellow;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.btnConfirm);
			this.panel2.Location = new System.Drawing.Point(512, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(92, 128);
			this.panel2.TabIndex = 84;
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button1.ForeColor = System.Drawing.Color.Maroon;
			this.button1.Location = new System.Drawing.Point(8, 66);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(74, 38);
			this.button1.TabIndex = 17;
			this.button1.Text = "Cancel Task";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnConfirm
			// 
			this.btnConfirm.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnConfirm.ForeColor = System.Drawing.Color.Maroon;
			this.btnConfirm.Location = new System.Drawing.Point(8, 20);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new System.Drawing.Size(74, 38);
			this.btnConfirm.TabIndex = 16;
			this.btnConfirm.Text = "Confirm Task";
			this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.LightYellow;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel4.Controls.Add(this.btnPrint);
			this.panel4.Controls.Add(this.btnDelete);
			this.panel4.Controls.Add(this.btnEdit);
			this.panel4.Controls.Add(this.btnNew);
			this.panel4.Location = new System.Drawing.Point(416, 8);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(92, 128);
			this.panel4.TabIndex = 83;
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.White;
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnPrint.ForeColor = System.Drawing.Color.Maroon;
			this.btnPrint.Location = new System.Drawing.Point(8, 92);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(74, 24);
			this.btnPrint.TabIndex = 15;
			this.btnPrint.Text = "Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.White;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelete.ForeColor = System.Drawing.Color.Maroon;
			this.btnDelete.Location = new System.Drawing.Point(8, 64);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(74, 24);
			this.btnDelete.TabIndex = 14;
			this.btnDelete.Text = "Delete";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.BackColor = System.Drawing.Color.White;
			this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnEdit.ForeColor = System.Drawing.Color.Maroon;
			this.btnEdit.Location = new System.Drawing.Point(8, 36);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(74, 24);
			this.btnEdit.TabIndex = 13;
			this.btnEdit.Text = "Edit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.Color.White;
			this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNew.ForeColor = System.Drawing.Color.Maroon;
			this.btnNew.Location = new System.Drawing.Point(8, 8);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(74, 24);
			this.btnNew.TabIndex = 12;
			this.btnNew.Text = "New";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// plnFind
			// 
			this.plnFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.plnFind.Controls.Add(this.label6);
			this.plnFind.Controls.Add(this.txtDocNo);
			this.plnFind.Controls.Add(this.btnLookSCN);
			this.plnFind.Controls.Add(this.btnFilter);
			this.plnFind.Controls.Add(this.lbShipAgentName);
			this.plnFind.Controls.Add(this.btnLookShipRef);
			this.plnFind.Controls.Add(this.label4);
			this.plnFind.Controls.Add(this.chkSubmit);
			this.plnFind.Controls.Add(this.label3);
			this.plnFind.Controls.Add(this.label2);
			this.plnFind.Controls.Add(this.label1);
			this.plnFind.Controls.Add(this.dSubmitTo);
			this.plnFind.Controls.Add(this.dSubmitFr);
			this.plnFind.Controls.Add(this.txtShipAgent);
			this.plnFind.Controls.Add(this.txtSCN);
			this.plnFind.Controls.Add(this.txtVoucherNo);
			this.plnFind.Controls.Add(this.btnExit);
			this.plnFind.Location = new System.Drawing.Point(6, 8);
			this.plnFind.Name = "plnFind";
			this.plnFind.Size = new System.Drawing.Size(398, 128);
			this.plnFind.TabIndex = 82;
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label6.Location = new System.Drawing.Point(5, 29);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(89, 18);
			this.label6.TabIndex = 95;
			this.label6.Text = "Reference No";
			// 
			// txtDocNo
			// 
			this.txtDocNo.ForeColor = System.Drawing.Color.Navy;
			this.txtDocNo.Location = new System.Drawing.Point(100, 28);
			this.txtDocNo.Name = "txtDocNo";
			this.txtDocNo.TabIndex = 2;
			this.txtDocNo.Text = "";
			// 
			// btnLookSCN
			// 
			this.btnLookSCN.BackColor = System.Drawing.Color.CadetBlue;
			this.btnLookSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookSCN.ForeColor = System.Drawing.Color.White;
			this.btnLookSCN.Location = new System.Drawing.Point(202, 51);
			this.btnLookSCN.Name = "btnLookSCN";
			this.btnLookSCN.Size = new System.Drawing.Size(28, 20);
			this.btnLookSCN.TabIndex = 4;
			this.btnLookSCN.Click += new System.EventHandler(this.btnLookSCN_Click);
			// 
			// btnFilter
			// 
			this.btnFilter.BackColor = System.Drawing.Color.White;
			this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnFilter.ForeColor = System.Drawing.Color.Maroon;
			this.btnFilter.Location = new System.Drawing.Point(232, 6);
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Size = new System.Drawing.Size(78, 34);
			this.btnFilter.TabIndex = 10;
			this.btnFilter.Text = "Filter";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// lbShipAgentName
			// 
			this.lbShipAgentName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbShipAgentName.ForeColor = System.Drawing.Color.Navy;
			this.lbShipAgentName.Location = new System.Drawing.Point(182, 75);
			this.lbShipAgentName.Name = "lbShipAgentName";
			this.lbShipAgentName.Size = new System.Drawing.Size(210, 18);
			this.lbShipAgentName.TabIndex = 76;
			// 
			// btnLookShipRef
			// 
			this.btnLookShipRef.BackColor = System.Drawing.Color.CadetBlue;
			this.btnLookShipRef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLookShipRef.ForeColor = System.Drawing.Color.White;
			this.btnLookShipRef.Location = new System.Drawing.Point(152, 74);
			this.btnLookShipRef.Name = "btnLookShipRef";
			this.btnLookShipRef.Size = new System.Drawing.Size(28, 20);
			this.btnLookShipRef.TabIndex = 6;
			this.btnLookShipRef.Click += new System.EventHandler(this.btnLookShipRef_Click);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label4.Location = new System.Drawing.Point(208, 98);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(28, 18);
			this.label4.TabIndex = 26;
			this.label4.Text = "To";
			// 
			// chkSubmit
			// 
			this.chkSubmit.ForeColor = System.Drawing.SystemColors.Highlight;
			this.chkSubmit.Location = new System.Drawing.Point(5, 98);
			this.chkSubmit.Name = "chkSubmit";
			this.chkSubmit.Size = new System.Drawing.Size(89, 18);
			this.chkSubmit.TabIndex = 7;
			this.chkSubmit.Text = "Submited Fr";
			this.chkSubmit.CheckedChanged += new System.EventHandler(this.chkSubmit_CheckedChanged);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label3.Location = new System.Drawing.Point(5, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 18);
			this.label3.TabIndex = 23;
			this.label3.Text = "Shipping Agent";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label2.Location = new System.Drawing.Point(5, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 18);
			this.label2.TabIndex = 22;
			this.label2.Text = "Ship Call No";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(5, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(89, 18);
			this.label1.TabIndex = 21;
			this.label1.Text = "Vourcher No";
			// 
			// dSubmitTo
			// 
			this.dSubmitTo.CustomFormat = "dd/MM/yyyy";
			this.dSubmitTo.Enabled = false;
			this.dSubmitTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dSubmitTo.Location = new System.Drawing.Point(238, 97);
			this.dSubmitTo.Name = "dSubmitTo";
			this.dSubmitTo.Size = new System.Drawing.Size(94, 20);
			this.dSubmitTo.TabIndex = 9;
			// 
			// dSubmitFr
			// 
			this.dSubmitFr.CustomFormat = "dd/MM/yyyy";
			this.dSubmitFr.Enabled = false;
			this.dSubmitFr.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dSubmitFr.Location = new System.Drawing.Point(100, 97);
			this.dSubmitFr.Name = "dSubmitFr";
			this.dSubmitFr.Size = new System.Drawing.Size(94, 20);
			this.dSubmitFr.TabIndex = 8;
			// 
			// txtShipAgent
			// 
			this.txtShipAgent.ForeColor = System.Drawing.Color.Navy;
			this.txtShipAgent.Location = new System.Drawing.Point(100, 74);
			this.txtShipAgent.Name = "txtShipAgent";
			this.txtShipAgent.Size = new System.Drawing.Size(49, 20);
			this.txtShipAgent.TabIndex = 5;
			this.txtShipAgent.Text = "";
			// 
			// txtSCN
			// 
			this.txtSCN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSCN.ForeColor = System.Drawing.Color.Navy;
			this.txtSCN.Location = new System.Drawing.Point(100, 51);
			this.txtSCN.Name = "txtSCN";
			this.txtSCN.TabIndex = 3;
			this.txtSCN.Text = "";
			// 
			// txtVoucherNo
			// 
			this.txtVoucherNo.ForeColor = System.Drawing.Color.Navy;
			this.txtVoucherNo.Location = new System.Drawing.Point(100, 5);
			this.txtVoucherNo.Name = "txtVoucherNo";
			this.txtVoucherNo.TabIndex = 1;
			this.txtVoucherNo.Text = "";
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Maroon;
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(312, 6);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(78, 34);
			this.btnExit.TabIndex = 11;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmMiscVoucherList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(682, 466);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label39);
			this.Controls.Add(this.dbGrid);
			this.Name = "frmMiscVoucherList";
			this.Text = "Miscellaneous - Voucher Listing";
			this.Load += new System.EventHandler(this.frmMiscVoucherList_Load);
			this.Activated += new System.EventHandler(this.frmMiscVoucherList_Activated);
			(( System.ComponentModel.ISupportInitialize )(this.dbGrid)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.plnFind.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmMiscVoucherList_Load(object sender, System.EventArgs e)
		{
			// refsql must borrow sql's connection before any lookup or print runs, so it is set
			// here rather than later.
			refsql.SetConnection=sql.GetConnection;
			// Load fires before the first Activated, so the header command is ready before
			// LoadData first runs.
			sql.SetMISCHDRSqlCommand();
		}

		private void btnLookSCN_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(1);
		}

		private void btnLookShipRef_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(0);
		}

		/// <summary>
		/// Option 0 fills the dialog with traders for the shipping agent, and option 1 fills it
		/// with ship move-in entries for the SCN. Results are copied back only when the user picked
		/// a row: the agent gets both code and name, the SCN only the code. Any other option shows
		/// an empty dialog.
		/// </summary>
		private void LookUpFrm(int nOption)
		{
			LookUpFrm uFrm=new LookUpFrm();
			switch(nOption)
			{
				case 0://Ship Agent
				refsql.OpenTrader(uFrm.ds);
					break;
				case 1:
					refsql.OpenShipMoveIn(uFrm.ds);
					break;
			}
			
			uFrm.ShowDialog(this);
			// If the user closes the dialog without choosing, the text boxes keep their old
			// values.
			if(uFrm.bSelected)
			{
				switch(nOption)
				{
					case 0:
						txtShipAgent.Text=uFrm.GetCode;
						lbShipAgentName.Text=uFrm.GetName;
						break;
					case 1:
						txtSCN.Text=uFrm.GetCode;
						break;
				}
			}
			// The dialog is disposed here, once its selection has been read.
			uFrm.Dispose();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			ShowMiscEntriesForm("NEW");
		}

		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside the quoted SQL literal, for example
		/// O'Neil becomes O''Neil; null becomes an empty string.
		/// </summary>
		private string SqlText(string sValue)
		{
			if(sValue==null)
				return "";
			return sValue.Replace("'","''");
		}

		/// <summary>
		/// Builds the filter from whichever fields are filled. Each clause adds AND only when a
		/// later clause will follow, so the text never ends in AND. For example, voucher V1 and
		/// agent A, with the box unchecked, give " WHERE  hdr.VoucherNo ='V1' AND  hdr.shipAgent
		/// ='A'". With every field empty the filter is empty and all rows load. Text is not
		/// trimmed, so a lone space still counts as a value.
		/// </summary>
		private void LoadData()
		{
			string strFilter="";
			string sVouNo=this.txtVoucherNo.Text;
			string sRef=this.txtDocNo.Text;
			string sSCN=this.txtSCN.Text;
			string sAgent=this.txtShipAgent.Text;
		
			if(chkSubmit.Checked==true ||sRef !="" ||sVouNo !="" || sSCN !="" || sAgent !="")
				strFilter +=" WHERE ";
			if(chkSubmit.Checked==true)
			{
				// The end date gets 23:59:59 appended so rows created any time on the last day are
				// included; for example, 01/03 to 05/03 covers up to the last second of 05/03.
				strFilter +=" (hdr.CreatedOn >='"+dSubmitFr.Value.ToString("yyyy/MM/dd")
					+"' AND hdr.CreatedOn<='"+dSubmitTo.Value.ToString("yyyy/MM/dd")+" 23:59:59' ) ";
				if(sRef !="" || sVouNo !="" || sSCN !="" || sAgent !="")
					strFilter +=" AND ";
			}

			if(sRef !="")
			{
				strFilter +=" hdr.RefNo ='" +SqlText(sRef)+"'";
				if(sVouNo !="" || sSCN !="" || sAgent !="")
					strFilter +=" AND ";
			}
			
			if(sVouNo !="")
			{
				strFilter +=" hdr.VoucherNo ='" +SqlText(sVouNo)+"'";
				if(sSCN !="" || sAgent !="")
					strFilter +=" AND ";
			}
			
			if(sSCN !="")
			{
				strFilter +=" hdr.scn ='" +SqlText(sSCN)+"'";
				if(sAgent !="")
					strFilter +=" AND ";
			}
			
			if(sAgent !="")
			{
				strFilter +=" hdr.shipAgent ='" +SqlText(sAgent)+"'";
			}

			// Header and items are loaded with the same filter text, and the items are loaded only
			// after the header load succeeds. On either failure the grid keeps its previous data
			// source.
			if(sql.OpenMISCHdr(strFilter))
			{
				if(sql.OpenMISCItm(strFilter))
				{
					// dsUser lives across reloads, so the relation is added only once; adding
					// "MiscRel" a second time would throw a duplicate-name error. The false
					// argument stops the relation from creating constraints.
					if(sql.dsUser.Relations.Count==0)
						sql.dsUser.Relations.Add( "MiscRel",
							sql.dsUser.Tables["MISCHDR"].Columns["VoucherNo"],
							sql.dsUser.Tables["MISCITEM"].Columns["VoucherNo"],false); 

					// Setting the data source raises InitializeLayout, which lays out both bands.
					dbGrid.DataSource=sql.dsUser;
				}
				else
					MessageBox.Show(sql.GetErrorMsg);
			}
			else
				MessageBox.Show(sql.GetErrorMsg);
		}

		/// <summary>
		/// The date range is used only when the box is checked, so the pickers are enabled to
		/// match.
		/// </summary>
		private void chkSubmit_CheckedChanged(object sender, System.EventArgs e)
		{
			dSubmitFr.Enabled=chkSubmit.Checked;
			dSubmitTo.Enabled=chkSubmit.Checked;
		}

		/// <summary>
		/// Lays out the grid by column position, so the header query must keep its column order.
		/// Column 10 (Remarks) is placed alone on a second level under the others, which turns each
		/// header row into two lines. Columns 11 to 15 and the transfer columns are hidden. Band 1
		/// holds the item rows, and its first two columns are hidden.
		/// </summary>
		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			dbGrid.DisplayLayout.Bands[0].Groups.Clear();
			dbGrid.DisplayLayout.Bands[0].Groups.Add("G1","All Fields");
			dbGrid.DisplayLayout.Bands[0].GroupHeadersVisible=false;
			dbGrid.DisplayLayout.Bands[0].LevelCount=2;
			for(int i=0;i<dbGrid.DisplayLayout.Bands[0].Columns.Count;i++)
			{
				// Each column except 10 goes on level 0 at its own index; column 10 goes to
				// position 0 on level 1.
				if(i !=10)
					dbGrid.DisplayLayout.Bands[0].Groups["G1"].Columns.Add(dbGrid.DisplayLayout.Bands[0].Columns[i],i,0);
			}
			dbGrid.DisplayLayout.Bands[0].Groups["G1"].Columns.Add(dbGrid.DisplayLayout.Bands[0].Columns[10],0,1);
			dbGrid.DisplayLayout.Bands[0].Columns[0].Header.Caption="Voucher No";
			dbGrid.DisplayLayout.Bands[0].Columns[0].Width=75;
			dbGrid.DisplayLayout.Bands[0].Columns[1].Header.Caption="Reference No";
			dbGrid.DisplayLayout.Bands[0].Columns[1].Width=75;
			dbGrid.DisplayLayout.Bands[0].Columns[2].Header.Caption="SCN";
			dbGrid.DisplayLayout.Bands[0].Columns[2].Width=75;
			dbGrid.DisplayLayout.Bands[0].Columns[3].Header.Caption="Charges";
			dbGrid.DisplayLayout.Bands[0].Columns[3].Width=75;
			dbGrid.DisplayLayout.Bands[0].Columns[4].Header.Caption="Require On";
			dbGrid.DisplayLayout.Bands[0].Columns[4].Width=75;
			// Columns 4, 5 and 9 are shown as dd/MM/yyyy dates.
			e.Layout.Bands[0].Columns[5].Format="dd/MM/yyyy";
			dbGrid.DisplayLayout.Bands[0].Columns[5].Header.Caption="Complete";
			dbGrid.DisplayLayout.Bands[0].Columns[5].Width=75;
			e.Layout.Bands[0].Columns[4].Format="dd/MM/yyyy";
			dbGrid.DisplayLayout.Bands[0].Columns[6].Header.Caption="Account Holder";
			dbGrid.DisplayLayout.Bands[0].Columns[6].Width=80;
			dbGrid.DisplayLayout.Bands[0].Columns[7].Header.Caption="Cancelled";
			dbGrid.DisplayLayout.Bands[0].Columns[7].Format="1? true:false";
			dbGrid.DisplayLayout.Bands[0].Columns[8].Header.Caption="Printed";
			dbGrid.DisplayLayout.Bands[0].Columns[8].Format="1? true:false";

			dbGrid.DisplayLayout.Bands[0].Columns[9].Header.Caption="Printed On";
			e.Layout.Bands[0].Columns[9].Format="dd/MM/yyyy";		
			dbGrid.DisplayLayout.Bands[0].Columns[10].Header.Caption="Remarks";			

			dbGrid.DisplayLayout.Bands[0].Columns[11].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns[12].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns[13].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns[14].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns[15].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns["transferdate"].Hidden=true;
			dbGrid.DisplayLayout.Bands[0].Columns["transferby"].Hidden=true;

			dbGrid.DisplayLayout.Bands[1].Columns[2].Header.Caption="Container No";
			dbGrid.DisplayLayout.Bands[1].Columns[3].Header.Caption="Size";
			dbGrid.DisplayLayout.Bands[1].Columns[4].Header.Caption="Type";
			dbGrid.DisplayLayout.Bands[1].Columns[5].Header.Caption="Status";
			dbGrid.DisplayLayout.Bands[1].Columns[6].Header.Caption="ISD No";
			dbGrid.DisplayLayout.Bands[1].Columns[7].Header.Caption="Box Operator";
			dbGrid.DisplayLayout.Bands[1].Columns[0].Hidden=true;
			dbGrid.DisplayLayout.Bands[1].Columns[1].Hidden=true;
		}

		/// <summary>
		/// The new form reuses this form's connection for both of its data objects, then opens
		/// through OpenSingleForm.
		/// </summary>
		private void ShowMiscEntriesForm(string EditMode)
		{
			frmMiscEntry  frm =new frmMiscEntry ();
			frm._modeType=EditMode;
			frm.refsql.SetConnection=sql.GetConnection;
			frm.sql.SetConnection=sql.GetConnection;
			Form frmMiscHdr=frm;
			OpenSingleForm(ref frmMiscHdr);
		}
		/// <summary>
		/// Needs an MDI parent and matches forms by Name. If a child with the same Name is already
		/// open, that form is activated and the new one is never shown. For example, opening a
		/// second voucher while an entry form is open only brings the open form to the front.
		/// </summary>
		private void OpenSingleForm(ref Form childForm)		
		{
			//Check if the form exist already...
			Form frmTemp;
			Form[] arrForm;
			int numForms;
			arrForm =this.MdiParent.MdiChildren;
			numForms = arrForm.Length;
			for(int i=0;i<numForms;i++)
			{
				frmTemp=arrForm[i];
				if(frmTemp.Name== childForm.Name)
				{
					frmTemp.Activate();
					childForm=null;
					return;
				}
			}
			childForm.MdiParent =this.MdiParent;
			childForm.Show();
		}

		private void dbGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A double-click is detected in MouseDown from the click count. The row is found by
			// hit-testing the mouse point.
			if(e.Clicks==2)
			{
				Infragistics.Win.UIElement oElemt=dbGrid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X,e.Y));
				Infragistics.Win.UltraWinGrid.UltraGridRow aRow=
				(Infragistics.Win.UltraWinGrid.UltraGridRow)oElemt.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
				if(aRow != null)
				{
					// Only header-band rows open the entry form; item rows in band 1 are ignored.
					if(aRow.Band.Index==0)
						ShowContItemEntry(aRow);
				}
			}
		}

		/// <summary>
		/// Opens the entry form in EDIT mode for the row's voucher number.
		/// </summary>
		private void ShowContItemEntry(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
		{
			string sVouNo=aRow.Cells["VoucherNo"].Value.ToString();					
			frmMiscEntry frm=new frmMiscEntry();
			frm.sql.SetConnection=sql.GetConnection;
			frm.refsql.SetConnection=sql.GetConnection;
			frm._modeType="EDIT";
			frm.VoucherNo=sVouNo;
			Form frmMiscHdr=frm;
			OpenSingleForm(ref frmMiscHdr);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				string strSql="";
				string sVouNo = aRow.Cells["VoucherNo"].Value.ToString();
				string sConfirm= aRow.Cells["ConfirmedOn"].Value.ToString();
				// An empty ConfirmedOn means the voucher is unconfirmed; only those can be
				// deleted.
				if(sConfirm=="")
				{
					DialogResult drsResult=MessageBox.Show("Are you sure you want to delete?","",MessageBoxButtons.YesNo);
					if(drsResult==DialogResult.Yes)
					{
						// The header is deleted first. The items are deleted only if that
						// succeeds, and the list reloads only after both succeed.
						strSql=" Delete from BrinenoVoucher.dbo.MiscHdr where VoucherNo = '"+SqlText(sVouNo)+"'";
						if(sql.ExecuteNonQuery(strSql))
						{
							strSql=" Delete from BrinenoVoucher.dbo.MiscItem where VoucherNo = '"+SqlText(sVouNo)+"'";
							if(sql.ExecuteNonQuery(strSql))
							{
								LoadData();
							}
						}
					}
				}
				else
					MessageBox.Show("Cannot Delete Confirmed Record!");
			}
			else
				MessageBox.Show("Please select a Record to Delete!");
		}

		private void btnConfirm_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				// An empty or False Cancel cell means the task is not cancelled. A cancelled task cannot be
				// confirmed.
				string cancelled= aRow.Cells["Cancel"].Value.ToString();
				if(cancelled=="" || cancelled==Boolean.FalseString)
				{
					DialogResult drsResult=MessageBox.Show("Confirm Task?","",MessageBoxButtons.YesNo);
					if(drsResult==DialogResult.Yes)
					{
						string strSql="";
						string sVouNo = aRow.Cells["VoucherNo"].Value.ToString();
						// The current time is written into the statement as yyyyMMdd text, which SQL
						// Server reads alike whatever the local culture settings.
						strSql=" Update BrinenoVoucher.dbo.MiscHdr set Confirmed ='1', ConfirmedOn='"+DateTime.Now.ToString("yyyyMMdd HH:mm:ss",System.Globalization.CultureInfo.InvariantCulture)
							+"' where VoucherNo = '"+SqlText(sVouNo)+"'";
						// After the reload the row has a ConfirmedOn value, so it can no longer be
						// deleted or cancelled but can be printed.
						if(sql.ExecuteNonQuery(strSql))
						{
							LoadData();
						}
					}
				}
				else
					MessageBox.Show("Cannot Confirm Cancelled Task!");
			}
			else
				MessageBox.Show("Please select a Record to Confirm!");
		}
		/// <summary>
		/// Cancels the active task unless it is confirmed. Once cancel is set, btnConfirm refuses
		/// the row.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				string confirmed= aRow.Cells["ConfirmedOn"].Value.ToString();
				if(confirmed=="")
				{
					DialogResult drsResult=MessageBox.Show("Cancel Task?","",MessageBoxButtons.YesNo);
					if(drsResult==DialogResult.Yes)
					{
						string strSql="";
						string sVouNo = aRow.Cells["VoucherNo"].Value.ToString();
						strSql=" Update BrinenoVoucher.dbo.MiscHdr set cancel ='1' where VoucherNo = '"+SqlText(sVouNo)+"'";
						if(sql.ExecuteNonQuery(strSql))
						{
							LoadData();
						}
					}
				}
				else
					MessageBox.Show("Cannot Cancel Confirmed Task!");
			}
			else
				MessageBox.Show("Please select a Record to Cancel!");
		}
		/// <summary>
		/// Follows the same path as a double-click, opening only header rows.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				if(aRow.Band.Index==0)
					ShowContItemEntry(aRow);
			}
		}

		/// <summary>
		/// The menu is rebuilt and then shown at y=38 relative to the button. The button is 24
		/// pixels high, so the menu opens just below it.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			SetRightClickMenuItm();
			Point pPoint=new Point(5,38);
			RightMenu.Show(btnPrint,pPoint);
		}
		private void SetRightClickMenuItm()
		{
			RightMenu.MenuItems.Clear();
			RightMenu.MenuItems.Add(Preview_menu);
			RightMenu.MenuItems.Add(Print_menu);
		}

		/// <summary>
		/// Previews the report only for confirmed vouchers. LoadMiscTb loads the voucher and SCN,
		/// then the items are loaded by voucher number, and the report is built from sql.dsUser.
		/// </summary>
		private void Preview_menu_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				string sConfirmOn = aRow.Cells["ConfirmedOn"].Value.ToString();
				string sVouNo = aRow.Cells["voucherno"].Value.ToString();
				string sSCN= aRow.Cells["scn"].Value.ToString();
				if(sConfirmOn !="")
				{
					string sFilter="VoucherNo = '"+SqlText(sVouNo)+"' ";
					if(sql.LoadMiscTb(sVouNo,sSCN))
					{
						if(sql.OpenMiscItem(sFilter))
						{
							rptObj.callReport("miscvoucher",false, this, ref sql.dsUser);
						}
						else
							MessageBox.Show(sql.GetErrorMsg);
					}
					else
						MessageBox.Show(sql.GetErrorMsg);
				}
				else  
				{
					MessageBox.Show("Task is not Complete Yet. Access Denied.",
						"Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}	
			}
		}
		/// <summary>
		/// Runs the same load and report steps as Preview. After callReport returns, it marks the
		/// header printed with the current time through refsql.
		/// </summary>
		private void Print_menu_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow=dbGrid.ActiveRow;
			if(aRow !=null)
			{
				string sConfirmOn = aRow.Cells["ConfirmedOn"].Value.ToString();
				string sVouNo = aRow.Cells["voucherno"].Value.ToString();
				string sSCN= aRow.Cells["scn"].Value.ToString();
				if(sConfirmOn !="")
				{
					string sFilter="VoucherNo = '"+SqlText(sVouNo)+"' ";
					if(sql.LoadMiscTb(sVouNo,sSCN))
					{
						if(sql.OpenMiscItem(sFilter))
						{
							rptObj.callReport("miscvoucher",false, this, ref sql.dsUser);
							// The update matches on both voucher number and SCN, using the values
							// read from the active row.
							string strUpd ="UPDATE BrinenoVoucher.dbo.MiscHdr SET Vouprinted = 1, VouprintedOn = '"+DateTime.Now.ToString("yyyyMMdd HH:mm:ss",System.Globalization.CultureInfo.InvariantCulture)
								+"' where VoucherNo = '"+SqlText(sVouNo)+"' and scn = '"+SqlText(sSCN)+"' ";
							if(!refsql.ExecuteNonQuery(strUpd))
								MessageBox.Show(refsql.GetErrorMsg);
						}		
						else
							MessageBox.Show(sql.GetErrorMsg);
					}		
					else
						MessageBox.Show(sql.GetErrorMsg);
				}
				else  
				{
					MessageBox.Show("Task is not Complete Yet. Access Denied.",
						"Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}	
			}
		}

		/// <summary>
		/// Reloads every time the form is activated, for example when returning from an entry form,
		/// so changes made there appear with the current filter applied.
		/// </summary>
		private void frmMiscVoucherList_Activated(object sender, System.EventArgs e)
		{
			LoadData();
		}
	}
}
