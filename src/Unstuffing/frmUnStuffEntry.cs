/*
 * Provides the data-entry screen for an unstuffing job: one header row (voucher, ship call,
 * account holders) and one item row per container, held in the `dsUser` tables of `UnstuffSql` and
 * written back through it. On load it fills reference datasets, binds the lookup combos and opens
 * the header and items for one voucher, chosen by `EditMode`. Header saves go through
 * `SaveRecordHeader`, item saves through `SaveRecordItem`, and the grid shows the item table.
 * Process and Complete set `lProcess`/`lComplete`, save the header, then mirror the job into an
 * extra movement record through `ExtraMoveSql` in `UpdExtraMovement`. On closing, the per-size
 * container counts from the grid summary are written to the header and passed to
 * `OnStuffItmClosed`.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Timers;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using SolvoRio.AccessRight.Access;
using SolvoRio.SyriTia.Sql;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.XML;
using SolvoRio.SyriTia.Yard;
using SolvoRio.SyriTia.Operation;
using SolvoRio.SyriTia.Operations.ExtraMovement;

namespace SolvoRio.SyriTia.Operations.Unstuffing
{
	/// <summary>
	/// Summary description for frmUnStuffEntry.
	/// </summary>
	public class frmUnStuffEntry : System.Windows.Forms.Form
	{
		/// <summary>
		/// Public delegate field of the same type as `OnStuffItmClosed`; nothing in this form reads
		/// or invokes it.
		/// </summary>
		public OnStuffItemClosed dlgOnStuffClosed;
		/// <summary>
		/// Raised at the end of the Closing handler with the voucher number and the 20/40/45
		/// container counts, whether or not the user chose to save.
		/// </summary>
		public event OnStuffItemClosed OnStuffItmClosed;
		/// <summary>
		/// Raised only through `RefreshListing`, and only when a handler is attached.
		/// </summary>
		public event StuffListOnChangeDeleg onStuffListChange;
		internal string _ITMMode="";
		internal string _Mode="";
		/// <summary>
		/// Write-only: it stores into `_Mode`, which no code in this form reads.
		/// </summary>
		public string Mode
		{
			set
			{
				_Mode=value;
			}
		}
		/// <summary>
		/// Custom summary calculator attached to the grid's SIZE column in `DbGridSummary`; its
		/// `OnSummary` event pushes the per-size counts into the hidden hdr labels.
		/// </summary>
		private SolvoRio.SyriTia.Operation.UtraSummary utralsumm = new SolvoRio.SyriTia.Operation.UtraSummary();
		/// <summary>
		/// Extra movement data access; it runs on the same connection as `sql`, because the Load
		/// handler copies that connection into it.
		/// </summary>
		public ExtraMoveSql exsql = new ExtraMoveSql();
		/// <summary>
		/// Source of the header values shown in EDIT mode (`LoadXmlData`) and of the voucher number
		/// in NEW mode; the caller fills it before the form loads.
		/// </summary>
		public UnstuffInfo unstuffxml = new UnstuffInfo();
		public RefTableSql refsql = new RefTableSql();
		public Utility util = new Utility();
		/// <summary>
		/// Owns `dsUser`, whose UNSTUFFINGHDR and UNSTUFFINGITEM tables are the rows the save
		/// methods look up, change and write back.
		/// </summary>
		public UnstuffSql sql = new UnstuffSql();
		public AccessRights right = new AccessRights();
		public AccessRights rightDone = new AccessRights();
		public AccessRights rightUnstuff = new AccessRights();

		/// <summary>
		/// `bProcessed`/`bCompleted` describe the record as loaded (set by `LoadXmlData` and
		/// Search) and guard delete and item save. `lAdd` is only read to word the log text.
		/// `lSave` is set after a save from the Measurement field and cleared by the item Save
		/// button.
		/// </summary>
		internal bool lAdd = false, lDel=false,bProcessed=false, bCompleted=false,lSave=false;

		#region Variable
		
		/// <summary>
		/// `_contStatus` holds the status of the container picked by lookup, validation or grid
		/// row; `SaveRecordItem` writes it to the item's contstatus column.
		/// </summary>
		internal string _cycleno="",_contStatus="";
		/// <summary>
		/// `_refno` is set through `RefNo` and used for the NEW-mode load filter; `_scn` is passed
		/// to `OpenVessel` on load.
		/// </summary>
		internal string _refno="",_scn="";
		internal System.Data.DataView dv = new System.Data.DataView();
		
		/// <summary>
		/// Holds the BOXOPERATOR table bound to the box operator combo.
		/// </summary>
		internal System.Data.DataSet ds = new	System.Data.DataSet("REF");
		internal System.Data.DataSet dsCont = new	System.Data.DataSet("REF");
		/// <summary>
		/// Receives the TRADER, TRADER1 and VesselIn tables that `SetComBoxVar` binds to the
		/// combos; `LoadlblUnstuffAcctCode` also searches TRADER1.
		/// </summary>
		internal System.Data.DataSet dsRef = new	System.Data.DataSet("REF");
		/// <summary>
		/// Holds SHIPMOVEIN, keyed on Code during load so that the ship call number handlers can
		/// use `Rows.Find`.
		/// </summary>
		internal System.Data.DataSet dsSCN = new	System.Data.DataSet("REF");
		/// <summary>
		/// Current containers limited to LCL status; both the container lookup and
		/// `txtCDContNo_Validated` search it.
		/// </summary>
		internal System.Data.DataSet dsContainer = new	System.Data.DataSet("REF");
		internal System.Data.DataSet dsPackage = new	System.Data.DataSet("REF");
		internal System.Data.DataSet dsBox = new	System.Data.DataSet("REF");
		internal System.Data.DataSet dsCargo = new	System.Data.DataSet("REF");
		/// <summary>
		/// Filled with header references only when the reference lookup is opened.
		/// </summary>
		internal System.Data.DataSet dsDoc = new	System.Data.DataSet("REF");

		#endregion
		private string Title = "";
		/// <summary>
		/// "NEW" or "EDIT", set by the caller before load; the New button switches it to "NEW", and
		/// container validation only runs in NEW mode.
		/// </summary>
		public string EditMode = "";
		public bool bSaved=false;
		public string _hdr20 = "";
		public string _hdr40 = "";
		public string _hdr45 = "";
		/// <summary>
		/// Write-only setter for the voucher number used to filter the NEW-mode load.
		/// </summary>
		public string RefNo
		{
			set
			{
				_refno = value;
			}
		}
		/// <summary>
		/// Session state written to the header's completed and unstuffed columns; Process and
		/// Complete set them, and New and `LoadNullData` clear them.
		/// </summary>
		public		bool lComplete=false,lProcess=false;
		/// <summary>
		/// WHERE clause used by Load and New to open the header and item tables; Search builds its
		/// own local filter instead.
		/// </summary>
		public		string Filter = "";
		// Designer Variables
		#region Design Variable
		private System.Windows.Forms.GroupBox gbxSearch;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSCRefNo;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private System.Windows.Forms.ComboBox uCmbContSize;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtCDContNo;
		private System.Windows.Forms.GroupBox gbxVslInfo;
		private System.Windows.Forms.TextBox txtSAID;
		private System.Windows.Forms.TextBox txtSAName;
		private System.Windows.Forms.TextBox txtVslName;
		private System.Windows.Forms.TextBox txtVslID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label lbTitle;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Button btnLookSCRef;
		private System.Windows.Forms.GroupBox gbxContDtls;
		private System.Windows.Forms.Button btnLookCDCont;
		private System.Windows.Forms.GroupBox gbxCargoDtls;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbExtMovAcctHdr;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbContractor;
		private System.Windows.Forms.CheckBox chkUrgent;
		private System.Windows.Forms.TextBox txtRemark;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbUSAcctHdr;
		private System.Windows.Forms.TextBox txtUSHRefNo;
		private System.Windows.Forms.TextBox txtVouNo;
		private System.Windows.Forms.Button btnLookSCN;
		private System.Windows.Forms.TextBox txtSCNNo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox gbxUnStuffHdr;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbBO;
		private System.Windows.Forms.Button btnLookCargoType;
		private System.Windows.Forms.TextBox txtCargoType;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbForwarder;
		private System.Windows.Forms.TextBox txtCargoMark;
		private System.Windows.Forms.TextBox txtIDENo;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbImporter;
		private System.Windows.Forms.Label txtCargoDesc;
		private System.Windows.Forms.Label hdr45;
		private System.Windows.Forms.Label hdr40;
		private System.Windows.Forms.Label hdr20;
		private System.Windows.Forms.Button btnComplete;
		private System.Windows.Forms.Button btnProccess;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Button btnItemSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Label lblProcessOn;
		private System.Windows.Forms.Label lblCompleteOn;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbSA;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbVessel;
		private System.Windows.Forms.Label lbCycle;
		private System.Windows.Forms.Label lSubmit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtMeasurement;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtTon;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor txtNoOfLotPkgs;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label lProcessOn;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox lblUnstuffAcct;
		private System.Windows.Forms.TextBox lblExMoveAcct;
		private System.Windows.Forms.Label txtETA;
		private System.Windows.Forms.Label txtETD;
		private System.ComponentModel.Container components = null;

		#endregion

		public frmUnStuffEntry()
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
				if (components != null) 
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
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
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
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            this.gbxSearch = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSCRefNo = new System.Windows.Forms.TextBox();
            this.btnLookSCRef = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.gbxContDtls = new System.Windows.Forms.GroupBox();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.uCmbContSize = new System.Windows.Forms.ComboBox();
            this.uCmbBO = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnLookCDCont = new System.Windows.Forms.Button();
            this.txtCDContNo = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblCompleteOn = new System.Windows.Forms.Label();
            this.gbxVslInfo = new System.Windows.Forms.GroupBox();
            this.txtETD = new System.Windows.Forms.Label();
            this.txtETA = new System.Windows.Forms.Label();
            this.lProcessOn = new System.Windows.Forms.Label();
            this.lSubmit = new System.Windows.Forms.Label();
            this.lbCycle = new System.Windows.Forms.Label();
            this.uCmbVessel = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uCmbSA = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.hdr45 = new System.Windows.Forms.Label();
            this.hdr40 = new System.Windows.Forms.Label();
            this.hdr20 = new System.Windows.Forms.Label();
            this.txtSAID = new System.Windows.Forms.TextBox();
            this.txtSAName = new System.Windows.Forms.TextBox();
            this.txtVslName = new System.Windows.Forms.TextBox();
            this.txtVslID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.btnProccess = new System.Windows.Forms.Button();
            this.lblProcessOn = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btnComplete = new System.Windows.Forms.Button();
            this.gbxCargoDtls = new System.Windows.Forms.GroupBox();
            this.txtNoOfLotPkgs = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtMeasurement = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.txtTon = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.btnItemSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.txtIDENo = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtCargoDesc = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtCargoMark = new System.Windows.Forms.TextBox();
            this.uCmbForwarder = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.btnLookCargoType = new System.Windows.Forms.Button();
            this.txtCargoType = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.uCmbExtMovAcctHdr = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uCmbImporter = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uCmbContractor = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.chkUrgent = new System.Windows.Forms.CheckBox();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.uCmbUSAcctHdr = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.txtUSHRefNo = new System.Windows.Forms.TextBox();
            this.txtVouNo = new System.Windows.Forms.TextBox();
            this.btnLookSCN = new System.Windows.Forms.Button();
            this.txtSCNNo = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gbxUnStuffHdr = new System.Windows.Forms.GroupBox();
            this.lblExMoveAcct = new System.Windows.Forms.TextBox();
            this.lblUnstuffAcct = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbxSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
            this.gbxContDtls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbBO)).BeginInit();
            this.gbxVslInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbVessel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).BeginInit();
            this.gbxCargoDtls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtNoOfLotPkgs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbForwarder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbExtMovAcctHdr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbImporter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbContractor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbUSAcctHdr)).BeginInit();
            this.gbxUnStuffHdr.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSearch
            // 
            this.gbxSearch.BackColor = System.Drawing.Color.LightYellow;
            this.gbxSearch.Controls.Add(this.btnSearch);
            this.gbxSearch.Controls.Add(this.txtSCRefNo);
            this.gbxSearch.Controls.Add(this.btnLookSCRef);
            this.gbxSearch.Controls.Add(this.label6);
            this.gbxSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbxSearch.Location = new System.Drawing.Point(7, 32);
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.Size = new System.Drawing.Size(257, 80);
            this.gbxSearch.TabIndex = 129;
            this.gbxSearch.TabStop = false;
            this.gbxSearch.Text = "Searching Criteria";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.ForeColor = System.Drawing.Color.Maroon;
            this.btnSearch.Location = new System.Drawing.Point(186, 48);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 20);
            this.btnSearch.TabIndex = 132;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearch_KeyDown);
            // 
            // txtSCRefNo
            // 
            this.txtSCRefNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSCRefNo.ForeColor = System.Drawing.Color.Navy;
            this.txtSCRefNo.Location = new System.Drawing.Point(94, 22);
            this.txtSCRefNo.Name = "txtSCRefNo";
            this.txtSCRefNo.Size = new System.Drawing.Size(122, 20);
            this.txtSCRefNo.TabIndex = 130;
            this.txtSCRefNo.Text = "";
            this.txtSCRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSCRefNo_KeyDown);
            // 
            // btnLookSCRef
            // 
            this.btnLookSCRef.BackColor = System.Drawing.Color.SteelBlue;
            this.btnLookSCRef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookSCRef.ForeColor = System.Drawing.Color.LightBlue;
            this.btnLookSCRef.Location = new System.Drawing.Point(220, 22);
            this.btnLookSCRef.Name = "btnLookSCRef";
            this.btnLookSCRef.Size = new System.Drawing.Size(28, 20);
            this.btnLookSCRef.TabIndex = 131;
            this.btnLookSCRef.Click += new System.EventHandler(this.btnLookSCRef_Click);
            this.btnLookSCRef.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLookSCRef_KeyDown);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label6.Location = new System.Drawing.Point(13, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 16);
            this.label6.TabIndex = 202;
            this.label6.Text = "Reference No";
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Maroon;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(112, 32);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(48, 20);
            this.btnExit.TabIndex = 135;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnExit_KeyDown);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Maroon;
            this.btnSave.Location = new System.Drawing.Point(64, 32);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(48, 20);
            this.btnSave.TabIndex = 134;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSave_KeyDown);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.White;
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.ForeColor = System.Drawing.Color.Maroon;
            this.btnNew.Location = new System.Drawing.Point(8, 32);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(52, 20);
            this.btnNew.TabIndex = 133;
            this.btnNew.Text = "New";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            this.btnNew.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnNew_KeyDown);
            // 
            // dbGrid
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.ForeColor = System.Drawing.Color.Navy;
            this.dbGrid.DisplayLayout.Appearance = appearance1;
            this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            appearance2.BackColor = System.Drawing.Color.Navy;
            appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance2.ForeColor = System.Drawing.Color.White;
            this.dbGrid.DisplayLayout.CaptionAppearance = appearance2;
            this.dbGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.dbGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.dbGrid.DisplayLayout.Override.ExpansionIndicator = Infragistics.Win.UltraWinGrid.ShowExpansionIndicator.CheckOnExpand;
            appearance3.BackColor = System.Drawing.Color.CadetBlue;
            appearance3.ForeColor = System.Drawing.Color.White;
            this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            appearance4.BackColor = System.Drawing.Color.LightGreen;
            this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.White;
            this.dbGrid.DisplayLayout.Override.RowAppearance = appearance5;
            this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            appearance6.BackColor = System.Drawing.Color.Ivory;
            this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance6;
            this.dbGrid.Location = new System.Drawing.Point(440, 360);
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.Size = new System.Drawing.Size(392, 272);
            this.dbGrid.TabIndex = 199;
            this.dbGrid.Text = "Container Listing";
            this.dbGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.dbGrid_AfterSelectChange);
            this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
            // 
            // gbxContDtls
            // 
            this.gbxContDtls.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.gbxContDtls.Controls.Add(this.txtLocation);
            this.gbxContDtls.Controls.Add(this.label28);
            this.gbxContDtls.Controls.Add(this.uCmbContSize);
            this.gbxContDtls.Controls.Add(this.uCmbBO);
            this.gbxContDtls.Controls.Add(this.btnLookCDCont);
            this.gbxContDtls.Controls.Add(this.txtCDContNo);
            this.gbxContDtls.Controls.Add(this.label26);
            this.gbxContDtls.Controls.Add(this.label15);
            this.gbxContDtls.Controls.Add(this.label5);
            this.gbxContDtls.ForeColor = System.Drawing.Color.Navy;
            this.gbxContDtls.Location = new System.Drawing.Point(8, 360);
            this.gbxContDtls.Name = "gbxContDtls";
            this.gbxContDtls.Size = new System.Drawing.Size(424, 96);
            this.gbxContDtls.TabIndex = 110;
            this.gbxContDtls.TabStop = false;
            this.gbxContDtls.Text = "Container Details";
            // 
            // txtLocation
            // 
            this.txtLocation.Enabled = false;
            this.txtLocation.ForeColor = System.Drawing.Color.Maroon;
            this.txtLocation.Location = new System.Drawing.Point(266, 40);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Size = new System.Drawing.Size(86, 20);
            this.txtLocation.TabIndex = 241;
            this.txtLocation.Text = "";
            this.txtLocation.Visible = false;
            // 
            // label28
            // 
            this.label28.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label28.Location = new System.Drawing.Point(214, 44);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(50, 16);
            this.label28.TabIndex = 242;
            this.label28.Text = "Location";
            this.label28.Visible = false;
            // 
            // uCmbContSize
            // 
            this.uCmbContSize.Enabled = false;
            this.uCmbContSize.ForeColor = System.Drawing.Color.Maroon;
            this.uCmbContSize.Items.AddRange(new object[] {
            "20",
            "40",
            "45"});
            this.uCmbContSize.Location = new System.Drawing.Point(132, 42);
            this.uCmbContSize.Name = "uCmbContSize";
            this.uCmbContSize.Size = new System.Drawing.Size(54, 21);
            this.uCmbContSize.TabIndex = 113;
            this.uCmbContSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbContSize_KeyDown);
            // 
            // uCmbBO
            // 
            appearance7.ForeColor = System.Drawing.Color.Black;
            this.uCmbBO.Appearance = appearance7;
            this.uCmbBO.AutoSize = false;
            appearance8.ForeColor = System.Drawing.Color.Navy;
            this.uCmbBO.DisplayLayout.Appearance = appearance8;
            this.uCmbBO.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbBO.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbBO.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbBO.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbBO.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbBO.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance9.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance9.ForeColor = System.Drawing.Color.White;
            this.uCmbBO.DisplayLayout.Override.HeaderAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.Azure;
            this.uCmbBO.DisplayLayout.Override.RowAlternateAppearance = appearance10;
            appearance11.BackColor = System.Drawing.Color.Ivory;
            this.uCmbBO.DisplayLayout.Override.RowAppearance = appearance11;
            this.uCmbBO.DisplayLayout.UseFixedHeaders = true;
            this.uCmbBO.DisplayMember = "";
            this.uCmbBO.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbBO.Enabled = false;
            this.uCmbBO.Location = new System.Drawing.Point(132, 66);
            this.uCmbBO.Name = "uCmbBO";
            this.uCmbBO.Size = new System.Drawing.Size(220, 21);
            this.uCmbBO.TabIndex = 114;
            this.uCmbBO.ValueMember = "";
            this.uCmbBO.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbBO_KeyDown);
            this.uCmbBO.Validated += new System.EventHandler(this.uCmbBO_Validated);
            this.uCmbBO.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbBO_InitializeLayout);
            // 
            // btnLookCDCont
            // 
            this.btnLookCDCont.BackColor = System.Drawing.Color.SteelBlue;
            this.btnLookCDCont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookCDCont.ForeColor = System.Drawing.Color.LightBlue;
            this.btnLookCDCont.Location = new System.Drawing.Point(234, 18);
            this.btnLookCDCont.Name = "btnLookCDCont";
            this.btnLookCDCont.Size = new System.Drawing.Size(28, 20);
            this.btnLookCDCont.TabIndex = 112;
            this.btnLookCDCont.Click += new System.EventHandler(this.btnLookCDCont_Click);
            this.btnLookCDCont.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLookCDCont_KeyDown);
            // 
            // txtCDContNo
            // 
            this.txtCDContNo.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtCDContNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCDContNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCDContNo.Location = new System.Drawing.Point(132, 18);
            this.txtCDContNo.Name = "txtCDContNo";
            this.txtCDContNo.TabIndex = 111;
            this.txtCDContNo.Text = "";
            this.txtCDContNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCDContNo_KeyDown);
            this.txtCDContNo.Validated += new System.EventHandler(this.txtCDContNo_Validated);
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label26.Location = new System.Drawing.Point(50, 66);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(79, 20);
            this.label26.TabIndex = 228;
            this.label26.Text = "Box Operator";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(50, 42);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 20);
            this.label15.TabIndex = 227;
            this.label15.Text = "Container Size";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label5.Location = new System.Drawing.Point(50, 18);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 20);
            this.label5.TabIndex = 226;
            this.label5.Text = "Container No.";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCompleteOn
            // 
            this.lblCompleteOn.BackColor = System.Drawing.Color.Beige;
            this.lblCompleteOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompleteOn.ForeColor = System.Drawing.Color.Maroon;
            this.lblCompleteOn.Location = new System.Drawing.Point(120, 40);
            this.lblCompleteOn.Name = "lblCompleteOn";
            this.lblCompleteOn.Size = new System.Drawing.Size(192, 24);
            this.lblCompleteOn.TabIndex = 206;
            this.lblCompleteOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxVslInfo
            // 
            this.gbxVslInfo.BackColor = System.Drawing.Color.Honeydew;
            this.gbxVslInfo.Controls.Add(this.txtETD);
            this.gbxVslInfo.Controls.Add(this.txtETA);
            this.gbxVslInfo.Controls.Add(this.lProcessOn);
            this.gbxVslInfo.Controls.Add(this.lSubmit);
            this.gbxVslInfo.Controls.Add(this.lbCycle);
            this.gbxVslInfo.Controls.Add(this.uCmbVessel);
            this.gbxVslInfo.Controls.Add(this.uCmbSA);
            this.gbxVslInfo.Controls.Add(this.hdr45);
            this.gbxVslInfo.Controls.Add(this.hdr40);
            this.gbxVslInfo.Controls.Add(this.hdr20);
            this.gbxVslInfo.Controls.Add(this.txtSAID);
            this.gbxVslInfo.Controls.Add(this.txtSAName);
            this.gbxVslInfo.Controls.Add(this.txtVslName);
            this.gbxVslInfo.Controls.Add(this.txtVslID);
            this.gbxVslInfo.Controls.Add(this.label1);
            this.gbxVslInfo.Controls.Add(this.label16);
            this.gbxVslInfo.Controls.Add(this.label18);
            this.gbxVslInfo.Controls.Add(this.label19);
            this.gbxVslInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbxVslInfo.ForeColor = System.Drawing.Color.Navy;
            this.gbxVslInfo.Location = new System.Drawing.Point(440, 120);
            this.gbxVslInfo.Name = "gbxVslInfo";
            this.gbxVslInfo.Size = new System.Drawing.Size(392, 232);
            this.gbxVslInfo.TabIndex = 150;
            this.gbxVslInfo.TabStop = false;
            this.gbxVslInfo.Text = "Vessel Information";
            // 
            // txtETD
            // 
            this.txtETD.BackColor = System.Drawing.Color.Ivory;
            this.txtETD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtETD.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtETD.Location = new System.Drawing.Point(112, 96);
            this.txtETD.Name = "txtETD";
            this.txtETD.Size = new System.Drawing.Size(220, 18);
            this.txtETD.TabIndex = 167;
            // 
            // txtETA
            // 
            this.txtETA.BackColor = System.Drawing.Color.Ivory;
            this.txtETA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtETA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtETA.Location = new System.Drawing.Point(112, 72);
            this.txtETA.Name = "txtETA";
            this.txtETA.Size = new System.Drawing.Size(220, 18);
            this.txtETA.TabIndex = 166;
            // 
            // lProcessOn
            // 
            this.lProcessOn.Location = new System.Drawing.Point(220, 168);
            this.lProcessOn.Name = "lProcessOn";
            this.lProcessOn.Size = new System.Drawing.Size(62, 18);
            this.lProcessOn.TabIndex = 165;
            this.lProcessOn.Visible = false;
            // 
            // lSubmit
            // 
            this.lSubmit.Location = new System.Drawing.Point(100, 166);
            this.lSubmit.Name = "lSubmit";
            this.lSubmit.Size = new System.Drawing.Size(44, 22);
            this.lSubmit.TabIndex = 164;
            this.lSubmit.Visible = false;
            // 
            // lbCycle
            // 
            this.lbCycle.Location = new System.Drawing.Point(30, 170);
            this.lbCycle.Name = "lbCycle";
            this.lbCycle.Size = new System.Drawing.Size(50, 18);
            this.lbCycle.TabIndex = 163;
            this.lbCycle.Visible = false;
            // 
            // uCmbVessel
            // 
            appearance12.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            appearance12.ForeColor = System.Drawing.Color.Black;
            this.uCmbVessel.Appearance = appearance12;
            appearance13.ForeColor = System.Drawing.Color.Navy;
            this.uCmbVessel.DisplayLayout.Appearance = appearance13;
            this.uCmbVessel.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbVessel.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbVessel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbVessel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbVessel.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance14.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance14.ForeColor = System.Drawing.Color.White;
            this.uCmbVessel.DisplayLayout.Override.HeaderAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.Azure;
            this.uCmbVessel.DisplayLayout.Override.RowAlternateAppearance = appearance15;
            appearance16.BackColor = System.Drawing.Color.Ivory;
            this.uCmbVessel.DisplayLayout.Override.RowAppearance = appearance16;
            this.uCmbVessel.DisplayLayout.UseFixedHeaders = true;
            this.uCmbVessel.DisplayMember = "";
            this.uCmbVessel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbVessel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uCmbVessel.Location = new System.Drawing.Point(110, 44);
            this.uCmbVessel.Name = "uCmbVessel";
            this.uCmbVessel.ReadOnly = true;
            this.uCmbVessel.Size = new System.Drawing.Size(248, 21);
            this.uCmbVessel.TabIndex = 162;
            this.uCmbVessel.ValueMember = "";
            this.uCmbVessel.Validated += new System.EventHandler(this.uCmbVessel_Validated);
            this.uCmbVessel.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbVessel_InitializeLayout);
            // 
            // uCmbSA
            // 
            appearance17.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
            appearance17.ForeColor = System.Drawing.Color.Black;
            this.uCmbSA.Appearance = appearance17;
            appearance18.ForeColor = System.Drawing.Color.Navy;
            this.uCmbSA.DisplayLayout.Appearance = appearance18;
            this.uCmbSA.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbSA.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbSA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbSA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbSA.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance19.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance19.ForeColor = System.Drawing.Color.White;
            this.uCmbSA.DisplayLayout.Override.HeaderAppearance = appearance19;
            appearance20.BackColor = System.Drawing.Color.Azure;
            this.uCmbSA.DisplayLayout.Override.RowAlternateAppearance = appearance20;
            appearance21.BackColor = System.Drawing.Color.Ivory;
            this.uCmbSA.DisplayLayout.Override.RowAppearance = appearance21;
            this.uCmbSA.DisplayLayout.UseFixedHeaders = true;
            this.uCmbSA.DisplayMember = "";
            this.uCmbSA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uCmbSA.Location = new System.Drawing.Point(108, 118);
            this.uCmbSA.Name = "uCmbSA";
            this.uCmbSA.ReadOnly = true;
            this.uCmbSA.Size = new System.Drawing.Size(250, 21);
            this.uCmbSA.TabIndex = 161;
            this.uCmbSA.ValueMember = "";
            this.uCmbSA.Validated += new System.EventHandler(this.uCmbSA_Validated);
            this.uCmbSA.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbSA_InitializeLayout);
            // 
            // hdr45
            // 
            this.hdr45.Location = new System.Drawing.Point(96, 204);
            this.hdr45.Name = "hdr45";
            this.hdr45.Size = new System.Drawing.Size(34, 20);
            this.hdr45.TabIndex = 136;
            this.hdr45.Visible = false;
            // 
            // hdr40
            // 
            this.hdr40.Location = new System.Drawing.Point(48, 208);
            this.hdr40.Name = "hdr40";
            this.hdr40.Size = new System.Drawing.Size(28, 16);
            this.hdr40.TabIndex = 135;
            this.hdr40.Visible = false;
            // 
            // hdr20
            // 
            this.hdr20.Location = new System.Drawing.Point(8, 208);
            this.hdr20.Name = "hdr20";
            this.hdr20.Size = new System.Drawing.Size(28, 16);
            this.hdr20.TabIndex = 134;
            this.hdr20.Visible = false;
            // 
            // txtSAID
            // 
            this.txtSAID.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtSAID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSAID.ForeColor = System.Drawing.Color.Navy;
            this.txtSAID.Location = new System.Drawing.Point(374, 186);
            this.txtSAID.Name = "txtSAID";
            this.txtSAID.ReadOnly = true;
            this.txtSAID.Size = new System.Drawing.Size(10, 20);
            this.txtSAID.TabIndex = 155;
            this.txtSAID.Text = "";
            this.txtSAID.Visible = false;
            // 
            // txtSAName
            // 
            this.txtSAName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtSAName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSAName.ForeColor = System.Drawing.Color.Navy;
            this.txtSAName.Location = new System.Drawing.Point(374, 208);
            this.txtSAName.Name = "txtSAName";
            this.txtSAName.ReadOnly = true;
            this.txtSAName.Size = new System.Drawing.Size(10, 20);
            this.txtSAName.TabIndex = 156;
            this.txtSAName.Text = "";
            this.txtSAName.Visible = false;
            // 
            // txtVslName
            // 
            this.txtVslName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtVslName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVslName.ForeColor = System.Drawing.Color.Navy;
            this.txtVslName.Location = new System.Drawing.Point(362, 210);
            this.txtVslName.Name = "txtVslName";
            this.txtVslName.ReadOnly = true;
            this.txtVslName.Size = new System.Drawing.Size(10, 20);
            this.txtVslName.TabIndex = 152;
            this.txtVslName.Text = "";
            this.txtVslName.Visible = false;
            // 
            // txtVslID
            // 
            this.txtVslID.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtVslID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVslID.ForeColor = System.Drawing.Color.Navy;
            this.txtVslID.Location = new System.Drawing.Point(362, 188);
            this.txtVslID.Name = "txtVslID";
            this.txtVslID.ReadOnly = true;
            this.txtVslID.Size = new System.Drawing.Size(10, 20);
            this.txtVslID.TabIndex = 151;
            this.txtVslID.Text = "";
            this.txtVslID.Visible = false;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(16, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 20);
            this.label1.TabIndex = 158;
            this.label1.Text = "ETA";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label16
            // 
            this.label16.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label16.Location = new System.Drawing.Point(16, 118);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(88, 20);
            this.label16.TabIndex = 160;
            this.label16.Text = "Shipping Agent";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label18
            // 
            this.label18.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label18.Location = new System.Drawing.Point(16, 44);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(88, 20);
            this.label18.TabIndex = 157;
            this.label18.Text = "Vessel";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label19
            // 
            this.label19.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label19.Location = new System.Drawing.Point(16, 94);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(88, 20);
            this.label19.TabIndex = 159;
            this.label19.Text = "ETD";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnProccess
            // 
            this.btnProccess.BackColor = System.Drawing.Color.White;
            this.btnProccess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnProccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnProccess.ForeColor = System.Drawing.Color.Maroon;
            this.btnProccess.Location = new System.Drawing.Point(312, 8);
            this.btnProccess.Name = "btnProccess";
            this.btnProccess.Size = new System.Drawing.Size(72, 24);
            this.btnProccess.TabIndex = 207;
            this.btnProccess.Text = "Proccess";
            this.btnProccess.Click += new System.EventHandler(this.btnProccess_Click);
            // 
            // lblProcessOn
            // 
            this.lblProcessOn.BackColor = System.Drawing.Color.Beige;
            this.lblProcessOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProcessOn.ForeColor = System.Drawing.Color.Maroon;
            this.lblProcessOn.Location = new System.Drawing.Point(120, 8);
            this.lblProcessOn.Name = "lblProcessOn";
            this.lblProcessOn.Size = new System.Drawing.Size(192, 24);
            this.lblProcessOn.TabIndex = 205;
            this.lblProcessOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTitle
            // 
            this.lbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
            this.lbTitle.BackColor = System.Drawing.Color.CadetBlue;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(927, 26);
            this.lbTitle.TabIndex = 83;
            this.lbTitle.Text = "UnStuffing Entries Screen";
            // 
            // btnComplete
            // 
            this.btnComplete.BackColor = System.Drawing.Color.White;
            this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnComplete.ForeColor = System.Drawing.Color.Maroon;
            this.btnComplete.Location = new System.Drawing.Point(312, 40);
            this.btnComplete.Name = "btnComplete";
            this.btnComplete.Size = new System.Drawing.Size(72, 24);
            this.btnComplete.TabIndex = 208;
            this.btnComplete.Text = "Complete";
            this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
            // 
            // gbxCargoDtls
            // 
            this.gbxCargoDtls.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.gbxCargoDtls.Controls.Add(this.txtNoOfLotPkgs);
            this.gbxCargoDtls.Controls.Add(this.txtMeasurement);
            this.gbxCargoDtls.Controls.Add(this.txtTon);
            this.gbxCargoDtls.Controls.Add(this.btnItemSave);
            this.gbxCargoDtls.Controls.Add(this.btnDelete);
            this.gbxCargoDtls.Controls.Add(this.txtIDENo);
            this.gbxCargoDtls.Controls.Add(this.label23);
            this.gbxCargoDtls.Controls.Add(this.label22);
            this.gbxCargoDtls.Controls.Add(this.label21);
            this.gbxCargoDtls.Controls.Add(this.label4);
            this.gbxCargoDtls.Controls.Add(this.txtCargoDesc);
            this.gbxCargoDtls.Controls.Add(this.label17);
            this.gbxCargoDtls.Controls.Add(this.txtCargoMark);
            this.gbxCargoDtls.Controls.Add(this.uCmbForwarder);
            this.gbxCargoDtls.Controls.Add(this.btnLookCargoType);
            this.gbxCargoDtls.Controls.Add(this.txtCargoType);
            this.gbxCargoDtls.Controls.Add(this.label13);
            this.gbxCargoDtls.Controls.Add(this.label14);
            this.gbxCargoDtls.ForeColor = System.Drawing.Color.Navy;
            this.gbxCargoDtls.Location = new System.Drawing.Point(8, 456);
            this.gbxCargoDtls.Name = "gbxCargoDtls";
            this.gbxCargoDtls.Size = new System.Drawing.Size(424, 176);
            this.gbxCargoDtls.TabIndex = 115;
            this.gbxCargoDtls.TabStop = false;
            this.gbxCargoDtls.Text = "Cargo Details";
            // 
            // txtNoOfLotPkgs
            // 
            appearance22.ForeColor = System.Drawing.Color.Black;
            this.txtNoOfLotPkgs.Appearance = appearance22;
            appearance23.ForeColor = System.Drawing.Color.Maroon;
            this.txtNoOfLotPkgs.ButtonAppearance = appearance23;
            this.txtNoOfLotPkgs.Location = new System.Drawing.Point(128, 144);
            this.txtNoOfLotPkgs.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.txtNoOfLotPkgs.MaskInput = "nnn,nnn.nnnn";
            this.txtNoOfLotPkgs.Name = "txtNoOfLotPkgs";
            this.txtNoOfLotPkgs.Nullable = true;
            this.txtNoOfLotPkgs.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtNoOfLotPkgs.Size = new System.Drawing.Size(72, 21);
            this.txtNoOfLotPkgs.TabIndex = 121;
            this.txtNoOfLotPkgs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoOfLotPkgs_KeyDown);
            // 
            // txtMeasurement
            // 
            appearance24.ForeColor = System.Drawing.Color.Black;
            this.txtMeasurement.Appearance = appearance24;
            appearance25.ForeColor = System.Drawing.Color.Maroon;
            this.txtMeasurement.ButtonAppearance = appearance25;
            this.txtMeasurement.Location = new System.Drawing.Point(278, 146);
            this.txtMeasurement.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.txtMeasurement.MaskInput = "nnn,nnn.nnnn";
            this.txtMeasurement.Name = "txtMeasurement";
            this.txtMeasurement.Nullable = true;
            this.txtMeasurement.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtMeasurement.Size = new System.Drawing.Size(72, 21);
            this.txtMeasurement.TabIndex = 123;
            this.txtMeasurement.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMeasurement_KeyDown);
            this.txtMeasurement.Leave += new System.EventHandler(this.txtMeasurement_Leave);
            // 
            // txtTon
            // 
            appearance26.ForeColor = System.Drawing.Color.Black;
            this.txtTon.Appearance = appearance26;
            appearance27.ForeColor = System.Drawing.Color.Maroon;
            this.txtTon.ButtonAppearance = appearance27;
            this.txtTon.Location = new System.Drawing.Point(278, 120);
            this.txtTon.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            this.txtTon.MaskInput = "nnn,nnn.nnnn";
            this.txtTon.Name = "txtTon";
            this.txtTon.Nullable = true;
            this.txtTon.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.txtTon.Size = new System.Drawing.Size(72, 21);
            this.txtTon.TabIndex = 122;
            this.txtTon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTon_KeyDown);
            // 
            // btnItemSave
            // 
            this.btnItemSave.BackColor = System.Drawing.Color.White;
            this.btnItemSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnItemSave.ForeColor = System.Drawing.Color.Maroon;
            this.btnItemSave.Location = new System.Drawing.Point(358, 120);
            this.btnItemSave.Name = "btnItemSave";
            this.btnItemSave.Size = new System.Drawing.Size(50, 23);
            this.btnItemSave.TabIndex = 124;
            this.btnItemSave.Text = "Save";
            this.btnItemSave.Click += new System.EventHandler(this.btnItmSave_Click);
            this.btnItemSave.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnItemSave_KeyDown);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ForeColor = System.Drawing.Color.Maroon;
            this.btnDelete.Location = new System.Drawing.Point(358, 148);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(50, 23);
            this.btnDelete.TabIndex = 125;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnDelete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDelete_KeyDown);
            // 
            // txtIDENo
            // 
            this.txtIDENo.AcceptsReturn = true;
            this.txtIDENo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtIDENo.Location = new System.Drawing.Point(128, 120);
            this.txtIDENo.Name = "txtIDENo";
            this.txtIDENo.Size = new System.Drawing.Size(72, 20);
            this.txtIDENo.TabIndex = 120;
            this.txtIDENo.Text = "";
            this.txtIDENo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIDENo_KeyDown);
            // 
            // label23
            // 
            this.label23.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label23.Location = new System.Drawing.Point(226, 120);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(50, 20);
            this.label23.TabIndex = 235;
            this.label23.Text = "Tonnage";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label22
            // 
            this.label22.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label22.Location = new System.Drawing.Point(40, 144);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(84, 20);
            this.label22.TabIndex = 234;
            this.label22.Text = "No of Lot Pkgs";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label21
            // 
            this.label21.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label21.Location = new System.Drawing.Point(46, 120);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 20);
            this.label21.TabIndex = 233;
            this.label21.Text = "E.I.D No.";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label4.Location = new System.Drawing.Point(208, 144);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 20);
            this.label4.TabIndex = 236;
            this.label4.Text = "Measurement";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCargoDesc
            // 
            this.txtCargoDesc.Location = new System.Drawing.Point(206, 96);
            this.txtCargoDesc.Name = "txtCargoDesc";
            this.txtCargoDesc.Size = new System.Drawing.Size(212, 20);
            this.txtCargoDesc.TabIndex = 232;
            // 
            // label17
            // 
            this.label17.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label17.Location = new System.Drawing.Point(48, 96);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(76, 20);
            this.label17.TabIndex = 231;
            this.label17.Text = "Cargo Type";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCargoMark
            // 
            this.txtCargoMark.AcceptsReturn = true;
            this.txtCargoMark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCargoMark.Location = new System.Drawing.Point(128, 40);
            this.txtCargoMark.Multiline = true;
            this.txtCargoMark.Name = "txtCargoMark";
            this.txtCargoMark.Size = new System.Drawing.Size(290, 53);
            this.txtCargoMark.TabIndex = 117;
            this.txtCargoMark.Text = "";
            this.txtCargoMark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCargoMark_KeyDown);
            // 
            // uCmbForwarder
            // 
            appearance28.ForeColor = System.Drawing.Color.Black;
            this.uCmbForwarder.Appearance = appearance28;
            this.uCmbForwarder.AutoSize = false;
            appearance29.ForeColor = System.Drawing.Color.Navy;
            this.uCmbForwarder.DisplayLayout.Appearance = appearance29;
            this.uCmbForwarder.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbForwarder.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbForwarder.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbForwarder.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbForwarder.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbForwarder.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance30.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance30.ForeColor = System.Drawing.Color.White;
            this.uCmbForwarder.DisplayLayout.Override.HeaderAppearance = appearance30;
            appearance31.BackColor = System.Drawing.Color.Azure;
            this.uCmbForwarder.DisplayLayout.Override.RowAlternateAppearance = appearance31;
            appearance32.BackColor = System.Drawing.Color.Ivory;
            this.uCmbForwarder.DisplayLayout.Override.RowAppearance = appearance32;
            this.uCmbForwarder.DisplayLayout.UseFixedHeaders = true;
            this.uCmbForwarder.DisplayMember = "";
            this.uCmbForwarder.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbForwarder.Location = new System.Drawing.Point(128, 16);
            this.uCmbForwarder.Name = "uCmbForwarder";
            this.uCmbForwarder.Size = new System.Drawing.Size(186, 21);
            this.uCmbForwarder.TabIndex = 116;
            this.uCmbForwarder.ValueMember = "";
            this.uCmbForwarder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbForwarder_KeyDown);
            // 
            // btnLookCargoType
            // 
            this.btnLookCargoType.BackColor = System.Drawing.Color.SteelBlue;
            this.btnLookCargoType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookCargoType.ForeColor = System.Drawing.Color.LightBlue;
            this.btnLookCargoType.Location = new System.Drawing.Point(172, 96);
            this.btnLookCargoType.Name = "btnLookCargoType";
            this.btnLookCargoType.Size = new System.Drawing.Size(28, 20);
            this.btnLookCargoType.TabIndex = 119;
            this.btnLookCargoType.Click += new System.EventHandler(this.btnLookCargoType_Click);
            this.btnLookCargoType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLookCargoType_KeyDown);
            // 
            // txtCargoType
            // 
            this.txtCargoType.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtCargoType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCargoType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCargoType.Location = new System.Drawing.Point(128, 96);
            this.txtCargoType.MaxLength = 50;
            this.txtCargoType.Name = "txtCargoType";
            this.txtCargoType.Size = new System.Drawing.Size(38, 20);
            this.txtCargoType.TabIndex = 118;
            this.txtCargoType.Text = "";
            this.txtCargoType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCargoType_KeyDown);
            this.txtCargoType.Validated += new System.EventHandler(this.txtCargoType_Validated);
            this.txtCargoType.TextChanged += new System.EventHandler(this.txtCargoType_TextChanged);
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label13.Location = new System.Drawing.Point(46, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 20);
            this.label13.TabIndex = 230;
            this.label13.Text = "Cargo Marking";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label14
            // 
            this.label14.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label14.Location = new System.Drawing.Point(46, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 20);
            this.label14.TabIndex = 229;
            this.label14.Text = "Forwarder";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // uCmbExtMovAcctHdr
            // 
            appearance33.BackColor = System.Drawing.Color.LavenderBlush;
            appearance33.ForeColor = System.Drawing.Color.Black;
            this.uCmbExtMovAcctHdr.Appearance = appearance33;
            appearance34.BackColor = System.Drawing.Color.LavenderBlush;
            appearance34.ForeColor = System.Drawing.Color.Navy;
            this.uCmbExtMovAcctHdr.DisplayLayout.Appearance = appearance34;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance35.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance35.ForeColor = System.Drawing.Color.White;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.HeaderAppearance = appearance35;
            appearance36.BackColor = System.Drawing.Color.Azure;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.RowAlternateAppearance = appearance36;
            appearance37.BackColor = System.Drawing.Color.Ivory;
            this.uCmbExtMovAcctHdr.DisplayLayout.Override.RowAppearance = appearance37;
            this.uCmbExtMovAcctHdr.DisplayLayout.UseFixedHeaders = true;
            this.uCmbExtMovAcctHdr.DisplayMember = "";
            this.uCmbExtMovAcctHdr.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbExtMovAcctHdr.Location = new System.Drawing.Point(128, 158);
            this.uCmbExtMovAcctHdr.Name = "uCmbExtMovAcctHdr";
            this.uCmbExtMovAcctHdr.Size = new System.Drawing.Size(192, 21);
            this.uCmbExtMovAcctHdr.TabIndex = 108;
            this.uCmbExtMovAcctHdr.ValueMember = "";
            this.uCmbExtMovAcctHdr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbExtMovAcctHdr_KeyDown);
            this.uCmbExtMovAcctHdr.Validated += new System.EventHandler(this.uCmbExtMovAcctHdr_Validated);
            this.uCmbExtMovAcctHdr.TextChanged += new System.EventHandler(this.uCmbExtMovAcctHdr_TextChanged);
            this.uCmbExtMovAcctHdr.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbExtMovAcctHdr_InitializeLayout);
            // 
            // uCmbImporter
            // 
            appearance38.ForeColor = System.Drawing.Color.Black;
            this.uCmbImporter.Appearance = appearance38;
            appearance39.BackColor = System.Drawing.Color.LavenderBlush;
            appearance39.ForeColor = System.Drawing.Color.Navy;
            this.uCmbImporter.DisplayLayout.Appearance = appearance39;
            this.uCmbImporter.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbImporter.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbImporter.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbImporter.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbImporter.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance40.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance40.ForeColor = System.Drawing.Color.White;
            this.uCmbImporter.DisplayLayout.Override.HeaderAppearance = appearance40;
            appearance41.BackColor = System.Drawing.Color.Azure;
            this.uCmbImporter.DisplayLayout.Override.RowAlternateAppearance = appearance41;
            appearance42.BackColor = System.Drawing.Color.Ivory;
            this.uCmbImporter.DisplayLayout.Override.RowAppearance = appearance42;
            this.uCmbImporter.DisplayLayout.UseFixedHeaders = true;
            this.uCmbImporter.DisplayMember = "";
            this.uCmbImporter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbImporter.Location = new System.Drawing.Point(128, 110);
            this.uCmbImporter.Name = "uCmbImporter";
            this.uCmbImporter.Size = new System.Drawing.Size(272, 21);
            this.uCmbImporter.TabIndex = 106;
            this.uCmbImporter.ValueMember = "";
            this.uCmbImporter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbImporter_KeyDown);
            this.uCmbImporter.Validated += new System.EventHandler(this.uCmbImporter_Validated);
            this.uCmbImporter.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbImporter_InitializeLayout);
            // 
            // uCmbContractor
            // 
            appearance43.ForeColor = System.Drawing.Color.Black;
            this.uCmbContractor.Appearance = appearance43;
            appearance44.BackColor = System.Drawing.Color.LavenderBlush;
            appearance44.ForeColor = System.Drawing.Color.Navy;
            this.uCmbContractor.DisplayLayout.Appearance = appearance44;
            this.uCmbContractor.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbContractor.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbContractor.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbContractor.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbContractor.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance45.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance45.ForeColor = System.Drawing.Color.White;
            this.uCmbContractor.DisplayLayout.Override.HeaderAppearance = appearance45;
            appearance46.BackColor = System.Drawing.Color.Azure;
            this.uCmbContractor.DisplayLayout.Override.RowAlternateAppearance = appearance46;
            appearance47.BackColor = System.Drawing.Color.Ivory;
            this.uCmbContractor.DisplayLayout.Override.RowAppearance = appearance47;
            this.uCmbContractor.DisplayLayout.UseFixedHeaders = true;
            this.uCmbContractor.DisplayMember = "";
            this.uCmbContractor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbContractor.Location = new System.Drawing.Point(128, 86);
            this.uCmbContractor.Name = "uCmbContractor";
            this.uCmbContractor.Size = new System.Drawing.Size(272, 21);
            this.uCmbContractor.TabIndex = 105;
            this.uCmbContractor.ValueMember = "";
            this.uCmbContractor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbContractor_KeyDown);
            this.uCmbContractor.Validated += new System.EventHandler(this.uCmbContractor_Validated);
            this.uCmbContractor.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbContractor_InitializeLayout);
            // 
            // chkUrgent
            // 
            this.chkUrgent.BackColor = System.Drawing.Color.Ivory;
            this.chkUrgent.ForeColor = System.Drawing.Color.Maroon;
            this.chkUrgent.Location = new System.Drawing.Point(320, 20);
            this.chkUrgent.Name = "chkUrgent";
            this.chkUrgent.Size = new System.Drawing.Size(72, 21);
            this.chkUrgent.TabIndex = 217;
            this.chkUrgent.Text = "URGENT";
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.Location = new System.Drawing.Point(128, 182);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(274, 42);
            this.txtRemark.TabIndex = 109;
            this.txtRemark.Text = "";
            this.txtRemark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemark_KeyDown);
            this.txtRemark.Leave += new System.EventHandler(this.txtRemark_Leave);
            // 
            // uCmbUSAcctHdr
            // 
            appearance48.BackColor = System.Drawing.Color.LavenderBlush;
            appearance48.ForeColor = System.Drawing.Color.Black;
            this.uCmbUSAcctHdr.Appearance = appearance48;
            appearance49.BackColor = System.Drawing.Color.LavenderBlush;
            appearance49.ForeColor = System.Drawing.Color.Navy;
            this.uCmbUSAcctHdr.DisplayLayout.Appearance = appearance49;
            this.uCmbUSAcctHdr.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbUSAcctHdr.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbUSAcctHdr.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbUSAcctHdr.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.uCmbUSAcctHdr.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.VisibleRows;
            appearance50.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance50.ForeColor = System.Drawing.Color.White;
            this.uCmbUSAcctHdr.DisplayLayout.Override.HeaderAppearance = appearance50;
            appearance51.BackColor = System.Drawing.Color.Azure;
            this.uCmbUSAcctHdr.DisplayLayout.Override.RowAlternateAppearance = appearance51;
            appearance52.BackColor = System.Drawing.Color.Ivory;
            this.uCmbUSAcctHdr.DisplayLayout.Override.RowAppearance = appearance52;
            this.uCmbUSAcctHdr.DisplayLayout.UseFixedHeaders = true;
            this.uCmbUSAcctHdr.DisplayMember = "";
            this.uCmbUSAcctHdr.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.uCmbUSAcctHdr.Location = new System.Drawing.Point(128, 134);
            this.uCmbUSAcctHdr.Name = "uCmbUSAcctHdr";
            this.uCmbUSAcctHdr.Size = new System.Drawing.Size(192, 21);
            this.uCmbUSAcctHdr.TabIndex = 107;
            this.uCmbUSAcctHdr.ValueMember = "";
            this.uCmbUSAcctHdr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbUSAcctHdr_KeyDown);
            this.uCmbUSAcctHdr.Validated += new System.EventHandler(this.uCmbUSAcctHdr_Validated);
            this.uCmbUSAcctHdr.TextChanged += new System.EventHandler(this.uCmbUSAcctHdr_TextChanged);
            this.uCmbUSAcctHdr.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbUSAcctHdr_InitializeLayout);
            // 
            // txtUSHRefNo
            // 
            this.txtUSHRefNo.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtUSHRefNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUSHRefNo.ForeColor = System.Drawing.Color.Navy;
            this.txtUSHRefNo.Location = new System.Drawing.Point(128, 40);
            this.txtUSHRefNo.Name = "txtUSHRefNo";
            this.txtUSHRefNo.Size = new System.Drawing.Size(134, 20);
            this.txtUSHRefNo.TabIndex = 102;
            this.txtUSHRefNo.Text = "";
            this.txtUSHRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUSHRefNo_KeyDown);
            // 
            // txtVouNo
            // 
            this.txtVouNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVouNo.ForeColor = System.Drawing.Color.Navy;
            this.txtVouNo.Location = new System.Drawing.Point(128, 18);
            this.txtVouNo.Name = "txtVouNo";
            this.txtVouNo.ReadOnly = true;
            this.txtVouNo.Size = new System.Drawing.Size(134, 20);
            this.txtVouNo.TabIndex = 101;
            this.txtVouNo.Text = "";
            this.txtVouNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVouNo_KeyDown);
            // 
            // btnLookSCN
            // 
            this.btnLookSCN.BackColor = System.Drawing.Color.SteelBlue;
            this.btnLookSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookSCN.ForeColor = System.Drawing.Color.LightBlue;
            this.btnLookSCN.Location = new System.Drawing.Point(234, 62);
            this.btnLookSCN.Name = "btnLookSCN";
            this.btnLookSCN.Size = new System.Drawing.Size(28, 20);
            this.btnLookSCN.TabIndex = 104;
            this.btnLookSCN.Click += new System.EventHandler(this.btnLookSCN_Click);
            this.btnLookSCN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnLookSCN_KeyDown);
            // 
            // txtSCNNo
            // 
            this.txtSCNNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtSCNNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSCNNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSCNNo.Location = new System.Drawing.Point(128, 62);
            this.txtSCNNo.Name = "txtSCNNo";
            this.txtSCNNo.Size = new System.Drawing.Size(104, 20);
            this.txtSCNNo.TabIndex = 103;
            this.txtSCNNo.Text = "";
            this.txtSCNNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSCNNo_KeyDown);
            this.txtSCNNo.Validated += new System.EventHandler(this.txtSCNNo_Validated);
            this.txtSCNNo.TextChanged += new System.EventHandler(this.txtSCNNo_TextChanged);
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Location = new System.Drawing.Point(16, 158);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(116, 20);
            this.label11.TabIndex = 215;
            this.label11.Text = "Ext. Mov. A/C Holder";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(42, 182);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 20);
            this.label12.TabIndex = 216;
            this.label12.Text = "Remark";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label3.Location = new System.Drawing.Point(40, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 20);
            this.label3.TabIndex = 213;
            this.label3.Text = "Importer";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label2.Location = new System.Drawing.Point(40, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 20);
            this.label2.TabIndex = 212;
            this.label2.Text = "Contractor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label10.Location = new System.Drawing.Point(10, 134);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 20);
            this.label10.TabIndex = 214;
            this.label10.Text = "Un-Stuffing A/C Holder";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label9.Location = new System.Drawing.Point(42, 40);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 20);
            this.label9.TabIndex = 210;
            this.label9.Text = "Ref. No.";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label7.Location = new System.Drawing.Point(44, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 20);
            this.label7.TabIndex = 209;
            this.label7.Text = "Voucher No.";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label8.Location = new System.Drawing.Point(42, 62);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 20);
            this.label8.TabIndex = 211;
            this.label8.Text = "Ship Call No.";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbxUnStuffHdr
            // 
            this.gbxUnStuffHdr.BackColor = System.Drawing.Color.Honeydew;
            this.gbxUnStuffHdr.Controls.Add(this.lblExMoveAcct);
            this.gbxUnStuffHdr.Controls.Add(this.lblUnstuffAcct);
            this.gbxUnStuffHdr.Controls.Add(this.uCmbExtMovAcctHdr);
            this.gbxUnStuffHdr.Controls.Add(this.uCmbImporter);
            this.gbxUnStuffHdr.Controls.Add(this.uCmbContractor);
            this.gbxUnStuffHdr.Controls.Add(this.chkUrgent);
            this.gbxUnStuffHdr.Controls.Add(this.txtRemark);
            this.gbxUnStuffHdr.Controls.Add(this.uCmbUSAcctHdr);
            this.gbxUnStuffHdr.Controls.Add(this.txtUSHRefNo);
            this.gbxUnStuffHdr.Controls.Add(this.txtVouNo);
            this.gbxUnStuffHdr.Controls.Add(this.btnLookSCN);
            this.gbxUnStuffHdr.Controls.Add(this.txtSCNNo);
            this.gbxUnStuffHdr.Controls.Add(this.label11);
            this.gbxUnStuffHdr.Controls.Add(this.label12);
            this.gbxUnStuffHdr.Controls.Add(this.label3);
            this.gbxUnStuffHdr.Controls.Add(this.label2);
            this.gbxUnStuffHdr.Controls.Add(this.label10);
            this.gbxUnStuffHdr.Controls.Add(this.label9);
            this.gbxUnStuffHdr.Controls.Add(this.label7);
            this.gbxUnStuffHdr.Controls.Add(this.label8);
            this.gbxUnStuffHdr.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbxUnStuffHdr.ForeColor = System.Drawing.Color.Navy;
            this.gbxUnStuffHdr.Location = new System.Drawing.Point(7, 120);
            this.gbxUnStuffHdr.Name = "gbxUnStuffHdr";
            this.gbxUnStuffHdr.Size = new System.Drawing.Size(425, 232);
            this.gbxUnStuffHdr.TabIndex = 100;
            this.gbxUnStuffHdr.TabStop = false;
            this.gbxUnStuffHdr.Text = "UnStuffing Header";
            // 
            // lblExMoveAcct
            // 
            this.lblExMoveAcct.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblExMoveAcct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblExMoveAcct.ForeColor = System.Drawing.Color.Navy;
            this.lblExMoveAcct.Location = new System.Drawing.Point(324, 160);
            this.lblExMoveAcct.Name = "lblExMoveAcct";
            this.lblExMoveAcct.ReadOnly = true;
            this.lblExMoveAcct.Size = new System.Drawing.Size(95, 20);
            this.lblExMoveAcct.TabIndex = 219;
            this.lblExMoveAcct.Text = "";
            // 
            // lblUnstuffAcct
            // 
            this.lblUnstuffAcct.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblUnstuffAcct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUnstuffAcct.ForeColor = System.Drawing.Color.Navy;
            this.lblUnstuffAcct.Location = new System.Drawing.Point(324, 136);
            this.lblUnstuffAcct.Name = "lblUnstuffAcct";
            this.lblUnstuffAcct.ReadOnly = true;
            this.lblUnstuffAcct.Size = new System.Drawing.Size(95, 20);
            this.lblUnstuffAcct.TabIndex = 218;
            this.lblUnstuffAcct.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.btnProccess);
            this.panel1.Controls.Add(this.lblProcessOn);
            this.panel1.Controls.Add(this.lblCompleteOn);
            this.panel1.Controls.Add(this.btnComplete);
            this.panel1.Location = new System.Drawing.Point(440, 32);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(392, 80);
            this.panel1.TabIndex = 200;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Maroon;
            this.label20.Location = new System.Drawing.Point(8, 40);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(96, 24);
            this.label20.TabIndex = 204;
            this.label20.Text = "Completed On :";
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.ForeColor = System.Drawing.Color.Maroon;
            this.label24.Location = new System.Drawing.Point(8, 8);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(96, 32);
            this.label24.TabIndex = 203;
            this.label24.Text = "Process On      : ";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.LightYellow;
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnNew);
            this.groupBox1.Controls.Add(this.btnExit);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(264, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 80);
            this.groupBox1.TabIndex = 201;
            this.groupBox1.TabStop = false;
            // 
            // frmUnStuffEntry
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Beige;
            this.ClientSize = new System.Drawing.Size(840, 637);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbxCargoDtls);
            this.Controls.Add(this.gbxUnStuffHdr);
            this.Controls.Add(this.gbxSearch);
            this.Controls.Add(this.dbGrid);
            this.Controls.Add(this.gbxContDtls);
            this.Controls.Add(this.gbxVslInfo);
            this.Controls.Add(this.lbTitle);
            this.Name = "frmUnStuffEntry";
            this.Text = "UnStuffing";
            this.Load += new System.EventHandler(this.frmUnStuffEntry_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmUnStuffEntry_Closing);
            this.gbxSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
            this.gbxContDtls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uCmbBO)).EndInit();
            this.gbxVslInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uCmbVessel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).EndInit();
            this.gbxCargoDtls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtNoOfLotPkgs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbForwarder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbExtMovAcctHdr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbImporter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbContractor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbUSAcctHdr)).EndInit();
            this.gbxUnStuffHdr.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region FormLoad

		/// <summary>
		/// Everything below depends on the order of steps: connections are shared before commands
		/// are built, and reference data is read before the combos are bound. The header and items
		/// for the voucher are then opened, and the grid summary is attached last.
		/// </summary>
		private void frmUnStuffEntry_Load(object sender, System.EventArgs e)
		{
			Title = lbTitle.Text;
			exsql.SetConnection = sql.GetConnection;
			refsql.SetConnection = sql.GetConnection;
			exsql.SetExtraHdrSqlCommand();
			exsql.SetExtraItemSqlCommand();

			// get combox data - Vessel, SA
			refsql.OpenVessel(_scn);
			refsql.OpenBoxOperator(ds);
			refsql.OpenBoxOperator(dsBox);
			refsql.OpenPackageType(dsPackage);
			refsql.OpenOPRCargo(dsCargo);
			// The fragment is appended to the container query, so only containers in LCL status
			// can be looked up or validated.
			refsql.OpenRefCurrentContainerTable(" And d.Status='LCL' ", dsContainer);

			// The primary key on Code is what lets `Rows.Find` work in `txtSCNNo_Validated` and
			// `txtSCNNo_TextChanged`; without it `Find` cannot search this table.
			if(refsql.OpenShipMoveIn(dsSCN))
			{
				DataTable dt = dsSCN.Tables["SHIPMOVEIN"];
				DataColumn[] pk = new DataColumn[1];
				pk[0] = dsSCN.Tables["SHIPMOVEIN"].Columns["Code"];
				dt.PrimaryKey = pk;
			}

			this.SetComBoxVar();

			// NEW clears the screen and filters on the voucher given through `RefNo`; EDIT shows
			// the values from `unstuffxml` and filters on its Refno. For any other mode `Filter`
			// keeps its previous value, which is "" on the first load.
			if (EditMode.Equals("NEW"))
			{
				btnLookCDCont.Enabled = true;
				//		get tables data - header and items data
				this.LoadNullData();
				txtVouNo.Text = unstuffxml.Refno;
				Filter = "where refno = '"+SqlQuote(_refno)+"' ";
			}
			else if (EditMode.Equals("EDIT"))
			{
				this.LoadXmlData();
				Filter = "where    refno = '"+SqlQuote(unstuffxml.Refno)+"' ";
			}
			
			// Items are opened only after the header opens, and the grid is bound only when both
			// succeed; each failure is reported once with the data layer's message.
			if(sql.OpenUnstuffingHeader(Filter))
			{
				if (sql.OpenUnstuffingItem(Filter))
				{
					dbGrid.DataSource = sql.dsUser.Tables["UNSTUFFINGITEM"];
					dbGrid.DataBind();
				}
				else
				{
					MessageBox.Show(sql.GetErrorMsg);
				}
			}
			else
			{
				MessageBox.Show(sql.GetErrorMsg);
			}

			// The handler is attached before the summary is added, so the first summary
			// calculation already reaches the hdr labels.
			utralsumm.OnSummary += new GridSummary(this.OnSummary);
			this.DbGridSummary();
		}

		/// <summary>
		/// Resets every entry control to empty, zero or null. It also clears `lProcess` and
		/// `lComplete`, but leaves `bProcessed` and `bCompleted` unchanged.
		/// </summary>
		private void LoadNullData()
		{
			txtSCRefNo.Text = "";
			txtUSHRefNo.Text = "";
			txtVouNo.Text = "";
			txtSCNNo.Text = "";
			uCmbContractor.Text = "";
			uCmbImporter.Text = "";
			// Text alone does not clear the combo's selection, so `Value` is also set to `DBNull`;
			// the same is done for box operator and forwarder.
			uCmbImporter.Value = System.DBNull.Value;
			uCmbUSAcctHdr.Text = "";
			uCmbExtMovAcctHdr.Text = "";
			txtRemark.Text = "";
			chkUrgent.Checked = false;

			txtCDContNo.Text = "";
			uCmbContSize.Text = "";
			uCmbBO.Text = "";
			uCmbBO.Value = System.DBNull.Value;

			uCmbForwarder.Text = "";
			uCmbForwarder.Value = System.DBNull.Value;

			uCmbVessel.Text = "" ;
			txtVslID.Text ="";
			txtVslID.Text ="";
			
			txtETA.Text = "";
			txtETD.Text = "";
			txtCargoMark.Text="";

			uCmbSA.Text = "";
			txtCargoType.Text="";
			txtCargoDesc.Text="";
			txtIDENo.Text="";
			txtNoOfLotPkgs.Value=(0);
			txtTon.Value=(0);
			txtMeasurement.Value=(0);
			lblProcessOn.Text="";
			lblCompleteOn.Text="";
			lProcess = false;
			lComplete= false;
			lblUnstuffAcct.Text = "";
			lblExMoveAcct.Text = "";
		}

		/// <summary>
		/// Copies the `unstuffxml` header into the controls for EDIT mode; the combos are set by
		/// code value, so each code must exist in its bound table to show a name.
		/// </summary>
		private void LoadXmlData()
		{
			txtUSHRefNo.Text = unstuffxml.doc_no;
			txtVouNo.Text = unstuffxml.Refno;
			uCmbContractor.Value = unstuffxml.Contractor.code;
			uCmbImporter.Value = unstuffxml.Importer.code;
			txtSCNNo.Text = unstuffxml.SCN;
			uCmbSA.Value = unstuffxml.ShipAgent.code;
			uCmbUSAcctHdr.Value = unstuffxml.AccHolder.code;
			uCmbExtMovAcctHdr.Value = unstuffxml.XtraMvmAccHolder.code;
			txtRemark.Text = unstuffxml.Remark;
			chkUrgent.Checked = unstuffxml.urgent;

			// Dates are shown as "dd/MM/yyyy hh:mm tt", so 14:05 on 3 March 2024 appears as
			// "03/03/2024 02:05 PM". `bProcessed` is set only when the flag is true and otherwise
			// keeps its previous value; the same holds for `bCompleted` below.
			if(unstuffxml.bUnstuff)
			{
				lblProcessOn.Text = unstuffxml.UnstuffedOn.ToString("dd/MM/yyyy hh:mm tt");
				bProcessed = unstuffxml.bUnstuff;
				lProcess   = unstuffxml.bUnstuff;
			}
			else
				lblProcessOn.Text = "";

			if (unstuffxml.bCompleted)
			{
				lblCompleteOn.Text = unstuffxml.CompletedOn.ToString("dd/MM/yyyy hh:mm tt");	
				bCompleted = unstuffxml.bCompleted;
				lComplete   = unstuffxml.bCompleted;
			}
			else
				lblCompleteOn.Text = "";

			txtVslID.Text = unstuffxml.vessel.code;
			txtVslName.Text = unstuffxml.vessel.description;
		}
		
		/// <summary>
		/// Binds each lookup combo to its reference table and sets a per-combo row filter. Several
		/// combos share one DataTable, so the filters live in each combo's display layout rather
		/// than on the data.
		/// </summary>
		private void SetComBoxVar()
		{
			// for the contractor
			string sColumn="";
			string sFilter = ",sa,importer,ah_code ";
			// The two `OpenTrader` calls fill `dsRef` with different column sets; the combos below
			// read TRADER and TRADER1 from it.
			refsql.OpenTrader(dsRef,sColumn,sFilter);
			refsql.OpenVesselIn(dsRef);

			sFilter = ",ah_code";
			refsql.OpenTrader(dsRef,sFilter);


			uCmbContractor.DataSource = dsRef.Tables["TRADER"];
			uCmbContractor.DisplayMember = "Name";
			uCmbContractor.ValueMember = "Code";
			uCmbContractor.DataBind();

			// For the Importer
			uCmbImporter.DataSource = dsRef.Tables["TRADER"];
			// Importer rows are limited to those with the importer flag true; the shipping agent
			// combo uses the sa flag in the same way.
			uCmbImporter.DisplayLayout.Bands[0].ColumnFilters["importer"].FilterConditions.Add(FilterComparisionOperator.Equals,true);
			uCmbImporter.DisplayMember = "Name";
			uCmbImporter.ValueMember = "Code";
			uCmbImporter.DataBind();


			// For the SA
			uCmbSA.DataSource = dsRef.Tables["TRADER"];
			uCmbSA.DisplayLayout.Bands[0].ColumnFilters["sa"].FilterConditions.Add(FilterComparisionOperator.Equals,true);
			uCmbSA.DisplayMember = "Name";
			uCmbSA.ValueMember = "Code";
			uCmbSA.DataBind();

			// For the UnStuffing A/C HDr
			uCmbUSAcctHdr.DataSource = dsRef.Tables["TRADER1"];
			// Both account holder combos show only traders that have an Ah_Code. Column 3 of this
			// table is the code shown beside each holder combo.
			uCmbUSAcctHdr.DisplayLayout.Bands[0].ColumnFilters["Ah_Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbUSAcctHdr.DisplayMember = "Name";
			uCmbUSAcctHdr.ValueMember = "Code";
			uCmbUSAcctHdr.DataBind();

			// For the Extra Mov A/C HDr
			uCmbExtMovAcctHdr.DataSource = dsRef.Tables["TRADER1"];
			uCmbExtMovAcctHdr.DisplayLayout.Bands[0].ColumnFilters["Ah_Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbExtMovAcctHdr.DisplayMember = "Name";
			uCmbExtMovAcctHdr.ValueMember = "Code";
			uCmbExtMovAcctHdr.DataBind();


			// For the BOX OPERATOR
			uCmbBO.DataSource = ds.Tables["BOXOPERATOR"];
			uCmbBO.DisplayMember = "Name";
			uCmbBO.ValueMember = "Code";
			uCmbBO.DataBind();


			// For the VESSEL
			uCmbVessel.DataSource = dsRef.Tables["VesselIn"];
			uCmbVessel.DisplayLayout.Bands[0].ColumnFilters["Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbVessel.DisplayMember = "Name";
			uCmbVessel.ValueMember = "Code";
			uCmbVessel.DataBind();


			// For the Forwarder
			uCmbForwarder.DataSource = dsRef.Tables["TRADER"];
			uCmbForwarder.DisplayMember = "Name";
			uCmbForwarder.ValueMember = "Code";
			uCmbForwarder.DataBind();

		}

		/// <summary>
		/// Column settings are by position, so they rely on the column order that the reference
		/// queries return.
		/// </summary>
		private void uCmbContractor_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;	
			this.uCmbContractor.DisplayLayout.Bands[0].Columns[3].Hidden=true;
			this.uCmbContractor.DisplayLayout.Bands[0].Columns[4].Hidden=true;
		}

		private void uCmbImporter_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
		}

		/// <summary>
		/// Column 3 gets the holder caption here; `LoadlblExMoveAcctCode` reads the same cell
		/// position from the selected row.
		/// </summary>
		private void uCmbExtMovAcctHdr_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 150;
			e.Layout.Bands[0].Columns[3].Width = 150;
			e.Layout.Bands[0].Columns[3].Header.Caption = "Ext. Mov. A/C Holder";
			uCmbExtMovAcctHdr.DisplayLayout.Bands[0].Columns[2].Hidden=true;	 
		}

		private void uCmbUSAcctHdr_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 150;
			e.Layout.Bands[0].Columns[3].Width = 150;
			e.Layout.Bands[0].Columns[3].Header.Caption = "Un-Stuffing A/C Holder";
			uCmbUSAcctHdr.DisplayLayout.Bands[0].Columns[2].Hidden=true;	  
		}

		private void uCmbBO_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;
		}

		private void uCmbVessel_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;
		}

		private void uCmbSA_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;
			uCmbSA.DisplayLayout.Bands[0].Columns[3].Hidden=true;	
		}

		#endregion

		#region Control Events
		#region Valid

		/// <summary>
		/// Every combo's Validated event goes through the same shared helper.
		/// </summary>
		private void uCmbContractor_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbImporter_Validated(object sender,System.EventArgs e)
		{

			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbUSAcctHdr_Validated(object sender,System.EventArgs e)
		{
			
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbExtMovAcctHdr_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		/// <summary>
		/// Choosing an unstuffing account holder also sets the extra movement holder to the same
		/// code, then refreshes the code shown beside the unstuffing combo.
		/// </summary>
		private void uCmbUSAcctHdr_TextChanged(object sender, EventArgs e)
		{
			uCmbExtMovAcctHdr.Value= uCmbUSAcctHdr.Value;
			LoadlblUnstuffAcctCode();
		}

		private void uCmbBO_Validated(object sender,System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbVessel_Validated(object sender,System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbSA_Validated(object sender,System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}
	
		
		/// <summary>
		/// Shows the shared lookup dialog over one dataset chosen by `nOption`: 0 saved headers, 1
		/// ship calls, 2 LCL containers, 3 cargo types. Selected values are copied back only if the
		/// user picked a row. Case 0 leaves the dialog without data when the header query fails.
		/// </summary>
		private void LookUpFrm(int nOption)
		{
			DataTable dt = new DataTable();
			
			SolvoRio.SyriTia.Utilities.LookUpFrm frm = new SolvoRio.SyriTia.Utilities.LookUpFrm();	
			switch (nOption)
			{
				case 0:
					if (sql.OpenUnstuffHdrLook("",ref dsDoc))
						frm.ds = dsDoc;
					break;
				case 1:
					frm.ds = dsSCN;
					break;
				case 2:
					frm.ds = dsContainer;
					break;
				case 3:
					frm.ds = dsCargo;
					break;
			}
			
			frm.ShowDialog(this);		
			
			if(frm.bSelected)
			{
				switch (nOption)
				{
					case 0:
						txtSCRefNo.Text = frm.GetCode ;
						break;
					case 1:
						txtSCNNo.Text = frm.GetCode ;
						uCmbSA.Value = frm.GetShipAgent;
						uCmbVessel.Value = frm.GetVesselID;
						txtETA.Text = frm.GetEta;
						txtETD.Text = frm.GetEtd;
						break;
					// Besides the visible fields, this sets the cycle number and container status,
					// which `SaveRecordItem` uses for a new item row.
					case 2:
						txtLocation.Text = frm.GetLocation;
						txtCDContNo.Text = frm.GetCode ;
						uCmbContSize.Text =frm.GetSize.ToString();
						uCmbBO.Value = frm.GetOperator ;
						lbCycle.Text = frm.GetCycleNo;
						_contStatus = frm.GetContStatus;
						break;
					case 3:
						txtCargoType.Text = frm.GetCode ;
						txtCargoDesc.Text = frm.GetName ;
						break;
				}
			}
			frm.Dispose();
		}

		/// <summary>
		/// Runs on every keystroke: an exact code match shows the cargo name, and any other text
		/// blanks it.
		/// </summary>
		private void txtCargoType_TextChanged(object sender, System.EventArgs e)
		{
			DataRow Row=null;
			DataRow[] Rows = dsCargo.Tables["OPRCARGO"].Select("code = '"+SqlQuote(txtCargoType.Text.Trim())+"'");
			if(Rows.Length > 0) Row = Rows[0];
			txtCargoDesc.Text = Row == null?"" : Row["Name"].ToString();
		}

		/// <summary>
		/// Empty is accepted. An unknown code only produces a message and returns focus to the
		/// field; the text is kept.
		/// </summary>
		private void txtCargoType_Validated(object sender, System.EventArgs e)
		{
			if (txtCargoType.Text =="") return;
			DataRow Row=null;
			DataRow[] Rows = dsCargo.Tables["OPRCARGO"].Select("code = '"+SqlQuote(txtCargoType.Text.Trim())+"'");
			if(Rows.Length == 0) 
			{
				MessageBox.Show("Invalid Cargo Type...");
				txtCargoType.Focus();
				txtCargoType.SelectAll();
			}
			
		}

		private void btnLookCargoType_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(3);	
		}
		
		/// <summary>
		/// Empty is accepted. An unknown number is cleared and focus returns to the field. A match
		/// fills shipping agent, vessel and formatted ETA/ETD, overwriting the raw date text that
		/// the TextChanged handler put there.
		/// </summary>
		private void txtSCNNo_Validated(object sender, System.EventArgs e)
		{
			if (txtSCNNo.Text =="") return;
			DataRow Row = dsSCN.Tables["SHIPMOVEIN"].Rows.Find(txtSCNNo.Text);
			if (Row ==null) 
			{
				MessageBox.Show("Invalid SCN No...");
				txtSCNNo.Text ="";
				txtSCNNo.Focus();
			} 
			else
			{
				txtSCNNo.Text = Row["Code"].ToString();
				uCmbSA.Value = Row["SA"].ToString();
				uCmbVessel.Value = Row["vessel_ID"].ToString();

				System.DateTime dt = Convert.ToDateTime(Row["ETA"].ToString());
				txtETA.Text = dt.ToString("dd/MM/yyyy hh:mm tt");

				System.DateTime dt1 = Convert.ToDateTime(Row["ETD"].ToString());
				txtETD.Text = dt1.ToString("dd/MM/yyyy hh:mm tt");
			}

		}


		#endregion

		#region Close event
		private void btnLookSCRef_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(0);
		}

		private void btnLookSCN_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(1);
		}

		private void btnLookCDCont_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(2);
		}

		/// <summary>
		/// Leaving the remark box saves the header, but only once voucher number, both account
		/// holders and Ref No are filled, checked in that order; the first gap gets a message and
		/// focus.
		/// </summary>
		private void txtRemark_Leave(object sender, System.EventArgs e)
		{
			if(txtVouNo.Text.Equals(""))
			{
				MessageBox.Show("Voucher No is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				txtVouNo.Focus();
			}
			else if(uCmbUSAcctHdr.Text.Equals(""))
			{
				MessageBox.Show("Account Holder is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				uCmbUSAcctHdr.Focus();
			}
			else if(uCmbExtMovAcctHdr.Text.Equals(""))
			{
				MessageBox.Show("Extra Movement Account Holder is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				uCmbExtMovAcctHdr.Focus();
			}
			else if(txtUSHRefNo.Text.Equals(""))
			{
				MessageBox.Show("Ref No is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				txtUSHRefNo.Focus();
			}
			else
			{		
				if (!this.SaveRecordHeader())
				{
					MessageBox.Show(sql.GetErrorMsg);		 			
				}
			}

		}


		/// <summary>
		/// Finds the header row for the voucher in the loaded table, or builds a new one stamped
		/// with RequiredOn and SubmitOn = now, copies the controls in, and writes the table back.
		/// It returns true only when the database update succeeds; exceptions are shown and give
		/// false.
		/// </summary>
		private bool SaveRecordHeader()
		{
			bool bResult = false;

			try
			{
				DataRow Row;

				DataRow[] Rows = sql.dsUser.Tables["UNSTUFFINGHDR"].Select(" refNo = '"+txtVouNo.Text+"'  ");
				bResult = true;
				if (Rows.Length > 0)
					Row = Rows[0];
				else
				{
					Row = sql.dsUser.Tables["UNSTUFFINGHDR"].NewRow();
					Row["refno"] = txtVouNo.Text ;
					Row["RequiredOn"] = System.DateTime.Now;
					Row["SubmitOn"] = System.DateTime.Now;
				}

					Row["SCN"] = txtSCNNo.Text;
					// printed is reset to 0 on every header save.
					Row["printed"] = 0;
					Row["doc_no"] = txtUSHRefNo.Text;
					Row["AcctHolder"]=InfraCellValueUtil.GetStringVal(uCmbUSAcctHdr.Value);
					Row["ShipAgent"]=InfraCellValueUtil.GetStringVal(uCmbSA.Value);
					Row["Contractor"]=InfraCellValueUtil.GetStringVal(uCmbContractor.Value);
					Row["Importer"]=InfraCellValueUtil.GetStringVal(uCmbImporter.Value);
					Row["Remark"] = txtRemark.Text ;	
					Row["completed"] = lComplete ;
					Row["unstuffed"] = lProcess ;
					Row["urgent"] = chkUrgent.Checked;
					// CompletedOn is stamped once only, the first time the header is saved as
					// complete while the column is empty; later saves keep that time.
					if(lComplete)
					{
						if(Row["CompletedOn"].ToString().Equals(""))
						{
							Row["CompletedOn"]=System.DateTime.Now;	
							System.DateTime dt = Convert.ToDateTime(Row["CompletedOn"].ToString());
							lblCompleteOn.Text = dt.ToString("dd/MM/yyyy hh:mm tt");
						}
					}
					// While the job is processed but not complete, each save restamps unstuffon
					// with the current time and shows it. A save at 10:15 shows "dd/MM/yyyy 10:15
					// AM".
					if(lProcess && !lComplete)
					{
						Row["unstuffon"]=System.DateTime.Now;
						System.DateTime dt = Convert.ToDateTime(Row["unstuffOn"].ToString());
						lblProcessOn.Text = dt.ToString("dd/MM/yyyy hh:mm tt");
					}

				if (Rows.Length == 0)
					sql.dsUser.Tables["UNSTUFFINGHDR"].Rows.Add(Row);

					bResult = sql.UpdateDB("UNSTUFFINGHDR");

				if (!bResult)
					MessageBox.Show(sql.GetErrorMsg);			
				else
				{
					txtCDContNo.Focus();
					// The log entry reads NEW or UPDATE according to `lAdd`, not to whether the
					// row was actually new.
					refsql.UpdateUserLogs("Un-Stuffing","("+((lAdd)?"NEW":"UPDATE")+") Un-Stuffing details for VoucherNo : "+txtVouNo.Text+", SCN :"+txtSCNNo.Text);
				}
			} 
			catch (Exception ex)
			{
				bResult = false;
				MessageBox.Show(ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// Mirrors the unstuffing job as an extra movement of type US. It creates or updates one
		/// extra header per voucher (matched on stuffrefno), then one extra item per unstuffed
		/// container (matched on container number). Finally it applies the movement through
		/// `UpdateExtraMovementSqlCmd`. It returns false when a query or table update fails, or on
		/// any exception.
		/// </summary>
		private bool UpdExtraMovement()
		{
			string RefNo="";
			try
			{
				DataRow Row;
				string Tc="";
				if (!exsql.OpenExtraHdr(""))
				{
					return false;
				}
				else
				{
					// A primary key of REFNO plus TYPE is set on the freshly opened EXTRAHDR
					// table.
					DataTable dt = exsql.dsUser.Tables["EXTRAHDR"];
					DataColumn []pk = new DataColumn[2];
					pk[0] = exsql.dsUser.Tables["EXTRAHDR"].Columns["REFNO"];
					pk[1] = exsql.dsUser.Tables["EXTRAHDR"].Columns["TYPE"];
					dt.PrimaryKey = pk;
				}

				if (!sql.OpenUnstuffItemWithRef(txtVouNo.Text))
				{           
					return false;
				}

				DataRow[] Rows = null;
				Rows = exsql.dsUser.Tables["EXTRAHDR"].Select("stuffrefno = '"+txtVouNo.Text+"'");
				// A new extra header takes its reference from the running number service; if that
				// fails, nothing is written.
				if(Rows.Length == 0)
				{
					Row = exsql.dsUser.Tables["EXTRAHDR"].NewRow();
					if (!refsql.GetServRunno(ref Tc))
					{
                        MessageBox.Show(refsql.GetErrorMsg);
						return false;
					}	
					else
					{
						Row["refno"] = Tc;
					}
				}
				else
				{
					Row = Rows[0];
				}

				Row["SCN"] = txtSCNNo.Text;
				RefNo = Row["refno"].ToString();
				Row["Type"] = "US";
				Row["vesselID"] = txtVslID.Text;
				Row["printed"] = 0;
				Row["ref_no"] = txtUSHRefNo.Text;
				// Empty combos are stored as a single space rather than an empty string or null.
				if (uCmbSA.Text!="") Row["ShipAgent"] = uCmbSA.Value.ToString(); else Row["ShipAgent"] =" ";
				if (uCmbExtMovAcctHdr.Text!="") Row["AcctHolder"] = uCmbExtMovAcctHdr.Value; else Row["AcctHolder"] =" ";

				if (uCmbContractor.Text!="") Row["Contractor"] = uCmbContractor.Value; else Row["Contractor"] =" ";
				if (uCmbImporter.Text!="") Row["Trader"] = uCmbImporter.Value.ToString(); else Row["Trader"] =" ";
				
				Row["Remark"] = txtRemark.Text ;
				// The dates are the unstuffing header's, as SaveRecordHeader just stored them.
				DataRow hdr = sql.dsUser.Tables["UNSTUFFINGHDR"].Select(" refNo = '"+SqlQuote(txtVouNo.Text)+"'")[0];
				Row["SubmitOn"] = hdr["SubmitOn"];
				// The extra header is always stored as completed; its Processed flag mirrors
				// `lProcess`. processon is filled once from the header's unstuffon and not
				// overwritten later.
				Row["completed"] = true ;
				Row["Processed"] = lProcess ;
				Row["stuffRefNo"] = txtVouNo.Text ;

				Row["CompletedOn"] = hdr["CompletedOn"];

				if(lProcess)
				{				
					if(Row["processon"].ToString().Equals(""))
							Row["processon"] = hdr["unstuffon"];
				}
	
				if (Rows.Length == 0)
					exsql.dsUser.Tables["EXTRAHDR"].Rows.Add(Row);


					if(!exsql.UpdateTable("EXTRAHDR","hdr"))
				{
					MessageBox.Show(exsql.GetErrorMsg);
					return false;
				}


				// Only items for this reference, SCN and type US are loaded, so the container
				// match below only sees items of this movement.
				if (!exsql.OpenExtraItem(RefNo,txtSCNNo.Text,"US")) 
				{
					return false;
				}

				DataRow[] Rows1;
				// The source rows come from UNSTUFFITEM, filled by `OpenUnstuffItemWithRef`, not
				// from the UNSTUFFINGITEM table that the grid shows. Each container's new location
				// is set to CFS, and its marking becomes the movement remark.
				foreach (DataRow r in sql.dsUser.Tables["UNSTUFFITEM"].Rows)
				{
					Rows1 = exsql.dsUser.Tables["EXTRAITEM"].Select("containerno = '"+r["containerno"]+"'");
					if (Rows1.Length == 0) 
					{
						Row = exsql.dsUser.Tables["EXTRAITEM"].NewRow();
						Row["refno"] = RefNo; 
					} 
					else 
						Row = Rows1[0]; 

					Row["SCN"] = txtSCNNo.Text;
					Row["cycleno"] = r["cycleno"];
					Row["type"] = "US";
					Row["vesselID"] = txtVslID.Text;
					Row["ContainerNo"] = r["containerno"];

					Row["Location"] = r["location"];
					Row["newLocation"] = "CFS";
					Row["Operator"] = r["operator"];
					Row["remark"] = r["Marking"];
					Row["Size"] = r["size"];

					if (Rows1.Length == 0) 
						exsql.dsUser.Tables["EXTRAITEM"].Rows.Add(Row);

				}
				if(!exsql.UpdateTable("EXTRAITEM","item"))
				{
					MessageBox.Show(exsql.GetErrorMsg);
					return false;
				}

				// The movement is applied once its header and items are stored.
				if(!exsql.UpdateExtraMovementSqlCmd("COMPLETE",txtSCNNo.Text,RefNo,InfraCellValueUtil.GetDateVal(hdr["unstuffon"]),"US"))
                     MessageBox.Show(exsql.GetErrorMsg);

			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message+"/n" +e.TargetSite, "Error catch at UpdExtraMovement");
				return false;
			}

			return true;
		}
		/// <summary>
		/// Leaving the Measurement field saves the current container item when a container number
		/// is present, then moves focus back to the container number for the next entry.
		/// </summary>
		private void txtMeasurement_Leave(object sender, System.EventArgs e)
		{
			if(txtCDContNo.Text.Equals(""))
			{
				MessageBox.Show("Container No is Mandatory");
				txtCDContNo.Focus();
			}
			else
			{
				//save detail
				if (!this.SaveRecordItem())
				{
					MessageBox.Show(sql.GetErrorMsg);		 			
				}
				else
				{
				lSave=true;
					txtCDContNo.Focus();
				}
			}
		}

		/// <summary>
		/// Finds the item row by voucher and container number, or builds a new one. It then copies
		/// the cargo fields in and writes UNSTUFFINGITEM back, returning false on a failed update
		/// or exception. Cycle number and container number are set only on a new row.
		/// </summary>
		private bool SaveRecordItem()
		{
			bool bResult = false;

			try
			{
				
				DataTable dt = sql.dsUser.Tables["UNSTUFFINGITEM"];
				DataRow Row;
				
				//check are we update or add new 
				DataRow[] Rows = dt.Select(" refNo = '"+txtVouNo.Text+"' and containerno = '"+txtCDContNo.Text+"' ");
			
				bResult = true;
				if (Rows.Length > 0)
					Row = Rows[0];
				else
				{
					Row = sql.dsUser.Tables["UNSTUFFINGITEM"].NewRow();
					Row["refno"] = txtVouNo.Text ;
					Row["cycleno"] = lbCycle.Text;
					Row["ContainerNo"] = txtCDContNo.Text;
				}

				Row["SCN"] = txtSCNNo.Text;
				Row["Location"] = txtLocation.Text;
				Row["Operator"] = InfraCellValueUtil.GetStringVal(uCmbBO.Value);
				Row["forwarder"] =InfraCellValueUtil.GetStringVal(uCmbForwarder.Value);

				Row["ied"] = txtIDENo.Text;
				Row["cargodesc"] = txtCargoDesc.Text;
				Row["cargotype"] = txtCargoType.Text;
				Row["marking"] = txtCargoMark.Text;
				Row["nopackage"] = txtNoOfLotPkgs.Value ;
				Row["Tonnage"] =txtTon.Value;
				Row["measurement"] = txtMeasurement.Value ;
				Row["Size"] = uCmbContSize.Text;
				Row["contstatus"] = _contStatus;
				// newlocation becomes CFS only when the job has already been processed.
				if(lProcess.Equals(true))
				   Row["newlocation"] = "CFS";

				// Sizes above 20 (40 and 45) also get left and right physical locations derived
				// from the location text; size "20" gives 20, which skips this step.
				if(util.Conv2Int(uCmbContSize.Text) > 20 )
				{
					string sLeft="",sRight="";
					YardUtil.Get40PyhsicalLocation(txtLocation.Text,ref sRight,ref sLeft);
					Row["phyLocationRight"] = sRight;
					Row["phyLocationLeft"] = sLeft;
					 
				}

				if (Rows.Length == 0)
					sql.dsUser.Tables["UNSTUFFINGITEM"].Rows.Add(Row);
				bResult = sql.UpdateDB("UNSTUFFINGITEM");

				if (!bResult)
					MessageBox.Show(sql.GetErrorMsg);			
				else
				{
					refsql.UpdateUserLogs("Un-Stuffing List","("+((lAdd)?"NEW":"UPDATE")+") Un-Stuffing List for container no:"+txtCDContNo.Text+" refno : "+txtVouNo.Text+", SCN :"+txtSCNNo.Text);
				}
			} 
			catch (Exception ex)
			{
				bResult = false;
				MessageBox.Show(ex.Message);
			}

			return bResult;
		}
		/// <summary>
		/// All columns are hidden, then four are shown in this order: container no, operator,
		/// forwarder, cargo type. Three of them are picked by index, so the item query's column
		/// order must stay fixed.
		/// </summary>
		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{			
			// Hiding unnecessary columns in the UtralGrid 
			for (int i = 0; i < dbGrid.DisplayLayout.Bands[0].Columns.Count; i++)
				dbGrid.DisplayLayout.Bands[0].Columns[i].Hidden = true;
			
			dbGrid.DisplayLayout.Bands[0].Columns[3].Hidden = false;
			dbGrid.DisplayLayout.Bands[0].Columns[3].Header.VisiblePosition = 0;
			dbGrid.DisplayLayout.Bands[0].Columns[3].Header.Caption = "Container No";	

			dbGrid.DisplayLayout.Bands[0].Columns[6].Hidden = false;
			dbGrid.DisplayLayout.Bands[0].Columns[6].Header.VisiblePosition = 1;
			dbGrid.DisplayLayout.Bands[0].Columns[6].Header.Caption = "Operator";	

			dbGrid.DisplayLayout.Bands[0].Columns["forwarder"].Hidden = false;
			dbGrid.DisplayLayout.Bands[0].Columns["forwarder"].Header.Caption = "Forwarder";
			dbGrid.DisplayLayout.Bands[0].Columns["forwarder"].Header.VisiblePosition = 2;

			dbGrid.DisplayLayout.Bands[0].Columns[14].Hidden =false;
			dbGrid.DisplayLayout.Bands[0].Columns[14].Header.VisiblePosition = 3;
			dbGrid.DisplayLayout.Bands[0].Columns[14].Header.Caption = "Cargo Type";
			
		}

		private void dbGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			// can check it active row is null - undeleted  row.
			//since on errors not trap, this will prevent errors
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow =dbGrid.ActiveRow;
				
			if (aRow != null)	
				this.ShowContainerDetail(aRow);
		}

		/// <summary>
		/// Copies the selected grid row into the entry controls so the next item save updates that
		/// row. `lbCycle` is not set here, but that does no harm because the cycle number is
		/// written only for new rows.
		/// </summary>
		private void ShowContainerDetail(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
		{
			txtCDContNo.Text = aRow.Cells["ContainerNo"].Value.ToString();
			txtLocation.Text = aRow.Cells["Location"].Value.ToString();
			_contStatus = aRow.Cells["contStatus"].Value.ToString();
			uCmbBO.Value = aRow.Cells["Operator"].Value.ToString() ;
			txtIDENo.Text = aRow.Cells["IED"].Value.ToString(); 
			txtCargoMark.Text =  aRow.Cells["Marking"].Value.ToString(); 
			txtCargoDesc.Text =  aRow.Cells["cargodesc"].Value.ToString() ; 
			txtCargoType.Text =  aRow.Cells["cargotype"].Value.ToString();
			txtNoOfLotPkgs.Text =aRow.Cells["nopackage"].Value.ToString(); 
			txtTon.Text =aRow.Cells["Tonnage"].Value.ToString();
			txtMeasurement.Text = aRow.Cells["measurement"].Value.ToString();
			uCmbContSize.Text = aRow.Cells["Size"].Value.ToString();
			uCmbForwarder.Value = aRow.Cells["Forwarder"].Value.ToString(); 
		}

		/// <summary>
		/// Completion needs a processed job that is not yet complete. It saves the header with
		/// `lComplete` set (and undoes the flag if the save fails), then sets the containers to
		/// DONE, then pushes the extra movement.
		/// </summary>
		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			if (!lProcess)
			{
                 MessageBox.Show("Task is not Process yet. Access Denied.", "Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				 return;
			}
			
			if(lComplete)
			{
				MessageBox.Show("Task is completed. Access Denied.", "Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			lComplete = true;

			if (!this.SaveRecordHeader())
			{
				lComplete = false;
				MessageBox.Show(sql.GetErrorMsg);		 			
			}
			else
			{
				string sStatus = "DONE";
				// The containers are set to status DONE with activity code "07" through
				// UpdateUnStuffContStatusCmd.
				string sActivity = "07";
				btnLookCDCont.Enabled = false;			
		
				// Open the DB Tablen	to Update
				if (!sql.UpdateUnStuffContStatusCmd(sStatus,txtVouNo.Text,sActivity))
				{
					MessageBox.Show(sql.GetErrorMsg);		 			
				}	
				else
				{
					if (UpdExtraMovement())
						refsql.UpdateUserLogs("UNSTUFFING","(COMPLETED) Extra Movement details for SCN :"+txtSCNNo.Text);		 			
					refsql.UpdateUserLogs("UnStuffing","(COMPLETED) Stuffing details for refno : "+txtVouNo.Text + ", SCN :"+txtSCNNo.Text);		 			
				}


				MessageBox.Show("Task is Completed on "+lblCompleteOn.Text+" ");

				btnComplete.Enabled= false;

			}
		}

		/// <summary>
		/// Checks, in order: both account holders, Ref No, not complete, at least one container
		/// item, and no container already at CFS. It then marks the job processed, saves the
		/// header, pushes the extra movement and records the out-for-unstuffing update.
		/// </summary>
		private void btnProccess_Click(object sender, System.EventArgs e)
		{
			if(uCmbUSAcctHdr.Text=="")
			{
				 MessageBox.Show("Unstuffing A/C Holder is Mandatory.", "Information",
                                             MessageBoxButtons.OK,
											 MessageBoxIcon.Asterisk);
				 uCmbUSAcctHdr.Focus();
				 return;
			}

			if(uCmbExtMovAcctHdr.Text=="")
			{
				 MessageBox.Show("Ext. Mov. A/C Holder is Mandatory.", "Information",
                                             MessageBoxButtons.OK,
											 MessageBoxIcon.Asterisk);
				 uCmbExtMovAcctHdr.Focus();
				 return;
			}

			if(txtUSHRefNo.Text.Equals(""))
			{
				MessageBox.Show("Ref No is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				txtUSHRefNo.Focus();
				return;
			}
			
			if(lComplete)
			{
				MessageBox.Show("Task is completed. Access Denied.", "Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			if(!sql.GetContItem(txtVouNo.Text))
			{
				MessageBox.Show("Please key in unstuffing container information","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			if(!sql.ChkUnStuffContCFS(txtVouNo.Text))
			{
				MessageBox.Show("Container Location already set as CFS, please check Container Info","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}
			

			lProcess = true;

			// The container number is cleared first, so the header save, which moves focus to that
			// field, leaves it empty.
			txtCDContNo.Text ="";
			if (!SaveRecordHeader())
			{
				lProcess = false;
				MessageBox.Show(sql.GetErrorMsg);		 			
			}
			else
			{
				// When the extra movement step fails, the method returns here without the
				// out-for-unstuffing update, the logs or the message.
				if (!UpdExtraMovement()) return;
				
				if(lProcess)
				{
					string sType = "INSERT";
					if(!sql.UpdateOutForUnstuffingSqlCmd(sType,txtSCNNo.Text,txtVouNo.Text, System.DateTime.Now))
					{
						MessageBox.Show(sql.GetErrorMsg);		 								
					}
					else
					{
						refsql.UpdateUserLogs("UnStuffing","(PROCESS) UnStuffing details for refno : "+txtVouNo.Text + ", SCN :"+txtSCNNo.Text);		 			

					}
					refsql.UpdateUserLogs("Extra Movement","(UNSTUFF) Extra Movement details for refno : "+txtVouNo.Text + ", SCN :"+txtSCNNo.Text);		 			

					btnProccess.Enabled= false;
				
				}
				
				MessageBox.Show("Process update on "+lblProcessOn.Text+" ");
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// can check it active row is null - undeleted  row.
			//since on errors not trap, this will prevent errors
			System.Windows.Forms.DialogResult choice;
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow;
			string sString; 
			// Deleting is refused once the loaded record was processed or completed. bProcessed
			// and bCompleted are set in LoadXmlData and by Search, so a job processed in this
			// session can still be deleted.
			if (!bProcessed && !bCompleted)
			{
				choice = MessageBox.Show("Are you sure you want to delete?",
					"",MessageBoxButtons.YesNo);
				
				if (choice == DialogResult.Yes) 
				{
					// The DELETE targets the container number in the text box, not the active grid
					// row; the items are then reloaded and rebound so the grid matches the
					// database.
					aRow =dbGrid.ActiveRow;
						
					sString="";				
					sString= " Delete from unstuffItem where refNo = '"+SqlQuote(txtVouNo.Text)+"' and containerno = '"+SqlQuote(txtCDContNo.Text)+"' ";
					if(sql.ExecuteNonQuery(sString))
					{
						if (sql.OpenUnstuffingItem(" where refno = '"+SqlQuote(txtVouNo.Text)+"' "))
						{
							dbGrid.DataSource = sql.dsUser.Tables["UNSTUFFINGITEM"];
							dbGrid.DataBind();
							dbGrid.Refresh();				
						}
					}
					else
						MessageBox.Show("Please select a Record to Delete!");
				}
			}
			else
				MessageBox.Show("This container already complete.Access Denied...");
			
		}

		/// <summary>
		/// In EDIT mode a record loaded as complete needs confirmation. Container number and cargo
		/// type are required. Any failed item save is reported as "Container Already Exist!"; a
		/// success clears the container number for the next entry.
		/// </summary>
		private void btnItmSave_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DialogResult choice;
			if(this.EditMode.Equals("EDIT"))
			{
				if (bCompleted)
				{
					choice = MessageBox.Show("Task is completed, are you sure you want to save?","Task Completed",MessageBoxButtons.YesNo);
				
					if (choice == DialogResult.No) 
					{
						return;
					}
				}
			}		
			if(txtCDContNo.Text.Equals(""))
			{
				MessageBox.Show("Container No is Mandatory");
				txtCDContNo.Focus();
			}
			else if(txtCargoType.Text.Equals(""))
			{
				MessageBox.Show("Cargo Type is Mandatory");
				txtCDContNo.Focus();
			}
			else
			{
				//save detail
				if (!this.SaveRecordItem())
				{
					MessageBox.Show("Container Already Exist!");		 			
					txtCDContNo.Focus();
				}
				else
				{
					MessageBox.Show("Record saved...");
					txtCDContNo.Text ="";
				}
			lSave=false;
			} 
		}


		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();			
		}
		
		/// <summary>
		/// Starts a new job: it clears the screen, re-enables the action buttons and takes a new
		/// voucher number from the running number service. It then opens the header and items for
		/// that number, so that later saves find or add rows there. If no number is issued, the
		/// voucher box stays empty from `LoadNullData`.
		/// </summary>
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			string refno="";
			this.LoadNullData();
			EnabledAllButton();
			txtUSHRefNo.Focus();
			bool trans = refsql.GetServRunno(ref refno);
			if (!trans) 
				MessageBox.Show(refsql.GetErrorMsg);
			else
			{
				txtVouNo.Text= refno;
			}
			lProcess =false;
			lComplete =  false;

			EditMode = "NEW";
			Filter = "Where refno = '"+SqlQuote(txtVouNo.Text)+"' ";
			if (sql.OpenUnstuffingHeader(Filter))
			{
				if (sql.OpenUnstuffingItem(Filter))
				{
					dbGrid.DataSource = sql.dsUser.Tables["UNSTUFFINGITEM"];
					dbGrid.DataBind();
				}
				else
				{
					MessageBox.Show(sql.GetErrorMsg);
				}
			}
			else
			{
				MessageBox.Show(sql.GetErrorMsg);
			}
		}

		/// <summary>
		/// Re-enables the lookups and the item, Process and Complete buttons, which Process and
		/// Complete disable on success.
		/// </summary>
		private void EnabledAllButton()
		{
			btnLookSCN.Enabled =true;
			btnLookCDCont.Enabled =true ;
			btnLookCargoType.Enabled = true;
			
			btnItemSave.Enabled =true;
			btnDelete.Enabled=true;

			btnProccess.Enabled= true;
			btnComplete.Enabled = true;
	
		}

		/// <summary>
		/// Searches by the document reference (doc_no), not by voucher number, and shows the first
		/// matching header; the local `Filter` hides the form field of the same name. `EditMode` is
		/// left as it was.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string Filter="";
			string scn="",refno="";

			if(txtSCRefNo.Text.Equals(""))
				MessageBox.Show("Please select refference no");
			else
			{
				Filter = " where doc_no = '"+SqlQuote(txtSCRefNo.Text)+"' ";
				if(!sql.OpenUnstuffingHeader(Filter))
				{
					MessageBox.Show(sql.GetErrorMsg);
				}
				else
				{
					DataRow[] Rows=  sql.dsUser.Tables["UNSTUFFINGHDR"].Select();
					if (Rows.Length >0)
					{
						this.LoadNullData();
						DataRow Row = Rows[0];

						scn = Row["scn"].ToString();
						refno = Row["refNo"].ToString();
						txtVouNo.Text= Row["refNo"].ToString();
						txtSCNNo.Text= Row["scn"].ToString();
						txtUSHRefNo.Text = Row["doc_no"].ToString();
						uCmbContractor.Value = Row["contractor"].ToString();
						uCmbImporter.Value = Row["importer"].ToString();
						uCmbUSAcctHdr.Value = Row["AcctHolder"].ToString();
						txtRemark.Text = Row["remark"].ToString();
						uCmbSA.Value = Row["shipAgent"].ToString();
						// `Equals(true)` compares boxed values, so a null column gives false for
						// both the processed and the completed flags.
						bProcessed = Row["unstuffed"].Equals(true);
						lProcess = Row["unstuffed"].Equals(true);
						bCompleted = Row["completed"].Equals(true);
						lComplete = Row["completed"].Equals(true);

						if(Row["unstuffOn"].ToString() !="")
						{
							System.DateTime dt = Convert.ToDateTime(Row["unstuffOn"].ToString());
							lblProcessOn.Text = dt.ToString("dd/MM/yyyy hh:mm tt");
						}

						if(Row["CompletedOn"].ToString() !="")
						{
							System.DateTime dt = Convert.ToDateTime(Row["CompletedOn"].ToString());
							lblCompleteOn.Text = dt.ToString("dd/MM/yyyy hh:mm tt");
						}

						// Only the exact text "False" clears the check box; a null column converts
						// to "" and so leaves it checked.
						if(Row["urgent"].ToString().Equals(bool.FalseString))
							chkUrgent.Checked=false;
						else
							chkUrgent.Checked=true;
						
						// The extra movement holder is not stored on the unstuffing header; it is
						// read back from the extra movement header linked by stuffrefNo.
						Filter = " where stuffrefNo = '"+SqlQuote(refno)+"'  ";
						if(!sql.OpenExtraMovement(Filter))
						{
							MessageBox.Show(sql.GetErrorMsg);
						}
						else
						{
							DataRow[] Rows1 =  sql.dsUser.Tables["ExtraHdr"].Select();
							if (Rows1.Length >0)
							{
								DataRow Row1 = Rows1[0];
								uCmbExtMovAcctHdr.Value = Row1["AcctHolder"].ToString();
							}
						}
						Filter = " where refNo = '"+SqlQuote(refno)+"'  ";
						if(!sql.OpenUnstuffingItem(Filter))
						{
							MessageBox.Show(sql.GetErrorMsg);
						}
						else
						{
							dbGrid.DataSource = sql.dsUser.Tables["UNSTUFFINGITEM"];
							dbGrid.DataBind();
						}	
							
						txtUSHRefNo.Focus();
					}
					else
					{
						MessageBox.Show("No Record Found!");
						txtSCRefNo.Focus();
					}
					
				}	
			}
		}

		/// <summary>
		/// Checks Ref No, then the unstuffing holder, then the extra movement holder, focusing the
		/// first empty one; unlike the remark check, the voucher number is not tested.
		/// </summary>
		private bool CheckHeaderMandatory()
		{
			if(txtUSHRefNo.Text.Equals(""))
			{
				MessageBox.Show("Ref. No. is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				txtUSHRefNo.Focus();
				return false;
			}
			else if(uCmbUSAcctHdr.Text.Equals(""))
			{
				MessageBox.Show("Unstuffing Account Holder is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				uCmbUSAcctHdr.Focus();
				return false;
			}
			else if(uCmbExtMovAcctHdr.Text.Equals(""))
			{
				MessageBox.Show("Extra Movement Account Holder is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				uCmbExtMovAcctHdr.Focus();
				return false;
			}

			return true;
		}
		/// <summary>
		/// Saves the header and, while the job is processed but not complete, refreshes the extra
		/// movement; after completion the Complete button has already pushed it.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckHeaderMandatory()) return;
				if (!this.SaveRecordHeader())
				{
				}
				else
				{
					if(lProcess && !lComplete)
					{
						UpdExtraMovement();

					}
					MessageBox.Show("Record is save now.");
				}
			}

			catch(Exception ex)
			{
				MessageBox.Show("Fail to save..."+ex.Message);
			}
		}

		/// <summary>
		/// Empty input is ignored, and checks run only in NEW mode. The number must match a current
		/// LCL container, otherwise the field is cleared and size resets to "20". A match fills
		/// location, size ("" becomes "0"), box operator, cycle and status.
		/// </summary>
		private void txtCDContNo_Validated(object sender, System.EventArgs e)
		{
			if (txtCDContNo.Text.Trim() =="") return;
			if (EditMode.Equals("NEW"))
			{
				if(txtCDContNo.Text =="")
				{
					txtCDContNo.Text="";
					uCmbContSize.Text = "20";
					_cycleno ="";
					_contStatus ="";
					uCmbBO.Value = ""; 
					txtCDContNo.Focus();
				}
				else
				{
					// Check whether the CDONo already exist
					DataRow[] Rows = dsContainer.Tables[0].Select("Code = '"+SqlQuote(txtCDContNo.Text)+"'");
					if (Rows.Length == 0)
					{
						MessageBox.Show("Invalid Container No or Container's status is not LCL...");
						txtCDContNo.Text="";
						uCmbContSize.Text = "20";
						_cycleno ="";
						_contStatus ="";
						txtLocation.Text="";
						uCmbBO.Value = ""; 
						txtCDContNo.Focus();
					}
					else
					{
						// if found, get the corresponding size of the container
						DataRow Row = Rows[0];
						txtLocation.Text = Row["Location"].ToString();
						txtCDContNo.Text = Row["code"].ToString();
						uCmbContSize.Text = Row["size"].ToString() =="" ?"0":Row["size"].ToString();
						uCmbBO.Value = Row["name"].ToString();
						lbCycle.Text = Row["cycleno"].ToString();
						_contStatus = Row["Status"].ToString();
					}
				}
			}
		}
		
	#endregion
		#endregion

		#region "Summary"

		/// <summary>
		/// Adds the custom container summary once; the early return stops repeated calls from
		/// stacking summaries on the band.
		/// </summary>
		private void DbGridSummary()
		{
			Infragistics.Win.UltraWinGrid.UltraGridBand band = dbGrid.DisplayLayout.Bands[0];
			if (band.Summaries.Count > 0) return;
							   
			Infragistics.Win.UltraWinGrid.SummarySettings iSummary = null;
			iSummary = band.Summaries.Add(Infragistics.Win.UltraWinGrid.SummaryType.Custom, utralsumm,band.Columns["SIZE"],Infragistics.Win.UltraWinGrid.SummaryPosition.UseSummaryPositionColumn, null);
			iSummary.SummaryPosition = Infragistics.Win.UltraWinGrid.SummaryPosition.Right;
			// A count of 12 shows "Total Container = 12 Unit". Under "#####" a numeric zero
			// formats as an empty string, so nothing appears between "=" and "Unit".
			iSummary.DisplayFormat = "Total Container = {0:#####} Unit";
			iSummary.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
			iSummary.Appearance.ForeColor = System.Drawing.Color.Maroon;
			iSummary.Appearance.BackColor = System.Drawing.Color.Ivory;
			string s = dbGrid.Rows.SummaryValues.Count.ToString();
			        
			band.Override.BorderStyleSummaryValue = Infragistics.Win.UIElementBorderStyle.Dotted ;
			band.Override.BorderStyleRow =Infragistics.Win.UIElementBorderStyle.Dotted;
			band.Override.SummaryFooterAppearance.BackColor = System.Drawing.Color.White;
			band.Override.SummaryFooterCaptionAppearance.BackColor = System.Drawing.Color.White;
			band.SummaryFooterCaption = "Summary";
			

		}
	
		#region "Summary"
		/// <summary>
		/// Copies the per-size counts from the summary into the hidden hdr labels, which the
		/// Closing handler reads back.
		/// </summary>
		private void OnSummary(GridSummaryValue summ)
		{
			hdr20.Text = summ.n20.ToString();
			hdr40.Text = summ.n40.ToString();
			hdr45.Text = summ.n45.ToString();
		}
		#endregion

		#endregion
		#region Close Form
		/// <summary>
		/// Closing is never cancelled. The counts are read first, then the user may save, and in
		/// every case no20/no40 are written to the header and listeners get all three counts.
		/// </summary>
		private void frmUnStuffEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

			int n20 = util.Conv2Int(hdr20.Text);
			int n40 = util.Conv2Int(hdr40.Text);
			int n45 = util.Conv2Int(hdr45.Text);

			DialogResult result;
			result = MessageBox.Show("Save before Exit?",
				"Confirmation",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);
			
if (result == DialogResult.Yes)
				{
							try
				{
					// The same save steps as the Save button, but without the mandatory field
					// check.
					if (!this.SaveRecordHeader())
					{
					}
					else
					{
						if(lProcess && !lComplete)
						{
							UpdExtraMovement();

						}
						MessageBox.Show("Record is save now.");
					}
				}

				catch(Exception ex)
				{
					MessageBox.Show("Fail to save..."+ex.Message);
				}


				}
			// The counts are written and listeners are told about the close after the user has
			// answered the save question, whatever the answer.
			string sUpdate = "UPDATE UNSTUFFHDR SET no20='"+SqlQuote(hdr20.Text)+"',no40='"+SqlQuote(hdr40.Text)+"'  WHERE  REFNo='"+SqlQuote(txtVouNo.Text)+"'";
			if(!sql.ExecuteNonQuery(sUpdate))
				MessageBox.Show(sql.GetErrorMsg);
				if(OnStuffItmClosed!=null)
				OnStuffItmClosed(txtVouNo.Text,n20,n40,n45);

		}
		#endregion
		#region "Common Function"

		private void RefreshListing()
		{
			if(onStuffListChange!=null)
				onStuffListChange();
		}

		/// <summary>
		/// Doubles single quotes for SQL string literals, so A'B becomes A''B; null gives "".
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		#endregion
		#region "KEYDOWN ACTIONS"

		/// <summary>
		/// Enter moves focus to the next tab stop, wrapping around and searching nested controls.
		/// If it lands on a Button it moves on again, so Enter skips over buttons instead of
		/// stopping on them.
		/// </summary>
		private void CommonKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.SelectNextControl((Control)sender, true, true, true, true);
				if (this.ActiveControl.GetType().Name =="Button")
					CommonKeyDown(this.ActiveControl, e);
			}
		}

		// Top
		private void btnLookSCRef_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnNew_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
			
		}

		private void btnSave_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
			
		}

		private void btnExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
			
		}

		private void btnSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
			
		}

	
		// Unstuffing Hdr
		private void txtVouNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtUSHRefNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
	
		}


		private void txtSCNNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnLookSCN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}


		private void uCmbContractor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
			
		}

		private void uCmbImporter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void uCmbUSAcctHdr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void uCmbExtMovAcctHdr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtRemark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}


		// Container Detail

		private void txtCDContNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnLookCDCont_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void uCmbContSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void uCmbBO_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		// Save and delete

		private void btnSaveItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		
		private void btnDelItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void uCmbForwarder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}


		private void txtCargoMark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtCargoType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnLookCargoType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtIDENo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtNoOfLotPkgs_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtTon_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtMeasurement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnItemSave_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void btnDelete_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		#endregion
		#region "EVENT KEY - TEXTBOX"

		private void txtSCRefNo_KeyDown(object sender, KeyEventArgs e)
		{
		
			FilterTextKeyDown(sender, e);
		}

		/// <summary>
		/// Enter in the reference search box runs the search directly.
		/// </summary>
		private void FilterTextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				btnSearch_Click(sender, e);
			}
		}

		#endregion

		/// <summary>
		/// Runs on every keystroke: an exact ship call match fills shipping agent, vessel and the
		/// raw ETA/ETD text, and any other text clears them. Validation later replaces the dates
		/// with formatted ones.
		/// </summary>
		private void txtSCNNo_TextChanged(object sender, EventArgs e)
		{
			DataRow Row;
			Row = dsSCN.Tables["SHIPMOVEIN"].Rows.Find(txtSCNNo.Text);
			if (Row !=null)
			{
				uCmbSA.Value = Row["SA"].ToString();
				uCmbVessel.Value = Row["vessel_ID"].ToString();
				txtETA.Text = Row["ETA"].ToString();
				txtETD.Text = Row["ETD"].ToString();
			}
			else
			{
				uCmbSA.Value = "";
				uCmbVessel.Value = "";
				txtETA.Text = "";
				txtETD.Text = "";
			}
		}
		/// <summary>
		/// Shows the code from column 3 of the selected account holder row, but only when the
		/// combo's value matches a TRADER1 code; empty combo text leaves the box unchanged.
		/// </summary>
		private void LoadlblUnstuffAcctCode()
		{
			DataRow[] Row;
			if (uCmbUSAcctHdr.Text!="")
			{
				Row = dsRef.Tables["TRADER1"].Select("Code='" +uCmbUSAcctHdr.Value+"'");

					if(Row.Length >0)
					{
						lblUnstuffAcct.Text =(this.uCmbUSAcctHdr.SelectedRow.Cells[3].Value).ToString();
					}
					else
					{
						lblUnstuffAcct.Text="";
					}
			}
		}
		private void LoadlblExMoveAcctCode()
		{
			DataRow[] Row;
			if (uCmbExtMovAcctHdr.Text!="")
			{
				Row = dsRef.Tables["TRADER1"].Select("Code='" +uCmbExtMovAcctHdr.Value+"'");

					if(Row.Length >0)
					{
						lblExMoveAcct.Text = (this.uCmbExtMovAcctHdr.SelectedRow.Cells[3].Value).ToString();
					}
					else
					{
						lblExMoveAcct.Text="";
					}
			}
		}

		private void uCmbExtMovAcctHdr_TextChanged(object sender, EventArgs e)
		{
			LoadlblExMoveAcctCode();
		}

		/// <summary>
		/// Letters are taken over: each is appended upper-cased to the text and the caret moves to
		/// the end, so typing "ab" gives "AB".
		/// </summary>
		private void uCmbUSAcctHdr_KeyPress(object sender, KeyPressEventArgs e)
		{
			
			if (char.IsLetter(e.KeyChar))
			{
				e.Handled = true;
				string mychar = e.KeyChar.ToString();
				this.uCmbUSAcctHdr.Text = this.uCmbUSAcctHdr.Text + mychar.ToUpper();
				uCmbUSAcctHdr.Textbox.SelectionStart = uCmbUSAcctHdr.Text.Length;

			}	
				
		}
	}
}
