/*
 * Runs the entry screen for a change-status voucher. A voucher is a header (voucher and reference
 * numbers, ship call, importer, account holder, remark, chargeable flag) plus a list of containers
 * whose status is to change. Load fills the combos from refsql, shows the header passed in through
 * unstuffxml, and loads that voucher into the CHGSTATUSHDR and CHGSTATUSITEM tables of sql.dsUser;
 * every later save, delete and reload works on those tables, and the grid is bound to them.
 * Headers are saved by the Save button, by confirming and whenever the remark box is left, and
 * items are saved one at a time once they pass the container master and status checks. Confirming
 * runs the stored procedure when the items' status is FCL or MT and then saves the header, marking
 * it completed only if the procedure ran; after that, the non-blank lblProcessOn refuses further
 * confirms and deletes. Closing the form raises onContListChange.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.MSSqlConnect;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.XML;
using SolvoRio.SyriTia.Sql;
using SolvoRio.AccessRight.Access;
using SolvoRio.Report;
using SolvoRio.SyriTia.Yard;

namespace SolvoRio.SyriTia.Operations.ChangeStatus
{
	/// <summary>
	/// Load reads the voucher from unstuffxml, so the code that opens this form must fill
	/// unstuffxml before showing it. The form keeps its working state in fields and in the tables
	/// of sql.dsUser rather than passing values between handlers.
	/// </summary>
	public class ChangeStatusEntry : System.Windows.Forms.Form
	{
		/// <summary>
		/// Raised with no arguments from the Closing handler, through RefreshListing, so listeners
		/// can reload their container list; when no listener is attached nothing is raised.
		/// </summary>
		public event ContListOnChangeDeleg onContListChange;

		private System.Windows.Forms.ComboBox cmbContSize;
		private System.Windows.Forms.TextBox txtContainerNo;
		private System.Windows.Forms.TextBox txtLocation;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbOperator;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Button btnProcess;
		private System.Windows.Forms.Label lblProcessOn;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnRefNo;
		private System.Windows.Forms.TextBox txtDocNo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.TextBox txtRefNo;
		private System.Windows.Forms.Button btnSCN;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtSCN;
		private System.Windows.Forms.TextBox txtVoucherno;
		private System.Windows.Forms.Label lbMsg;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lSubmit;
		private System.Windows.Forms.Label lbCycle;
		private System.Windows.Forms.Label hdr20;
		private System.Windows.Forms.Label hdr40;
		private System.Windows.Forms.Label hdr45;
		private System.Windows.Forms.Label lblETD;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblETA;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnSaveItem;
		private System.Windows.Forms.Button btnDelItem;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button btnCont;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.DateTimePicker dSubmit;
		private Infragistics.Win.UltraWinGrid.UltraCombo lblVessel;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbExporter;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbAcct;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private System.Windows.Forms.CheckBox chkCharge;
		private System.Windows.Forms.Label lblAcctHolderCode;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnSaveHdr;
		private System.Windows.Forms.Button btnNewHdr;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Label cmbStatusOld;
		private System.Windows.Forms.Label cmbStatusNew;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbSA;

		public string ShipCallNo
		{
			set { _scn = value; }
		}

		public string RefNo
		{
			set { _refno = value; }
		}
		
		public bool bSaveRec = false;
		public AccessRights right = new AccessRights();
		/// <summary>
		/// Read only when building the user log text, where true writes NEW and false writes
		/// UPDATE; this class never sets it.
		/// </summary>
		internal bool lAdd = false;
		internal bool lDel = false;
		/// <summary>
		/// Cycle number of the container last picked by lookup or accepted by Checking;
		/// SaveRecordItem copies it into the next item row it writes.
		/// </summary>
		internal string _cycleno = "";
		/// <summary>
		/// Current status of that same container, taken from the container master; it becomes the
		/// item's contstatus, which ContainerStatusChecking compares and btnProcess_Click reads
		/// back as the voucher's old status.
		/// </summary>
		internal string	_contStatus = "";
		internal string _refno =  "";
		internal string _scn = "";
		/// <summary>
		/// Holds EDIT when a typed reference number matched a saved header and NEW after the New
		/// button; it is empty before either. SaveRecordHeader treats only the exact text EDIT
		/// differently, so empty behaves like NEW.
		/// </summary>
		internal string _editMode = "";
		/// <summary>
		/// Holds the connection and dsUser, whose CHGSTATUSHDR and CHGSTATUSITEM tables are the
		/// form's working copy of the voucher; Load points refsql at the same connection.
		/// </summary>
		public ChgStatusSql sql = new ChgStatusSql();
		public RefTableSql refsql = new RefTableSql();
		/// <summary>
		/// Source of the header shown at Load: voucher number, reference, parties, ship call,
		/// statuses and completion time.
		/// </summary>
		public UnstuffInfo unstuffxml = new UnstuffInfo();
		private Utility u = new Utility();
		internal DataSet ds = new DataSet("REF");
		internal DataSet dsCont = new DataSet("REF");
		/// <summary>
		/// Ship call list for the SCN lookup; Load keys its SHIPMOVEIN table on Code.
		/// </summary>
		internal DataSet dsSCN = new DataSet("REF");
		/// <summary>
		/// All current containers. It feeds the container lookup and is the master list that
		/// Checking validates typed container numbers against, through its first table's Code
		/// column.
		/// </summary>
		internal DataSet dsContainer = new DataSet("REF");
		internal	DataSet dsPackage = new DataSet("REF");
		internal	DataSet dsBox = new DataSet("REF");
		internal	DataSet dsCargo = new DataSet("REF");
		/// <summary>
		/// Reference numbers offered by the reference lookup button.
		/// </summary>
		internal DataSet dsRefNo = new DataSet("REF");
		/// <summary>
		/// Trader and vessel tables loaded by SetComBoxVar: TRADER for the agent and importer
		/// combos, TRADER1 for the account holder combo and its code label, and VesselIn for the
		/// vessel combo.
		/// </summary>
		internal DataSet dsRef  = new DataSet("REF");
		public bool bSaved = false;
		/// <summary>
		/// While true, SaveRecordHeader writes the current time as CompletedOn and shows that time
		/// in lblProcessOn.
		/// </summary>
		public bool lComplete = false;
		public bool lProcess = false;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ChangeStatusEntry()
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
			this.lblTop = new System.Windows.Forms.Label();
			this.uCmbOperator = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.cmbContSize = new System.Windows.Forms.ComboBox();
			this.txtContainerNo = new System.Windows.Forms.TextBox();
			this.panel6 = new System.Windows.Forms.Panel();
			this.btnProcess = new System.Windows.Forms.Button();
			this.lblProcessOn = new System.Windows.Forms.Label();
			this.dSubmit = new System.Windows.Forms.DateTimePicker();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnRefNo = new System.Windows.Forms.Button();
			this.txtDocNo = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblAcctHolderCode = new System.Windows.Forms.Label();
			this.chkCharge = new System.Windows.Forms.CheckBox();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.txtRefNo = new System.Windows.Forms.TextBox();
			this.btnSCN = new System.Windows.Forms.Button();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.txtSCN = new System.Windows.Forms.TextBox();
			this.txtVoucherno = new System.Windows.Forms.TextBox();
			this.uCmbAcct = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.uCmbExporter = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.lbMsg = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.cmbStatusNew = new System.Windows.Forms.Label();
			this.cmbStatusOld = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.uCmbSA = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.lblVessel = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.lSubmit = new System.Windows.Forms.Label();
			this.lbCycle = new System.Windows.Forms.Label();
			this.hdr20 = new System.Windows.Forms.Label();
			this.hdr40 = new System.Windows.Forms.Label();
			this.hdr45 = new System.Windows.Forms.Label();
			this.lblETD = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblETA = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnSaveItem = new System.Windows.Forms.Button();
			this.btnDelItem = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.btnCont = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSaveHdr = new System.Windows.Forms.Button();
			this.btnNewHdr = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).BeginInit();
			this.panel6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uCmbAcct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbExporter)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblVessel)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTop
			// 
			this.lblTop.BackColor = System.Drawing.Color.CadetBlue;
			this.lblTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTop.ForeColor = System.Drawing.Color.White;
			this.lblTop.Location = new System.Drawing.Point(0, 0);
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(816, 26);
			this.lblTop.TabIndex = 37;
			this.lblTop.Text = "Change Container Status Entries Screen";
			// 
			// uCmbOperator
			// 
			this.uCmbOperator.AutoSize = false;
			this.uCmbOperator.DisplayLayout.UseFixedHeaders = true;
			this.uCmbOperator.DisplayMember = "";
			this.uCmbOperator.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbOperator.Enabled = false;
			this.uCmbOperator.Location = new System.Drawing.Point(120, 88);
			this.uCmbOperator.Name = "uCmbOperator";
			this.uCmbOperator.Size = new System.Drawing.Size(186, 21);
			this.uCmbOperator.TabIndex = 228;
			this.uCmbOperator.ValueMember = "";
			this.uCmbOperator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbOperator_KeyDown);
			this.uCmbOperator.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbOperator.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbOperator_InitializeLayout);
			// 
			// txtLocation
			// 
			this.txtLocation.Enabled = false;
			this.txtLocation.ForeColor = System.Drawing.Color.Maroon;
			this.txtLocation.Location = new System.Drawing.Point(120, 114);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(86, 20);
			this.txtLocation.TabIndex = 229;
			this.txtLocation.Text = "";
			this.txtLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocation_KeyDown);
			// 
			// cmbContSize
			// 
			this.cmbContSize.Enabled = false;
			this.cmbContSize.ForeColor = System.Drawing.Color.Maroon;
			this.cmbContSize.Items.AddRange(new object[] {
															 "20",
															 "40",
															 "45"});
			this.cmbContSize.Location = new System.Drawing.Point(120, 62);
			this.cmbContSize.Name = "cmbContSize";
			this.cmbContSize.Size = new System.Drawing.Size(54, 21);
			this.cmbContSize.TabIndex = 227;
			this.cmbContSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbContSize_KeyDown);
			// 
			// txtContainerNo
			// 
			this.txtContainerNo.BackColor = System.Drawing.Color.LavenderBlush;
			this.txtContainerNo.ForeColor = System.Drawing.Color.Maroon;
			this.txtContainerNo.Location = new System.Drawing.Point(120, 36);
			this.txtContainerNo.Name = "txtContainerNo";
			this.txtContainerNo.Size = new System.Drawing.Size(108, 20);
			this.txtContainerNo.TabIndex = 7;
			this.txtContainerNo.Text = "";
			this.txtContainerNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContainerNo_KeyDown);
			this.txtContainerNo.Validated += new System.EventHandler(this.ContNoValidated);
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.btnProcess);
			this.panel6.Controls.Add(this.lblProcessOn);
			this.panel6.Controls.Add(this.dSubmit);
			this.panel6.Location = new System.Drawing.Point(424, 32);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(384, 72);
			this.panel6.TabIndex = 134;
			// 
			// btnProcess
			// 
			this.btnProcess.BackColor = System.Drawing.Color.White;
			this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnProcess.ForeColor = System.Drawing.Color.Maroon;
			this.btnProcess.Location = new System.Drawing.Point(256, 8);
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.Size = new System.Drawing.Size(112, 56);
			this.btnProcess.TabIndex = 206;
			this.btnProcess.Text = "Confirmed Change Status";
			this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
			// 
			// lblProcessOn
			// 
			this.lblProcessOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProcessOn.ForeColor = System.Drawing.Color.Maroon;
			this.lblProcessOn.Location = new System.Drawing.Point(16, 16);
			this.lblProcessOn.Name = "lblProcessOn";
			this.lblProcessOn.Size = new System.Drawing.Size(232, 40);
			this.lblProcessOn.TabIndex = 205;
			// 
			// dSubmit
			// 
			this.dSubmit.CustomFormat = "dd/MM/yyyy";
			this.dSubmit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dSubmit.Location = new System.Drawing.Point(24, 40);
			this.dSubmit.Name = "dSubmit";
			this.dSubmit.Size = new System.Drawing.Size(84, 20);
			this.dSubmit.TabIndex = 203;
			this.dSubmit.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.LightYellow;
			this.groupBox3.Controls.Add(this.btnSearch);
			this.groupBox3.Controls.Add(this.btnRefNo);
			this.groupBox3.Controls.Add(this.txtDocNo);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.Color.Navy;
			this.groupBox3.Location = new System.Drawing.Point(8, 32);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 72);
			this.groupBox3.TabIndex = 1000;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Searching Criteria";
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.White;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearch.ForeColor = System.Drawing.Color.Maroon;
			this.btnSearch.Location = new System.Drawing.Point(182, 46);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(62, 20);
			this.btnSearch.TabIndex = 136;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnRefNo
			// 
			this.btnRefNo.BackColor = System.Drawing.Color.SteelBlue;
			this.btnRefNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefNo.ForeColor = System.Drawing.Color.LightBlue;
			this.btnRefNo.Location = new System.Drawing.Point(220, 22);
			this.btnRefNo.Name = "btnRefNo";
			this.btnRefNo.Size = new System.Drawing.Size(28, 20);
			this.btnRefNo.TabIndex = 132;
			this.btnRefNo.TabStop = false;
			this.btnRefNo.Click += new System.EventHandler(this.btnRefNo_Click);
			// 
			// txtDocNo
			// 
			this.txtDocNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDocNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtDocNo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtDocNo.Location = new System.Drawing.Point(90, 22);
			this.txtDocNo.MaxLength = 30;
			this.txtDocNo.Name = "txtDocNo";
			this.txtDocNo.Size = new System.Drawing.Size(124, 20);
			this.txtDocNo.TabIndex = 200;
			this.txtDocNo.Text = "";
			this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDocNo_KeyDown);
			this.txtDocNo.TextChanged += new System.EventHandler(this.txtDocNo_TextChanged);
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label7.Location = new System.Drawing.Point(8, 24);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(78, 15);
			this.label7.TabIndex = 202;
			this.label7.Text = "Reference No.";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Honeydew;
			this.groupBox1.Controls.Add(this.lblAcctHolderCode);
			this.groupBox1.Controls.Add(this.chkCharge);
			this.groupBox1.Controls.Add(this.txtRemark);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.label28);
			this.groupBox1.Controls.Add(this.txtRefNo);
			this.groupBox1.Controls.Add(this.btnSCN);
			this.groupBox1.Controls.Add(this.label29);
			this.groupBox1.Controls.Add(this.label30);
			this.groupBox1.Controls.Add(this.txtSCN);
			this.groupBox1.Controls.Add(this.txtVoucherno);
			this.groupBox1.Controls.Add(this.uCmbAcct);
			this.groupBox1.Controls.Add(this.uCmbExporter);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Navy;
			this.groupBox1.Location = new System.Drawing.Point(8, 112);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 184);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Stuffing Header";
			// 
			// lblAcctHolderCode
			// 
			this.lblAcctHolderCode.BackColor = System.Drawing.Color.White;
			this.lblAcctHolderCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAcctHolderCode.Location = new System.Drawing.Point(116, 140);
			this.lblAcctHolderCode.Name = "lblAcctHolderCode";
			this.lblAcctHolderCode.Size = new System.Drawing.Size(132, 18);
			this.lblAcctHolderCode.TabIndex = 1002;
			this.lblAcctHolderCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkCharge
			// 
			this.chkCharge.Location = new System.Drawing.Point(312, 28);
			this.chkCharge.Name = "chkCharge";
			this.chkCharge.Size = new System.Drawing.Size(82, 18);
			this.chkCharge.TabIndex = 1001;
			this.chkCharge.Text = "Chargeable";
			// 
			// txtRemark
			// 
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(116, 160);
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(262, 20);
			this.txtRemark.TabIndex = 6;
			this.txtRemark.Text = "";
			this.txtRemark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemark_KeyDown);
			this.txtRemark.Leave += new System.EventHandler(this.txtRemark_Leave);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Location = new System.Drawing.Point(62, 162);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(50, 18);
			this.label12.TabIndex = 216;
			this.label12.Text = "Remarks";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label13.Location = new System.Drawing.Point(30, 118);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(82, 16);
			this.label13.TabIndex = 214;
			this.label13.Text = "Account Holder";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label27
			// 
			this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label27.Location = new System.Drawing.Point(11, 96);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(100, 16);
			this.label27.TabIndex = 213;
			this.label27.Text = "Importer/Exporter";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label28
			// 
			this.label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label28.Location = new System.Drawing.Point(64, 50);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(48, 16);
			this.label28.TabIndex = 210;
			this.label28.Text = "Ref. No.";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtRefNo
			// 
			this.txtRefNo.BackColor = System.Drawing.Color.LavenderBlush;
			this.txtRefNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRefNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtRefNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRefNo.Location = new System.Drawing.Point(116, 48);
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Size = new System.Drawing.Size(188, 20);
			this.txtRefNo.TabIndex = 1;
			this.txtRefNo.Text = "";
			this.txtRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRefNo_KeyDown);
			// 
			// btnSCN
			// 
			this.btnSCN.BackColor = System.Drawing.Color.SteelBlue;
			this.btnSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSCN.ForeColor = System.Drawing.Color.LightBlue;
			this.btnSCN.Location = new System.Drawing.Point(218, 72);
			this.btnSCN.Name = "btnSCN";
			this.btnSCN.Size = new System.Drawing.Size(26, 20);
			this.btnSCN.TabIndex = 3;
			this.btnSCN.TabStop = false;
			this.btnSCN.Click += new System.EventHandler(this.btnSCN_Click);
			// 
			// label29
			// 
			this.label29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label29.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label29.Location = new System.Drawing.Point(42, 72);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(70, 16);
			this.label29.TabIndex = 211;
			this.label29.Text = "Ship Call No.";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label30
			// 
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label30.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label30.Location = new System.Drawing.Point(44, 28);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(68, 16);
			this.label30.TabIndex = 209;
			this.label30.Text = "Voucher No.";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtSCN
			// 
			this.txtSCN.BackColor = System.Drawing.Color.White;
			this.txtSCN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSCN.Location = new System.Drawing.Point(116, 72);
			this.txtSCN.Name = "txtSCN";
			this.txtSCN.Size = new System.Drawing.Size(98, 20);
			this.txtSCN.TabIndex = 2;
			this.txtSCN.Text = "";
			this.txtSCN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSCN_KeyDown);
			this.txtSCN.Validated += new System.EventHandler(this.SCNValidated);
			this.txtSCN.TextChanged += new System.EventHandler(this.txtSCN_TextChanged);
			// 
			// txtVoucherno
			// 
			this.txtVoucherno.BackColor = System.Drawing.Color.White;
			this.txtVoucherno.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtVoucherno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtVoucherno.Location = new System.Drawing.Point(116, 26);
			this.txtVoucherno.Name = "txtVoucherno";
			this.txtVoucherno.ReadOnly = true;
			this.txtVoucherno.Size = new System.Drawing.Size(98, 20);
			this.txtVoucherno.TabIndex = 1000;
			this.txtVoucherno.TabStop = false;
			this.txtVoucherno.Text = "";
			this.txtVoucherno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherno_KeyDown);
			// 
			// uCmbAcct
			// 
			appearance1.BackColor = System.Drawing.Color.LavenderBlush;
			appearance1.ForeColor = System.Drawing.Color.Black;
			this.uCmbAcct.Appearance = appearance1;
			appearance2.ForeColor = System.Drawing.Color.Navy;
			this.uCmbAcct.DisplayLayout.Appearance = appearance2;
			this.uCmbAcct.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbAcct.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbAcct.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbAcct.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbAcct.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance3.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance3.ForeColor = System.Drawing.Color.White;
			this.uCmbAcct.DisplayLayout.Override.HeaderAppearance = appearance3;
			appearance4.BackColor = System.Drawing.Color.Azure;
			this.uCmbAcct.DisplayLayout.Override.RowAlternateAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.Ivory;
			this.uCmbAcct.DisplayLayout.Override.RowAppearance = appearance5;
			this.uCmbAcct.DisplayLayout.UseFixedHeaders = true;
			this.uCmbAcct.DisplayMember = "";
			this.uCmbAcct.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbAcct.Location = new System.Drawing.Point(116, 118);
			this.uCmbAcct.Name = "uCmbAcct";
			this.uCmbAcct.Size = new System.Drawing.Size(262, 21);
			this.uCmbAcct.TabIndex = 5;
			this.uCmbAcct.ValueMember = "";
			this.uCmbAcct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbAcct_KeyDown);
			this.uCmbAcct.Validated += new System.EventHandler(this.uCmbAcct_Validated);
			this.uCmbAcct.TextChanged += new System.EventHandler(this.uCmbAcct_TextChanged);
			this.uCmbAcct.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbAcct_InitializeLayout);
			// 
			// uCmbExporter
			// 
			appearance6.ForeColor = System.Drawing.Color.Black;
			this.uCmbExporter.Appearance = appearance6;
			appearance7.ForeColor = System.Drawing.Color.Navy;
			this.uCmbExporter.DisplayLayout.Appearance = appearance7;
			this.uCmbExporter.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbExporter.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbExporter.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbExporter.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbExporter.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance8.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance8.ForeColor = System.Drawing.Color.White;
			this.uCmbExporter.DisplayLayout.Override.HeaderAppearance = appearance8;
			appearance9.BackColor = System.Drawing.Color.Azure;
			this.uCmbExporter.DisplayLayout.Override.RowAlternateAppearance = appearance9;
			appearance10.BackColor = System.Drawing.Color.Ivory;
			this.uCmbExporter.DisplayLayout.Override.RowAppearance = appearance10;
			this.uCmbExporter.DisplayLayout.UseFixedHeaders = true;
			this.uCmbExporter.DisplayMember = "";
			this.uCmbExporter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbExporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbExporter.Location = new System.Drawing.Point(116, 96);
			this.uCmbExporter.Name = "uCmbExporter";
			this.uCmbExporter.Size = new System.Drawing.Size(262, 21);
			this.uCmbExporter.TabIndex = 4;
			this.uCmbExporter.ValueMember = "";
			this.uCmbExporter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbExporter_KeyDown);
			this.uCmbExporter.Validated += new System.EventHandler(this.uCmbExporter_Validated);
			this.uCmbExporter.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbExporter_InitializeLayout);
			// 
			// lbMsg
			// 
			this.lbMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbMsg.BackColor = System.Drawing.Color.Transparent;
			this.lbMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbMsg.ForeColor = System.Drawing.Color.Maroon;
			this.lbMsg.Location = new System.Drawing.Point(648, 240);
			this.lbMsg.Name = "lbMsg";
			this.lbMsg.Size = new System.Drawing.Size(267, 56);
			this.lbMsg.TabIndex = 139;
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.Honeydew;
			this.groupBox4.Controls.Add(this.cmbStatusNew);
			this.groupBox4.Controls.Add(this.cmbStatusOld);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.ForeColor = System.Drawing.Color.Navy;
			this.groupBox4.Location = new System.Drawing.Point(424, 232);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(216, 64);
			this.groupBox4.TabIndex = 138;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Container Status";
			// 
			// cmbStatusNew
			// 
			this.cmbStatusNew.BackColor = System.Drawing.Color.LightSteelBlue;
			this.cmbStatusNew.Location = new System.Drawing.Point(118, 44);
			this.cmbStatusNew.Name = "cmbStatusNew";
			this.cmbStatusNew.Size = new System.Drawing.Size(50, 15);
			this.cmbStatusNew.TabIndex = 50;
			// 
			// cmbStatusOld
			// 
			this.cmbStatusOld.BackColor = System.Drawing.Color.LightSteelBlue;
			this.cmbStatusOld.Location = new System.Drawing.Point(118, 20);
			this.cmbStatusOld.Name = "cmbStatusOld";
			this.cmbStatusOld.Size = new System.Drawing.Size(50, 15);
			this.cmbStatusOld.TabIndex = 49;
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label1.Location = new System.Drawing.Point(44, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 14);
			this.label1.TabIndex = 48;
			this.label1.Text = "New Status";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label9.Location = new System.Drawing.Point(44, 22);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(68, 14);
			this.label9.TabIndex = 46;
			this.label9.Text = "Old Status";
			this.label9.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Honeydew;
			this.groupBox2.Controls.Add(this.uCmbSA);
			this.groupBox2.Controls.Add(this.lblVessel);
			this.groupBox2.Controls.Add(this.lSubmit);
			this.groupBox2.Controls.Add(this.lbCycle);
			this.groupBox2.Controls.Add(this.hdr20);
			this.groupBox2.Controls.Add(this.hdr40);
			this.groupBox2.Controls.Add(this.hdr45);
			this.groupBox2.Controls.Add(this.lblETD);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.lblETA);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.ForeColor = System.Drawing.Color.Navy;
			this.groupBox2.Location = new System.Drawing.Point(424, 112);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(384, 112);
			this.groupBox2.TabIndex = 137;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Vessel Information";
			// 
			// uCmbSA
			// 
			appearance11.ForeColor = System.Drawing.Color.Black;
			this.uCmbSA.Appearance = appearance11;
			appearance12.ForeColor = System.Drawing.Color.Navy;
			this.uCmbSA.DisplayLayout.Appearance = appearance12;
			this.uCmbSA.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbSA.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbSA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbSA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbSA.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance13.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance13.ForeColor = System.Drawing.Color.White;
			this.uCmbSA.DisplayLayout.Override.HeaderAppearance = appearance13;
			appearance14.BackColor = System.Drawing.Color.Azure;
			this.uCmbSA.DisplayLayout.Override.RowAlternateAppearance = appearance14;
			appearance15.BackColor = System.Drawing.Color.Ivory;
			this.uCmbSA.DisplayLayout.Override.RowAppearance = appearance15;
			this.uCmbSA.DisplayLayout.UseFixedHeaders = true;
			this.uCmbSA.DisplayMember = "";
			this.uCmbSA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbSA.Location = new System.Drawing.Point(112, 88);
			this.uCmbSA.Name = "uCmbSA";
			this.uCmbSA.ReadOnly = true;
			this.uCmbSA.Size = new System.Drawing.Size(222, 21);
			this.uCmbSA.TabIndex = 228;
			this.uCmbSA.ValueMember = "";
			// 
			// lblVessel
			// 
			appearance16.ForeColor = System.Drawing.Color.Black;
			this.lblVessel.Appearance = appearance16;
			appearance17.ForeColor = System.Drawing.Color.Navy;
			this.lblVessel.DisplayLayout.Appearance = appearance17;
			this.lblVessel.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.lblVessel.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.lblVessel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.lblVessel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.lblVessel.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance18.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance18.ForeColor = System.Drawing.Color.White;
			this.lblVessel.DisplayLayout.Override.HeaderAppearance = appearance18;
			appearance19.BackColor = System.Drawing.Color.Azure;
			this.lblVessel.DisplayLayout.Override.RowAlternateAppearance = appearance19;
			appearance20.BackColor = System.Drawing.Color.Ivory;
			this.lblVessel.DisplayLayout.Override.RowAppearance = appearance20;
			this.lblVessel.DisplayLayout.UseFixedHeaders = true;
			this.lblVessel.DisplayMember = "";
			this.lblVessel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.lblVessel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVessel.Location = new System.Drawing.Point(112, 22);
			this.lblVessel.Name = "lblVessel";
			this.lblVessel.ReadOnly = true;
			this.lblVessel.Size = new System.Drawing.Size(220, 21);
			this.lblVessel.TabIndex = 227;
			this.lblVessel.ValueMember = "";
			this.lblVessel.Validated += new System.EventHandler(this.UtralCombo_Validated);
			// 
			// lSubmit
			// 
			this.lSubmit.Location = new System.Drawing.Point(208, 122);
			this.lSubmit.Name = "lSubmit";
			this.lSubmit.Size = new System.Drawing.Size(74, 20);
			this.lSubmit.TabIndex = 226;
			this.lSubmit.Visible = false;
			// 
			// lbCycle
			// 
			this.lbCycle.Location = new System.Drawing.Point(104, 120);
			this.lbCycle.Name = "lbCycle";
			this.lbCycle.Size = new System.Drawing.Size(66, 18);
			this.lbCycle.TabIndex = 225;
			this.lbCycle.Visible = false;
			// 
			// hdr20
			// 
			this.hdr20.Location = new System.Drawing.Point(134, 24);
			this.hdr20.Name = "hdr20";
			this.hdr20.Size = new System.Drawing.Size(34, 18);
			this.hdr20.TabIndex = 218;
			this.hdr20.Visible = false;
			// 
			// hdr40
			// 
			this.hdr40.Location = new System.Drawing.Point(178, 24);
			this.hdr40.Name = "hdr40";
			this.hdr40.Size = new System.Drawing.Size(36, 18);
			this.hdr40.TabIndex = 219;
			this.hdr40.Visible = false;
			// 
			// hdr45
			// 
			this.hdr45.Location = new System.Drawing.Point(224, 24);
			this.hdr45.Name = "hdr45";
			this.hdr45.Size = new System.Drawing.Size(34, 20);
			this.hdr45.TabIndex = 220;
			this.hdr45.Visible = false;
			// 
			// lblETD
			// 
			this.lblETD.BackColor = System.Drawing.Color.Ivory;
			this.lblETD.Enabled = false;
			this.lblETD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblETD.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblETD.Location = new System.Drawing.Point(114, 66);
			this.lblETD.Name = "lblETD";
			this.lblETD.Size = new System.Drawing.Size(220, 20);
			this.lblETD.TabIndex = 97;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(76, 66);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(30, 18);
			this.label2.TabIndex = 223;
			this.label2.Text = "ETD";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblETA
			// 
			this.lblETA.BackColor = System.Drawing.Color.Ivory;
			this.lblETA.Enabled = false;
			this.lblETA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblETA.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblETA.Location = new System.Drawing.Point(114, 46);
			this.lblETA.Name = "lblETA";
			this.lblETA.Size = new System.Drawing.Size(220, 18);
			this.lblETA.TabIndex = 98;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(74, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(32, 18);
			this.label3.TabIndex = 222;
			this.label3.Text = "ETA";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(68, 26);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(38, 16);
			this.label4.TabIndex = 221;
			this.label4.Text = "Vessel ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label5.Location = new System.Drawing.Point(22, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 18);
			this.label5.TabIndex = 224;
			this.label5.Text = "Shipping Agent";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.btnSaveItem);
			this.groupBox5.Controls.Add(this.btnDelItem);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.btnCont);
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Controls.Add(this.label11);
			this.groupBox5.Controls.Add(this.txtLocation);
			this.groupBox5.Controls.Add(this.uCmbOperator);
			this.groupBox5.Controls.Add(this.cmbContSize);
			this.groupBox5.Controls.Add(this.txtContainerNo);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox5.ForeColor = System.Drawing.Color.Navy;
			this.groupBox5.Location = new System.Drawing.Point(8, 304);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(408, 176);
			this.groupBox5.TabIndex = 201;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Container Details";
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label6.Location = new System.Drawing.Point(60, 116);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 16);
			this.label6.TabIndex = 228;
			this.label6.Text = "Location";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnSaveItem
			// 
			this.btnSaveItem.BackColor = System.Drawing.Color.White;
			this.btnSaveItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnSaveItem.Location = new System.Drawing.Point(352, 50);
			this.btnSaveItem.Name = "btnSaveItem";
			this.btnSaveItem.Size = new System.Drawing.Size(50, 23);
			this.btnSaveItem.TabIndex = 10;
			this.btnSaveItem.Text = "Save";
			this.btnSaveItem.Click += new System.EventHandler(this.btnSaveItem_Click);
			this.btnSaveItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaveItem_KeyDown);
			// 
			// btnDelItem
			// 
			this.btnDelItem.BackColor = System.Drawing.Color.White;
			this.btnDelItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnDelItem.Location = new System.Drawing.Point(352, 86);
			this.btnDelItem.Name = "btnDelItem";
			this.btnDelItem.Size = new System.Drawing.Size(50, 23);
			this.btnDelItem.TabIndex = 112;
			this.btnDelItem.Text = "Delete";
			this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(26, 90);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(84, 16);
			this.label8.TabIndex = 229;
			this.label8.Text = "Box Operator";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCont
			// 
			this.btnCont.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCont.ForeColor = System.Drawing.Color.LightBlue;
			this.btnCont.Location = new System.Drawing.Point(238, 36);
			this.btnCont.Name = "btnCont";
			this.btnCont.Size = new System.Drawing.Size(28, 20);
			this.btnCont.TabIndex = 230;
			this.btnCont.TabStop = false;
			this.btnCont.Click += new System.EventHandler(this.btnCont_Click);
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label10.Location = new System.Drawing.Point(38, 64);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(72, 16);
			this.label10.TabIndex = 227;
			this.label10.Text = "Continer Size";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label11.Location = new System.Drawing.Point(36, 36);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(74, 16);
			this.label11.TabIndex = 226;
			this.label11.Text = "Container No.";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dbGrid
			// 
			this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance21.BackColor = System.Drawing.Color.White;
			appearance21.ForeColor = System.Drawing.Color.Navy;
			this.dbGrid.DisplayLayout.Appearance = appearance21;
			this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			appearance22.BackColor = System.Drawing.Color.Navy;
			appearance22.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance22.ForeColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.CaptionAppearance = appearance22;
			this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.dbGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance23.BackColor = System.Drawing.Color.CadetBlue;
			appearance23.ForeColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance23;
			this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			appearance24.BackColor = System.Drawing.Color.LightGreen;
			this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance24;
			appearance25.BackColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.Override.RowAppearance = appearance25;
			this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance26.BackColor = System.Drawing.Color.Ivory;
			this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance26;
			this.dbGrid.Location = new System.Drawing.Point(424, 304);
			this.dbGrid.Name = "dbGrid";
			this.dbGrid.Size = new System.Drawing.Size(392, 184);
			this.dbGrid.TabIndex = 1001;
			this.dbGrid.Text = "Container Listing";
			this.dbGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.dbGrid_AfterSelectChange);
			this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout_1);
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Maroon;
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(104, 24);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(46, 20);
			this.btnExit.TabIndex = 1004;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// btnSaveHdr
			// 
			this.btnSaveHdr.BackColor = System.Drawing.Color.White;
			this.btnSaveHdr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaveHdr.ForeColor = System.Drawing.Color.Maroon;
			this.btnSaveHdr.Location = new System.Drawing.Point(56, 24);
			this.btnSaveHdr.Name = "btnSaveHdr";
			this.btnSaveHdr.Size = new System.Drawing.Size(46, 20);
			this.btnSaveHdr.TabIndex = 1003;
			this.btnSaveHdr.Text = "Save";
			this.btnSaveHdr.Click += new System.EventHandler(this.btnSaveHdr_Click);
			// 
			// btnNewHdr
			// 
			this.btnNewHdr.BackColor = System.Drawing.Color.White;
			this.btnNewHdr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNewHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNewHdr.ForeColor = System.Drawing.Color.Maroon;
			this.btnNewHdr.Location = new System.Drawing.Point(8, 24);
			this.btnNewHdr.Name = "btnNewHdr";
			this.btnNewHdr.Size = new System.Drawing.Size(42, 20);
			this.btnNewHdr.TabIndex = 1002;
			this.btnNewHdr.Text = "New";
			this.btnNewHdr.Click += new System.EventHandler(this.btnNewHdr_Click);
			// 
			// groupBox6
			// 
			this.groupBox6.BackColor = System.Drawing.Color.LightYellow;
			this.groupBox6.Controls.Add(this.btnExit);
			this.groupBox6.Controls.Add(this.btnSaveHdr);
			this.groupBox6.Controls.Add(this.btnNewHdr);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.ForeColor = System.Drawing.Color.Navy;
			this.groupBox6.Location = new System.Drawing.Point(264, 32);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(152, 72);
			this.groupBox6.TabIndex = 1005;
			this.groupBox6.TabStop = false;
			// 
			// ChangeStatusEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Beige;
			this.ClientSize = new System.Drawing.Size(816, 485);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.dbGrid);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.lbMsg);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel6);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.lblTop);
			this.Name = "ChangeStatusEntry";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Status - Container Entry(n)";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ChangeStatusEntry_Closing);
			this.Load += new System.EventHandler(this.ChangeStatusEntry_Load);
			((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).EndInit();
			this.panel6.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uCmbAcct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbExporter)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblVessel)).EndInit();
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared gate for the header Save button, the confirm button and leaving the remark box.
		/// It tests only the displayed text of the reference box and the account holder combo, so
		/// account text that matches no list entry still passes. The first missing field gets a
		/// message and the focus, and false stops the caller.
		/// </summary>
		private bool CheckHeaderMandatory()
		{
			if (txtRefNo.Text.Equals("")) {
				MessageBox.Show("Reference number is mandatory.");
				txtRefNo.Focus();
				return false;
			}

			if ((uCmbAcct.Text.Equals(""))) {
				MessageBox.Show("Account Holder is Mandatory!!","Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				uCmbAcct.Focus();
				return false;
			}
			return true;
		}
		/// <summary>
		/// Order matters here: refsql is pointed at sql's connection before any reference query,
		/// and SetComBoxVar binds the combos before DispHeaderVar sets their Values, so those
		/// values can be matched to list rows. The voucher number in unstuffxml then selects the
		/// header and items to load, and at the end the header's newStatus decides whether items
		/// may still be edited.
		/// </summary>
		private void ChangeStatusEntry_Load(object sender, System.EventArgs e)
		{	
			lblTop.Text = "Change Container Status Entries Screen";
			refsql.SetConnection = sql.GetConnection;
			SetComBoxVar();
			DispHeaderVar();
			// Both branches enable every header and item button; the status check at the end can
			// disable the item buttons again.
			if (_editMode.Equals("EDIT")) {
				EnableControlButton(true);
			}else {
				EnableControlButton(true);
				txtVoucherno.Text = unstuffxml.Refno;
			}
			refsql.OpenBoxOperator(dsBox);
			refsql.OpenRefCurrentContainerTable("",dsContainer);
			if (refsql.OpenShipMoveIn(dsSCN) ) {
				dsSCN.Tables["SHIPMOVEIN"].PrimaryKey = new DataColumn[] {dsSCN.Tables["SHIPMOVEIN"].Columns["Code"]};
			}
			// Header query for the passed-in voucher number, with quotes doubled by SqlQuote; a
			// failure only shows the message, and loading goes on.
			if (!sql.OpenChgStatusHdr("where chs.refno= '" + SqlQuote(unstuffxml.Refno) + "'")) {
				MessageBox.Show(sql.GetErrorMsg);
			}
			if (!sql.OpenChgStatusItemWithRef(unstuffxml.Refno) ) {
				MessageBox.Show(sql.GetErrorMsg);
			}
			refsql.OpenRefChgContStatus(dsRefNo);
			if (refsql.OpenCurrentContainerTableFLLWithoutSCN(dsCont)) {

			}
			refsql.OpenVessel(unstuffxml.SCN);
			// Vessel name, agent and ETA/ETD come from the first VESSEL row for the ship call,
			// with times shown as day/month/year on a 12-hour clock with AM or PM. When there is
			// no row, those fields keep what DispHeaderVar and the combos left in them.
			if (refsql.dsUser.Tables["VESSEL"].Rows.Count >0) {
				this.lblVessel.Text = refsql.dsUser.Tables["VESSEL"].Rows[0]["Name"].ToString();
				this.uCmbSA.Value = refsql.dsUser.Tables["VESSEL"].Rows[0]["SA"].ToString();
				DateTime eta = InfraCellValueUtil.GetDateVal(refsql.dsUser.Tables["VESSEL"].Rows[0]["ETA"]);
				DateTime etd = InfraCellValueUtil.GetDateVal(refsql.dsUser.Tables["VESSEL"].Rows[0]["ETD"]);
				this.lblETA.Text = eta.ToString("dd/MM/yyyy hh:mm tt");
				this.lblETD.Text = etd.ToString("dd/MM/yyyy hh:mm tt");
			}
			// The REFNO and CONTAINERNO key makes the table refuse a second row for the same
			// container on one voucher, and lets rows be found by that pair.
			if (sql.OpenChgStatusItemWithRef(unstuffxml.Refno) ) {
				sql.dsUser.Tables["CHGSTATUSITEM"].PrimaryKey = new DataColumn[] {sql.dsUser.Tables["CHGSTATUSITEM"].Columns["REFNO"],
																				   sql.dsUser.Tables["CHGSTATUSITEM"].Columns["CONTAINERNO"]};
				
				dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
				dbGrid.DataBind();
			}else MessageBox.Show(sql.GetErrorMsg);

			// A blank newStatus means the voucher has not been confirmed, so container entry, save
			// and delete are enabled; any status text turns them off. With no header row, the
			// buttons stay as EnableControlButton left them.
			DataRow[] dr = sql.dsUser.Tables["CHGSTATUSHDR"].Select();
			if (dr.Length > 0) {
				DataRow aRow = dr[0];
				string stats = aRow["newStatus"].ToString().Trim();
				if (stats.Equals("")) {
					btnDelItem.Enabled =true;
					lblProcessOn.Text = "";
					EnableControl(true);
					btnSaveItem.Enabled = true;
					btnCont.Enabled     = true;
				}else {
					EnableControl(false);
					btnDelItem.Enabled =false;
					btnSaveItem.Enabled = false;
					btnCont.Enabled     = false;
				}
			}
		}

		private void uCmbSA_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 300;
			e.Layout.Bands[0].Columns[1].Width=60;
			uCmbSA.DisplayLayout.Bands[0].Columns[2].Hidden = true;
		}

		/// <summary>
		/// Columns are hidden by position, so the CHGSTATUSITEM query must return at least fifteen
		/// columns in a fixed order. Only positions 3, 5, 6 and 7 stay visible, as container
		/// number, size, operator and location, and the loop hides every column from 10 on, however
		/// many the query returns.
		/// </summary>
		private void dbGrid_InitializeLayout_1(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			this.dbGrid.DisplayLayout.Bands[0].Columns[0].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[1].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[2].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[4].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[8].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[9].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[10].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[11].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[12].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[13].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[14].Hidden = true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[3].Header.Caption = "Container No";
			this.dbGrid.DisplayLayout.Bands[0].Columns[5].Header.Caption = "Size";
			this.dbGrid.DisplayLayout.Bands[0].Columns[6].Header.Caption = "Operator";
			this.dbGrid.DisplayLayout.Bands[0].Columns[7].Header.Caption = "Location";
			for (int i=10;i<dbGrid.DisplayLayout.Bands[0].Columns.Count;i++) {
				dbGrid.DisplayLayout.Bands[0].Columns[i].Hidden = true;
			}
		}

		private void uCmbOperator_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;
	
		}

		private void uCmbExporter_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 300;
			this.uCmbExporter.DisplayLayout.Bands[0].Columns[2].Hidden = true;
			this.uCmbExporter.DisplayLayout.Bands[0].Columns[3].Hidden = true;
			this.uCmbExporter.DisplayLayout.Bands[0].Columns[4].Hidden = true;
		}

		private void uCmbAcct_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			e.Layout.Bands[0].Columns[0].Width = 300;
			e.Layout.Bands[0].Columns[1].Width = 60;
			e.Layout.Bands[0].Columns[3].Width = 150;
			e.Layout.Bands[0].Columns[3].Header.Caption = "Account Holder";
			this.uCmbAcct.DisplayLayout.Bands[0].Columns[2].Hidden = true;
		}

		/// <summary>
		/// Enables or disables the header New, Save and Exit buttons together with the item Save
		/// and Delete buttons.
		/// </summary>
		private void EnableControlButton(bool bEnable) 
		{
			this.btnNewHdr.Enabled = bEnable;
			this.btnSaveHdr.Enabled = bEnable;
			this.btnExit.Enabled       = bEnable;
			this.btnSaveItem.Enabled = bEnable;
			this.btnDelItem.Enabled = bEnable;

		}
		/// <summary>
		/// Turns container entry on or off: the container number box and its lookup button.
		/// </summary>
		private void EnableControl(bool bEnable)
		{
			this.txtContainerNo.Enabled = bEnable;
			this.btnCont.Enabled = bEnable;
		}
		/// <summary>
		/// Copies the header passed in through unstuffxml onto the screen. The chargeable box is
		/// only ever ticked here, never cleared. The completion time is shown only when a new
		/// status exists, because a non-blank lblProcessOn is what marks the voucher as confirmed
		/// for the delete and confirm buttons.
		/// </summary>
		private void DispHeaderVar()
		{			
			txtRefNo.Text = unstuffxml.doc_no;
			this.txtVoucherno.Text = unstuffxml.Refno;
			this.uCmbExporter.Value = unstuffxml.Importer.code;
			this.uCmbAcct.Value = unstuffxml.AccHolder.code;
			this.txtSCN.Text = unstuffxml.SCN;
			this.txtRemark.Text = unstuffxml.Remark;
			if (unstuffxml.Chargeable) this.chkCharge.Checked = true;
			this.cmbStatusOld.Text = unstuffxml.OldStatus;	
			this.cmbStatusNew.Text = unstuffxml.NewStatus;	
			if (this.cmbStatusNew.Text != "") lblProcessOn.Text = unstuffxml.CompletedOn.ToString("dd/MM/yyyy hh:mm tt");
			else lblProcessOn.Text = "";
		}
		/// <summary>
		/// Loads the reference tables and binds each combo with Name shown and Code as its value.
		/// The two OpenTrader calls must between them leave TRADER and TRADER1 in dsRef, since the
		/// combos below read both.
		/// </summary>
		private void SetComBoxVar()
		{	
			refsql.OpenBoxOperator(ds);
			string where = "";
			string fld = ",sa,ah_code ";
			refsql.OpenTrader(dsRef,where,fld);
			fld = ",ah_code";
			refsql.OpenTrader(dsRef,fld);
			refsql.OpenVesselIn(dsRef);
			this.uCmbOperator.DataSource = ds.Tables["BOXOPERATOR"];
			uCmbOperator.DisplayMember = "Name";
			uCmbOperator.ValueMember = "Code";
			uCmbOperator.DataBind();

			uCmbSA.DataSource = dsRef.Tables["TRADER"];
			// The agent combo lists only traders whose sa column is true.
			uCmbSA.DisplayLayout.Bands[0].ColumnFilters["sa"].FilterConditions.Add(FilterComparisionOperator.Equals,true);
			uCmbSA.DisplayMember = "Name";
			uCmbSA.ValueMember = "Code";
			uCmbSA.DataBind();

			uCmbExporter.DataSource = dsRef.Tables["TRADER"];
			uCmbExporter.DisplayMember = "Name";
			uCmbExporter.ValueMember = "Code";
			uCmbExporter.DataBind();

			uCmbAcct.DataSource = dsRef.Tables["TRADER1"];
			// The account combo lists only traders that have an ah_code.
			uCmbAcct.DisplayLayout.Bands[0].ColumnFilters["ah_code"].FilterConditions.Add(FilterComparisionOperator.NotEquals,DBNull.Value);
			uCmbAcct.DisplayMember = "Name";
			uCmbAcct.ValueMember = "Code";
			uCmbAcct.DataBind();

			lblVessel.DataSource = dsRef.Tables["VesselIn"];
			// Vessel rows with no Code are filtered out.
			lblVessel.DisplayLayout.Bands[0].ColumnFilters["Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals,DBNull.Value);
			lblVessel.DisplayMember = "Name";
			lblVessel.ValueMember = "Code";
			lblVessel.DataBind();
		}
		/// <summary>
		/// Fills the container fields from a grid row by column name, so CHGSTATUSITEM must carry
		/// ContainerNo, Location, Operator, Size, contstatus and NewcontStatus. The operator is set
		/// by Text, not Value. This also fills txtContainerNo, which btnDelItem_Click uses to pick
		/// the row to delete.
		/// </summary>
		private void ShowContainerDetail(Infragistics.Win.UltraWinGrid.UltraGridRow aRow)
		{
			this.txtContainerNo.Text = aRow.Cells["ContainerNo"].Value.ToString();
			this.txtLocation.Text =	aRow.Cells["Location"].Value.ToString();
			this.uCmbOperator.Text = aRow.Cells["Operator"].Value.ToString();
			this.cmbContSize.Text = aRow.Cells["Size"].Value.ToString();
			this.cmbStatusOld.Text = aRow.Cells["contstatus"].Value.ToString();
			this.cmbStatusNew.Text = aRow.Cells["NewcontStatus"].Value.ToString();
		}

		private void dbGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			// ActiveRow is null when no row is active, such as after rebinding to an empty table,
			// and then the fields are left as they are.
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow = this.dbGrid.ActiveRow;
			if (aRow != null) ShowContainerDetail(aRow);
		}

		private void DBSelect_Changed(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow aRow = this.dbGrid.ActiveRow;
			if (aRow != null) ShowContainerDetail(aRow);
		}

		/// <summary>
		/// Blanks the header, vessel and container fields; combos are cleared by Text and, where
		/// shown, by Value as well. lblProcessOn, lblAcctHolderCode and the grid are left as they
		/// are, so callers reset those themselves.
		/// </summary>
		private void LoadNullData()
		{
			this.txtRefNo.Text = "";
			this.txtVoucherno.Text = "";
			chkCharge.Checked = false;
			this.txtSCN.Text = "";
			this.uCmbExporter.Text = "";
			this.uCmbExporter.Value = DBNull.Value;
			this.uCmbAcct.Text = "";
			this.txtRemark.Text = "";
			this.txtContainerNo.Text = "";
			this.cmbContSize.Text = "";
			this.uCmbOperator.Text = "";
			this.uCmbOperator.Value = DBNull.Value;
			this.uCmbSA.Value = DBNull.Value;
			this.lblVessel.Value = DBNull.Value;
			this.lblETA.Text = "";
			this.lblETD.Text = "";
			this.uCmbSA.Text = "";
			this.txtLocation.Text = "";
			this.cmbStatusOld.Text = "";	
			this.cmbStatusNew.Text = "";	
		}  

		/// <summary>
		/// Reloads the items for the voucher number on screen. Clearing the table first means the
		/// reload starts from empty, and the key is set again before the grid is rebound.
		/// </summary>
		private void RefreshGridListing()
		{
			if (sql.dsUser.Tables.Contains("CHGSTATUSITEM"))
				sql.dsUser.Tables["CHGSTATUSITEM"].Clear();
		
			if (sql.OpenChgStatusItemWithRef(txtVoucherno.Text) ) {
				sql.dsUser.Tables["CHGSTATUSITEM"].PrimaryKey = new DataColumn[] {sql.dsUser.Tables["CHGSTATUSITEM"].Columns["REFNO"],
																				   sql.dsUser.Tables["CHGSTATUSITEM"].Columns["CONTAINERNO"]};
				
				dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
				dbGrid.DataBind();
			}else MessageBox.Show(sql.GetErrorMsg);

		}


		private void UtralCombo_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void ContNoValidated(object sender, System.EventArgs e)
		{
		}

		private void uCmbExporter_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		private void uCmbAcct_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender,e);
		}

		/// <summary>
		/// Starts a new voucher: NEW mode, cleared fields and item buttons on. Loading items for a
		/// blank voucher number binds the grid to the CHGSTATUSITEM columns. The next running
		/// number from GetServRunno becomes the voucher number; if that call fails, the voucher box
		/// stays blank after LoadNullData.
		/// </summary>
		private void btnNewHdr_Click(object sender, System.EventArgs e)
		{
			_editMode = "NEW";
			btnDelItem.Enabled = true;
			btnSaveItem.Enabled = true;
			lblProcessOn.Text = "";
			lblAcctHolderCode.Text = "";
			EnableControl(true);
			LoadNullData();
			string docnumber = "";
			if (sql.OpenChgStatusItemWithRef("") ) {
				sql.dsUser.Tables["CHGSTATUSITEM"].PrimaryKey = new DataColumn[] {sql.dsUser.Tables["CHGSTATUSITEM"].Columns["REFNO"],
																				   sql.dsUser.Tables["CHGSTATUSITEM"].Columns["CONTAINERNO"]};
				dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
				dbGrid.DataBind();
			}
			dbGrid.Refresh();
			if (!refsql.GetServRunno(ref docnumber)) MessageBox.Show(refsql.GetErrorMsg);
			else txtVoucherno.Text = docnumber;

			txtRefNo.Focus();
		}

		/// <summary>
		/// Save failures are shown inside SaveRecordHeader, so only success is reported here.
		/// </summary>
		private void btnSaveHdr_Click(object sender, System.EventArgs e)
		{
			if (!CheckHeaderMandatory()) return;
			if (SaveRecordHeader()) MessageBox.Show("Save Successful");
		}

		/// <summary>
		/// Checks run in order. First a container number must be present. Then Checking validates
		/// it against the container master and refills size, location, operator and old status from
		/// it. Last, ContainerStatusChecking requires the same status as the first item already on
		/// the voucher; for example, with FCL items listed, an MT container is refused.
		/// </summary>
		private void btnSaveItem_Click(object sender, System.EventArgs e)
		{
			if (txtContainerNo.Text.Equals("")) {
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo.Focus();
				return;
			}
			if (!Checking()) return;
			if (!ContainerStatusChecking()) {
				MessageBox.Show("Invalid Container Status...");
				return;
			}
			if (  !SaveRecordItem() ) MessageBox.Show("Container Already Exist!");
			else MessageBox.Show("Record saved...");
			txtContainerNo.Focus();
			// The container fields are emptied whether or not the save worked, ready for the next
			// number.
			txtContainerNo.Clear();
			txtLocation.Clear();
			cmbContSize.Text = "";
			uCmbOperator.Text = "";
		}

		/// <summary>
		/// Deletion is refused once lblProcessOn shows a completion time. The DELETE runs straight
		/// against the database, and the table is then reloaded and rebound rather than edited in
		/// place.
		/// </summary>
		private void btnDelItem_Click(object sender, System.EventArgs e)
		{
			try {
			if (lblProcessOn.Text == "") {
				DialogResult result= MessageBox.Show("Are you sure you want to delete?","",MessageBoxButtons.YesNo);
				if (result ==DialogResult.Yes) {
					Infragistics.Win.UltraWinGrid.UltraGridRow aRow = this.dbGrid.ActiveRow;
					string sSql = "";
						// The row deleted is the one whose container number is in txtContainerNo,
						// which selecting a grid row fills. Quotes are doubled, so AB'C is sent as
						// AB''C.
						sSql = " Delete from chgstatusitem where  refNo = '" + SqlQuote(txtVoucherno.Text) + "' and containerno = '" + SqlQuote(txtContainerNo.Text) + "' ";
						if (sql.ExecuteNonQuery(sSql)) {								
								if(sql.OpenChgStatusItemWithRef(txtVoucherno.Text) ) 
								{
									sql.dsUser.Tables["CHGSTATUSITEM"].PrimaryKey = new DataColumn[] {sql.dsUser.Tables["CHGSTATUSITEM"].Columns["REFNO"],
																										   sql.dsUser.Tables["CHGSTATUSITEM"].Columns["CONTAINERNO"]};
				
									dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
									dbGrid.DataBind();
								}																				
					} else MessageBox.Show(sql.GetErrorMsg);
				}
			}else MessageBox.Show("Not allow to delete beacause this record is already confirmed.");
			}catch(Exception ex) {
				MessageBox.Show(ex.Source + " , " + ex.Message);
			}
		}

		/// <summary>
		/// Finds a voucher by its reference number and fills the header and the grid. Unlike the
		/// reference box's TextChanged handler, this leaves _editMode unchanged. It enables delete
		/// only when the voucher is not completed, and disables nothing for a completed one.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string where = "";
			string refNo = "";
			if (txtDocNo.Text.Equals(""))
				MessageBox.Show("Please select refference no");
			else {
				where = " where docrefno = '" + SqlQuote(txtDocNo.Text) + "' ";
			
				// OpenChgStatusHdr takes the condition together with its where keyword; the first
				// row returned is used.
				if (!sql.OpenChgStatusHdr(where) ) MessageBox.Show(sql.GetErrorMsg);
				else {
					DataRow[] dr = sql.dsUser.Tables["CHGSTATUSHDR"].Select();
					if ( dr.Length >0) {
						DataRow aRow = dr[0];
						refNo = aRow["refNo"].ToString();
						this.txtVoucherno.Text = aRow["refNo"].ToString();
						this.txtSCN.Text = aRow["scn"].ToString();
						this.txtRefNo.Text = aRow["docRefNo"].ToString();
						this.uCmbExporter.Value = aRow["importer"].ToString();
						this.uCmbAcct.Value = aRow["AcctHolder"].ToString();
						this.txtRemark.Text = aRow["remark"].ToString();
						this.uCmbSA.Value = aRow["shipAgent"].ToString();
						this.cmbStatusOld.Text = aRow["oldstatus"].ToString();
						this.cmbStatusNew.Text = aRow["newstatus"].ToString();
						if (aRow["completedon"].ToString() != "") {
							DateTime completedOn = Convert.ToDateTime(aRow["completedon"].ToString());
							this.lblProcessOn.Text = completedOn.ToString("dd/MM/yyyy hh:mm tt");
						}
						this.chkCharge.Checked =  Convert.ToBoolean(aRow["chargeable"]);
						if (aRow["completedon"].ToString() == "") {
							lblProcessOn.Text = "";
							this.btnDelItem.Enabled = true;
						}
						where = " refNo = '" + SqlQuote(refNo) + "'  ";
					// OpenChgStatusItem takes its condition without the where keyword, unlike the
					// header query above.
					if (!sql.OpenChgStatusItem(where) ) MessageBox.Show(sql.GetErrorMsg);
					else {
						dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
						dbGrid.DataBind();
					}
					txtRefNo.Focus();
					}
					else {
						MessageBox.Show("No Record Found!");
						txtDocNo.Focus();
					}
				}
			}

		}

		/// <summary>
		/// Confirms the voucher. It checks that the voucher is not already confirmed and that the
		/// header is complete, then asks the user. It runs update() for a known old status and then
		/// saves the header, so the stored status, completed flag and completion time all reflect
		/// the outcome.
		/// </summary>
		private void btnProcess_Click(object sender, System.EventArgs e)
		{
			// A confirmed voucher shows its completion time and cannot be processed twice.
			if (lblProcessOn.Text != "") {
				MessageBox.Show("Task is confirmed. Access Denied.","Access Denied",MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}
	
			if (!CheckHeaderMandatory()) return; 
				// The time is taken before the Yes/No question; answering No returns with lProcess
				// already set and nothing saved.
				lProcess = true;
				dSubmit.Value = DateTime.Now;
				if (MessageBox.Show("Confirm to change the status now ?","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No) return;
				// SaveRecordHeader stamps CompletedOn and the completed flag from lComplete. It is
				// raised only once the stored procedure has run, and cleared after that save.
				DataRow[] items = sql.dsUser.Tables["CHGSTATUSITEM"].Select();
				// The old status is read from the first item row, trimmed, not from the header;
				// with no items, the label keeps its current text. For example, items stored as
				// FCL with trailing spaces give FCL, which leads to LCL.
				if (items.Length > 0) cmbStatusOld.Text = items[0]["contStatus"].ToString().Trim();
				// Only two moves are handled: FCL becomes LCL and MT becomes FCL. Any other old
				// status skips the stored procedure and leaves the new status blank, and the
				// header is saved below as not completed. A failed procedure changes nothing.
				if ( cmbStatusOld.Text == "FCL" ) {
					if (!update()) return;
					lComplete = true;
					// This text is shown in the message below; SaveRecordHeader then replaces it
					// with the stored CompletedOn time.
					lblProcessOn.Text = dSubmit.Value.ToString();
					this.cmbStatusNew.Text = "LCL";
					this.btnCont.Enabled = false;
					this.btnSaveItem.Enabled = false;
					this.btnDelItem.Enabled = false;
					MessageBox.Show("Process update on " + lblProcessOn.Text + " ");
				}else{
					if ( cmbStatusOld.Text == "MT" ) {
						if (!update()) return;
						lComplete = true;
						lblProcessOn.Text = dSubmit.Value.ToString();
						this.cmbStatusNew.Text = "FCL";
						this.btnCont.Enabled = false;
						this.btnSaveItem.Enabled = false;
						this.btnDelItem.Enabled = false;
						MessageBox.Show("Process update on " + lblProcessOn.Text + " ");
					}
				}
				// The header is saved after the status text is set, so newstatus and CompletedOn
				// are written together. Since lblProcessOn is no longer blank, a second press of
				// the button is refused at the top.
				if (!SaveRecordHeader()) MessageBox.Show(sql.GetErrorMsg);
				// With the flag down and lblProcessOn filled, later saves from the Save button or
				// from leaving the remark box keep completed true without writing a new
				// CompletedOn.
				lComplete = false;
				// The grid is reloaded so it shows the items as the stored procedure left them.
				RefreshGridListing();
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Closing runs ChangeStatusEntry_Closing, which raises onContListChange.
			this.Close();
		}
		private void btnRefNo_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(1);
		}

		/// <summary>
		/// After the lookup closes, a still empty container box gets a message; focus returns to
		/// the box either way.
		/// </summary>
		private void btnCont_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(0);
			if (txtContainerNo.Text.Equals("")) {
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo.Focus();
			}
			else txtContainerNo.Focus();
		}

		private void btnSCN_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(2);			
		}

		/// <summary>
		/// Opens the lookup on the dataset picked by nOption (0 containers, 1 reference numbers, 2
		/// ship calls, 3 cargo) and, if the user chose a row, copies its values back. Option 3 has
		/// no copy-back branch.
		/// </summary>
		private void LookUpFrm(int nOption) {			
			LookUpFrm LookUpForm = new LookUpFrm();
			switch(nOption) {
				case 0:
				{
					LookUpForm.ds = dsContainer;
					break;
				}
				case 1:
				{
					LookUpForm.ds = dsRefNo;
					break;
				}
				case 2:
				{
					LookUpForm.ds = dsSCN;
					break;
				}
				case 3:
				{
					LookUpForm.ds = dsCargo;
					break;
				}
			}
			LookUpForm.ShowDialog(this);
			if(LookUpForm.bSelected)
			{
				switch(nOption) {
					case 0:
					{
						this.txtContainerNo.Text = LookUpForm.GetCode;
						this.cmbContSize.Text   = LookUpForm.GetSize.ToString();
						this._cycleno           = LookUpForm.GetCycleNo;
						this.cmbStatusOld.Text       = LookUpForm.GetContStatus;
						this.txtLocation.Text = LookUpForm.GetLocation;
						this.uCmbOperator.Value = LookUpForm.GetName;
						_contStatus = LookUpForm.GetContStatus;	
						break;
					}
				
					case 1:
					{
						// Setting this text fires txtDocNo_TextChanged, which loads the chosen
						// voucher straight away.
						this.txtDocNo.Text	 = LookUpForm.GetDocNo;
						break;
					}
					case 2:
					{
						// Setting the ship call fires txtSCN_TextChanged first; the lookup's ETA,
						// ETD, vessel and agent, assigned next, then replace what that handler
						// filled in.
						this.txtSCN.Text = LookUpForm.GetCode;
						this.lblETA.Text = LookUpForm.GetEta.ToString();
						this.lblETD.Text = LookUpForm.GetEtd.ToString();
						this.lblVessel.Text = LookUpForm.GetVesselID;
						this.uCmbSA.Value = LookUpForm.GetShipAgent;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Leaving the remark box saves the header whenever the mandatory fields are filled. If
		/// they are not, the user gets the mandatory-field message and focus moves to the missing
		/// field.
		/// </summary>
		private void txtRemark_Leave(object sender, System.EventArgs e)
		{
			if (!CheckHeaderMandatory()) return;
			SaveRecordHeader();
		}

		/// <summary>
		/// Makes Enter move to the next control in tab order, going into nested containers and
		/// wrapping round. If that lands on a button, matched by the type name Button, the method
		/// calls itself again, so Enter passes over buttons. Other keys do nothing.
		/// </summary>
		private void CommonKeyDown(object sender,KeyEventArgs e)
		{
			try { 
				if(e.KeyCode==Keys.Return)
				{						
					this.SelectNextControl((Control)sender,true,true,true,true);
					if (this.ActiveControl.GetType().Name == "Button") 
						CommonKeyDown(ActiveControl,e);
				}
			} catch(Exception e1) {
				MessageBox.Show(e1.Source + " , " + e1.Message );
			}
		}

		private void uCmbExporter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void uCmbAcct_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);			
		}

		private void uCmbOperator_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}
	
		private void txtVoucherno_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtRefNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtSCN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtRemark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtContainerNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The container box does not move on Enter like the other fields; Enter tries to save
			// the container instead.
			SaveContainerEnterKeyDown(sender,e);
		}

		private void cmbContSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtDocNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void txtLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		private void btnSaveItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender,e);
		}

		/// <summary>
		/// Adds one container row to the voucher and writes it to the database at once. It returns
		/// false without saving when the same voucher and container pair is already in the table,
		/// which the caller reports as a duplicate, and also after showing a failed update.
		/// </summary>
		private bool SaveRecordItem()
		{
			
			bool bStatus = false;
			Utility u = new Utility();
			try {
				DataRow dr;
				DataRow[] dw;
				// The duplicate check looks only at the rows loaded into the table, matching
				// voucher and container number.
				dw = sql.dsUser.Tables["CHGSTATUSITEM"].Select(" refno = '" + SqlQuote(txtVoucherno.Text) + "' and ContainerNo = '" + SqlQuote(txtContainerNo.Text) + "' ");
				if (dw.Length >0) {
					return bStatus;
				}
				dr = sql.dsUser.Tables["CHGSTATUSITEM"].NewRow();
				dr["refno"] = txtVoucherno.Text;
				dr["cycleno"] = _cycleno;
				dr["ContainerNo"] = txtContainerNo.Text;
				if (txtSCN.Text.Equals("")) {
					// A blank ship call is stored as three spaces, not an empty string.
					dr["SCN"] = "   ";
				}
				else dr["SCN"] = txtSCN.Text;
				dr["Location"] = txtLocation.Text;
				dr["Operator"] = InfraCellValueUtil.GetStringVal(uCmbOperator.Value);
				// A blank size is stored as 0.
				if (cmbContSize.Text == "") dr["Size"] = 0;
				else dr["Size"] = cmbContSize.Text;
				dr["contstatus"] = _contStatus;
				// Sizes above 20 get two physical yard locations derived from the location text.
				// For example, size 40 or 45 fills phyLocationRight and phyLocationLeft, while 20
				// leaves both unset.
				if (u.Conv2Int(cmbContSize.Text) > 20) {
					string phyLocationllRight = "";
					string phyLocationLeft = "";
					YardUtil.Get40PyhsicalLocation(txtLocation.Text,ref phyLocationllRight,ref phyLocationLeft);
					dr["phyLocationRight"] = phyLocationllRight;
					dr["phyLocationLeft"] = phyLocationLeft;
				}
				if (dw.Length == 0) 
					sql.dsUser.Tables["CHGSTATUSITEM"].Rows.Add(dr);	
				// A row that could not be saved is taken out again, so the container can be tried again.
				if (!sql.UpdateDB("CHGSTATUSITEM")) {
					MessageBox.Show(sql.GetErrorMsg );
					sql.dsUser.Tables["CHGSTATUSITEM"].Rows.Remove(dr);
					return bStatus;
				}
				else refsql.UpdateUserLogs("Chg Status Item","(" + ((lAdd)? "NEW": "UPDATE")  + ") Container no :" + txtContainerNo.Text + " Refno:" + txtRefNo.Text + ", SCN:" + txtSCN.Text );
				// Reached only after the update succeeded and the log entry was written.
				bStatus = true;
			} catch(Exception e) {
				bStatus = false;
				MessageBox.Show(e.Source + " " + e.Message);
			}
			return bStatus;
		}
		/// <summary>
		/// Writes the header for the voucher on screen into CHGSTATUSHDR and saves it. It edits the
		/// loaded row with that voucher number, or builds a new one stamped with the current time
		/// as submit and required times, then copies every header field across. printed is reset to
		/// 0 on every save, and the user log is written only outside EDIT mode.
		/// </summary>
		private bool SaveRecordHeader()
		{
			bool bStatus = false;
			try {
				DataRow dr;
				DataRow[] dw = sql.dsUser.Tables["CHGSTATUSHDR"].Select(" refNo = '" + txtVoucherno.Text + "' ");
				if (dw.Length >0) {
					dr = dw[0];
				}
				else {
					dr = sql.dsUser.Tables["CHGSTATUSHDR"].NewRow();
					dr["SubmitOn"] = DateTime.Now;
					dr["RequiredOn"] = DateTime.Now;
					this.lSubmit.Text = dr["SubmitOn"].ToString();
				}
				dr["printed"] = 0;
				dr["SCN"] = txtSCN.Text;
				dr["docrefNo"] = txtRefNo.Text;
				dr["refNo"] = txtVoucherno.Text;
				dr["AcctHolder"] = InfraCellValueUtil.GetStringVal(uCmbAcct.Value);
				dr["ShipAgent"] = InfraCellValueUtil.GetStringVal(uCmbSA.Value);
				dr["importer"] = InfraCellValueUtil.GetStringVal(uCmbExporter.Value);
				dr["Remark"] = txtRemark.Text;
				dr["newstatus"] = this.cmbStatusNew.Text;
				dr["oldstatus"] = this.cmbStatusOld.Text;
				// A completion time already on screen keeps completed true on any later save, even
				// when lComplete is false.
				dr["completed"] = lComplete || lblProcessOn.Text != "";
				if (chkCharge.Checked)  dr["chargeable"] = 1;
								else dr["chargeable"] = 0;
				if (lComplete) {
					dr["CompletedOn"] = DateTime.Now;
					// The label takes the stored time's default text, replacing what
					// btnProcess_Click put there.
					this.lblProcessOn.Text = dr["CompletedOn"].ToString();
				}
				// In EDIT mode a row not yet in the table is added too (a doc no that stopped
				// matching leaves the mode at EDIT), and no user log is written.
				if ( !_editMode.Equals("EDIT") ) {
					if (dw.Length == 0) {
						sql.dsUser.Tables["CHGSTATUSHDR"].Rows.Add(dr);
						if (!sql.UpdateDB("CHGSTATUSHDR")) MessageBox.Show(sql.GetErrorMsg );
						else refsql.UpdateUserLogs("Chg Status HDR","(" + ((lAdd)? "NEW": "UPDATE")  + ") Container no :" + txtContainerNo.Text + " Refno:" + txtRefNo.Text + ", SCN:" + txtSCN.Text );
					}else { 
						if (!sql.UpdateDB("CHGSTATUSHDR")) MessageBox.Show(sql.GetErrorMsg );
						else refsql.UpdateUserLogs("Chg Status HDR","(" + ((lAdd)? "NEW": "UPDATE")  + ") Container no :" + txtContainerNo.Text + " Refno:" + txtRefNo.Text + ", SCN:" + txtSCN.Text );
						// After saving an existing header outside EDIT mode, focus moves on to
						// container entry.
						txtContainerNo.Focus();
					}
				}else{
					dr["docrefNo"] = txtRefNo.Text;
					dr["refNo"] = txtVoucherno.Text;
					dr["SCN"] = txtSCN.Text;
					dr["AcctHolder"] = InfraCellValueUtil.GetStringVal(uCmbAcct.Value);
					dr["ShipAgent"] = InfraCellValueUtil.GetStringVal(uCmbSA.Value);
					dr["importer"] = InfraCellValueUtil.GetStringVal(uCmbExporter.Value);
					dr["Remark"] = txtRemark.Text;
					dr["oldstatus"] = this.cmbStatusOld.Text;
					dr["newstatus"] = this.cmbStatusNew.Text;
					if (chkCharge.Checked)  dr["chargeable"] = 1;
					else dr["chargeable"] = 0;
					dr["completed"] = lComplete || lblProcessOn.Text != "";
					if (dw.Length == 0) sql.dsUser.Tables["CHGSTATUSHDR"].Rows.Add(dr);
					if (!sql.UpdateDB("CHGSTATUSHDR")) MessageBox.Show(sql.GetErrorMsg );
				}
				// A row whose update failed is left changed, and the save reports false.
				bStatus = dr.RowState == DataRowState.Unchanged;
			} catch(Exception e) {
				bStatus = false;
				MessageBox.Show(e.Source + " , " + e.Message);
			}
			return bStatus;
		}

		/// <summary>
		/// Runs on every close, including through the Exit button, and does not cancel it.
		/// </summary>
		private void ChangeStatusEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			RefreshListing();
		}

		private void RefreshListing()
		{
			if (onContListChange != null) onContListChange();
		}

		/// <summary>
		/// Once the ship call box loses focus, an unknown ship call is rejected: the box is emptied
		/// and focused again. Rows.Find needs OpenVessel to leave the VESSEL table keyed on the
		/// ship call. txtSCN_TextChanged has usually already filled these fields during typing;
		/// this handler adds the rejection.
		/// </summary>
		private void SCNValidated(object sender, System.EventArgs e)
		{
			if (txtSCN.Text == "") return;
			refsql.OpenVessel(txtSCN.Text);
			DataRow dr = refsql.dsUser.Tables["VESSEL"].Rows.Find(txtSCN.Text);
			if (dr == null) {
				MessageBox.Show("Invalid SCN No...");
				txtSCN.Text = "";
				txtSCN.Focus();
				return;
			}
			this.uCmbSA.Value = dr["SA"].ToString();
			this.lblVessel.Value = dr["Name"].ToString();
			this.lblETA.Text = dr["ETA"].ToString();
			this.lblETD.Text = dr["ETD"].ToString();

		}

		/// <summary>
		/// Runs the stored procedure that moves the voucher's containers to their new status, using
		/// the voucher number, ship call and old status as they stand on screen. The command gets
		/// the shared connection from sql, so that connection must already be open. Any exception
		/// is shown and false is returned, and btnProcess_Click then stops before marking anything.
		/// </summary>
		private bool update() {
			bool bStatus = false;
			SqlCommand sqlCmd = new SqlCommand();
			// Sizes are 10 characters for voucher and ship call and 3 for the old status, which
			// FCL and MT both fit.
			sqlCmd.Parameters.Add(new SqlParameter("@refno",SqlDbType.NVarChar,10,"refno"));
			sqlCmd.Parameters.Add(new SqlParameter("@scn",SqlDbType.NVarChar,10,"scn"));
			sqlCmd.Parameters.Add(new SqlParameter("@oldStatus",SqlDbType.NVarChar,3,"oldStatus"));
			sqlCmd.Parameters.Add(new SqlParameter("@changeOn",SqlDbType.DateTime,8,"changeOn"));
			sqlCmd.Parameters["@refno"].Value = this.txtVoucherno.Text;
			sqlCmd.Parameters["@scn"].Value   = this.txtSCN.Text;
			sqlCmd.Parameters["@oldStatus"].Value = this.cmbStatusOld.Text;
			// changeOn is the moment of the call, separate from the time taken in btnProcess_Click
			// and from CompletedOn.
			sqlCmd.Parameters["@changeOn"].Value = DateTime.Now;
			sqlCmd.CommandType   = CommandType.StoredProcedure;
			sqlCmd.CommandText   = "UDF_ChangeContStatus_Insert";
			// The connection is used as it is; it is not opened or closed here.
			sqlCmd.Connection = sql.GetConnection;
			try { 
				sqlCmd.ExecuteNonQuery(); 
				bStatus = true;
			}
			catch(Exception eq) {
				MessageBox.Show("Error" + eq.Message);    						
			}
			return bStatus;
		}

		/// <summary>
		/// Runs on every keystroke. It clears the form, reloads all headers with no condition and
		/// looks among them for an exact reference number match. Only on a match is that header
		/// reloaded by its reference, EDIT mode set, the fields and grid filled, and the item
		/// buttons set from completedon. For example, typing AB12 one character at a time reloads
		/// the headers four times and fills the form only if AB12 itself is stored. LoadNullData
		/// leaves lblProcessOn as it was.
		/// </summary>
		private void txtDocNo_TextChanged(object sender, System.EventArgs e)
		{
			LoadNullData();
			// DataSet table names are matched without regard to case, so this is the CHGSTATUSHDR
			// table used elsewhere.
			sql.dsUser.Tables["chgstatushdr"].Clear();
			sql.OpenChgStatusHdr("");
			DataRow[] dr = null;
			dr = sql.dsUser.Tables["chgstatushdr"].Select("docrefno = '" + SqlQuote(txtDocNo.Text) + "'");
			if (dr.GetLength(0)>0) {
				string refNo = "";
				string where = "";
				where = " where docrefno = '" + SqlQuote(txtDocNo.Text) + "' ";
			
				if (!sql.OpenChgStatusHdr(where) ) MessageBox.Show(sql.GetErrorMsg);
				else {
					DataRow[] dr1 = sql.dsUser.Tables["CHGSTATUSHDR"].Select();
					if ( dr1.Length >0) {
						_editMode = "EDIT";
						DataRow aRow = dr1[0];
						refNo = aRow["refNo"].ToString();
						this.txtVoucherno.Text = aRow["refNo"].ToString();
						this.txtSCN.Text = aRow["scn"].ToString();
						this.txtRefNo.Text = aRow["docRefNo"].ToString();
						this.uCmbExporter.Value = aRow["importer"].ToString();
						this.uCmbAcct.Value = aRow["AcctHolder"].ToString();
						this.txtRemark.Text = aRow["remark"].ToString();
						this.uCmbSA.Value = aRow["shipAgent"].ToString();
						this.cmbStatusOld.Text = aRow["oldstatus"].ToString();
						this.cmbStatusNew.Text = aRow["newstatus"].ToString();
						if (aRow["completedon"].ToString() != "") {
							DateTime completedOn = Convert.ToDateTime(aRow["completedon"].ToString());
							this.lblProcessOn.Text = completedOn.ToString("dd/MM/yyyy hh:mm tt");
						}
						// Only a stored value equal to the boolean true ticks the box; anything
						// else, including a null, clears it.
						if (aRow["chargeable"].Equals(true)) {
							this.chkCharge.Checked = true;
						}else{
							this.chkCharge.Checked = false;
						}
						if (aRow["completedon"].ToString() == "") {
							lblProcessOn.Text = "";
							this.btnDelItem.Enabled = true;
							this.btnSaveItem.Enabled = true;
							this.btnCont.Enabled = true;
						}else {
							this.btnDelItem.Enabled = false;
							this.btnSaveItem.Enabled = false;
							this.btnCont.Enabled = false;
						}
						where = " refNo = '" + SqlQuote(refNo) + "'  ";
					if (!sql.OpenChgStatusItem(where) ) MessageBox.Show(sql.GetErrorMsg);
					else {
						dbGrid.DataSource = sql.dsUser.Tables["CHGSTATUSITEM"];
						dbGrid.DataBind();
					}
					}
				}
			}
		
		}

		/// <summary>
		/// Looks up the vessel on every change of the ship call text. An unknown call blanks the
		/// vessel, agent and times, while an empty box leaves them as they were.
		/// </summary>
		private void txtSCN_TextChanged(object sender, System.EventArgs e)
		{
			if (txtSCN.Text != "")
			{
				refsql.OpenVessel(txtSCN.Text);
				DataRow dr = refsql.dsUser.Tables["VESSEL"].Rows.Find(txtSCN.Text);
				if (dr != null) {
					this.uCmbSA.Value = dr["SA"].ToString();
					this.lblVessel.Value = dr["Name"].ToString();
					this.lblETA.Text = dr["ETA"].ToString();
					this.lblETD.Text = dr["ETD"].ToString();
				}else {
					this.uCmbSA.Value = "";
					this.lblVessel.Value = "";
					this.lblETA.Text = "";
					this.lblETD.Text = "";
				}

			}
		}

		private void uCmbAcct_TextChanged(object sender, System.EventArgs e)
		{
			LoadlblAcctHolderCode();
		}
		/// <summary>
		/// Shows the selected account holder's code from the combo's fourth column, the one
		/// captioned Account Holder, when the combo's Value matches a TRADER1 Code. No match blanks
		/// the label, and an empty combo leaves it unchanged.
		/// </summary>
		private void LoadlblAcctHolderCode()
		{
			if (uCmbAcct.Text != "") {
				DataRow[] dr = dsRef.Tables["TRADER1"].Select("Code='" + uCmbAcct.Value + "'");
				if (dr.Length > 0) {
					lblAcctHolderCode.Text = this.uCmbAcct.SelectedRow.Cells[3].Value.ToString();
				}else {
					lblAcctHolderCode.Text = "";
				}
			}
		}

		/// <summary>
		/// Enter in the container box runs Checking and then the item save, which runs Checking
		/// again; the first pass has already filled the container fields from the master.
		/// </summary>
		private void SaveContainerEnterKeyDown(object sender,KeyEventArgs e) 
		{
			if (e.KeyCode ==Keys.Return) {
				if (Checking()) btnSaveItem_Click(sender,e);
			}
		}

		/// <summary>
		/// A voucher holds containers of one status: the old status on screen must equal the first
		/// item's trimmed contStatus. An empty item list accepts any status, and an exception
		/// counts as a mismatch.
		/// </summary>
		private bool ContainerStatusChecking()
		{
			bool bStatus = true;
			string st = cmbStatusOld.Text;
			try
			{
				DataRow[] dr = sql.dsUser.Tables["CHGSTATUSITEM"].Select();
				if (dr.Length > 0) {
					string stOld = dr[0]["contStatus"].ToString().Trim();
					if (!st.Trim().Equals(stOld)) {
						bStatus = false;
					}
				}
			}catch(Exception ex) {
				bStatus = false;
				MessageBox.Show(ex.Source  + " " + ex.Message);
			}
			return bStatus;
		}
		/// <summary>
		/// Looks up the typed container by Code in the first table of dsContainer. A miss clears
		/// the box and returns false. A hit overwrites size, cycle number, old status, location and
		/// operator with the master values, so whatever the user typed in those fields is replaced.
		/// </summary>
		private bool Checking()
		{
			bool bTrue = false;
			if (txtContainerNo.Text == "") {
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo.Focus();
				return bTrue;
			}
			DataRow[] dr = this.dsContainer.Tables[0].Select(" Code = '" + SqlQuote(txtContainerNo.Text) + "'");
			if (dr.Length == 0) {
				MessageBox.Show("Invalid Container No...");
				txtContainerNo.Text = "";
				txtContainerNo.Focus();
			}else {
				DataRow aRow = dr[0];
				txtContainerNo.Text   = aRow["code"].ToString();
				cmbContSize.Text      = aRow["Size"].ToString();
				this._cycleno         = aRow["cycleno"].ToString();
				this._contStatus      = aRow["Status"].ToString();
				cmbStatusOld.Text     = aRow["Status"].ToString();
				this.txtLocation.Text = aRow["Location"].ToString();
				this.uCmbOperator.Value = aRow["Name"].ToString();
				bTrue = true;
			}
			return bTrue;
		}

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal or a DataTable
		/// filter, both of which read '' as one quote; null gives an empty string. For example,
		/// AB'C becomes AB''C.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}
	}
}
