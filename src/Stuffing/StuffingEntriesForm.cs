/*
 * Runs a Windows Forms screen for one stuffing voucher: a header with voucher, reference, ship
 * call, vessel, agent and account holders, and a list of containers with their cargo. Both are
 * kept in the STUFFINGHDR and STUFFINGITEM tables of the shared StuffSql dataset and written back
 * through UpdateDB. The load handler binds the lookup combos, then fills the form blank (NEW) or
 * from stuffxml (EDIT) and shows the voucher's items in dbGrid with a size summary. Header saves
 * also fire when the container field is entered or the remarks field is left, and item saves fire
 * when the measurement field is left. Process and Complete set the lProcess and lComplete flags,
 * store the header and copy the voucher into extra-movement header and item rows through
 * ExtraMoveSql. Closing offers a save, writes the container counts, raises OnStuffItmClosed and
 * asks listeners to refresh.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Infragistics;
using Infragistics.Win.UltraWinGrid;

using SolvoRio.AccessRight.Access;

using SolvoRio.SyriTia.Operation;
using SolvoRio.SyriTia.Sql;
using SolvoRio.SyriTia.Utilities;
using SolvoRio.SyriTia.XML;
using SolvoRio.SyriTia.Yard;
using SolvoRio.SyriTia.Operations.ExtraMovement;

namespace SolvoRio.SyriTia.Operations.Stuffing
{
	public class StuffingEntriesForm :  System.Windows.Forms.Form
	{
		public OnStuffItemClosed dlgOnStuffClosed;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnSaveItem;
		private System.Windows.Forms.Button btnDelItem;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbOperator;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Button btnCont;
		private System.Windows.Forms.ComboBox cmbContSize;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label16;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox1;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbVessel;
		private System.Windows.Forms.Label label12;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbSA;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtSCN;
		private System.Windows.Forms.TextBox txtDocNo;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnNewHdr;
		private System.Windows.Forms.Button btnSaveHdr;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnComplete;
		private System.Windows.Forms.Button btnProcess;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label10;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbXtraMvmAcct;
		private System.Windows.Forms.Label label13;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbAcct;
		private System.Windows.Forms.Label label14;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbContrator;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbExporter;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label lblETA;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label lblETD;
		private System.Windows.Forms.TextBox txtPackList;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtCargoDesc;
		private System.Windows.Forms.Button btnCargo;
		private System.Windows.Forms.TextBox txtCargoType;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label8;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbFwd;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox5;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numVolumn;
		private System.Windows.Forms.Label label25;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numTonnage;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label hdr20;
		private System.Windows.Forms.Label hdr40;
		private System.Windows.Forms.Label hdr45;
		private System.Windows.Forms.TextBox txtVoucherno;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.TextBox txtMarking;
		private System.Windows.Forms.Button btnSaveItem2;
		private System.Windows.Forms.Button btnDelItem3;
		private System.Windows.Forms.Button btnRefNo;
		private System.Windows.Forms.Button btnSCN;
		private System.Windows.Forms.Label lbCycle;
		private System.Windows.Forms.TextBox txtLocation;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label lblCompleteOn;
		private System.Windows.Forms.Label lblProcessOn;
		private System.Windows.Forms.CheckBox chkUrgent;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lSubmit;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numPkg;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox lblExMoveAcct;
		private System.Windows.Forms.TextBox lblStuffAcct;
		private System.Windows.Forms.TextBox txtRefNo;
		private System.Windows.Forms.TextBox txtContainerNo1;
		/// <summary>
		/// Custom summary calculator that DbGridSummary attaches to dbGrid's SIZE column. Its
		/// OnSummary event delivers per-size counts, and the OnSummary method copies them into the
		/// hidden hdr20, hdr40 and hdr45 labels.
		/// </summary>
		UtraSummary utralsumm = new UtraSummary();

		/// <summary>
		/// Raised from the Closing handler with the ship call, the voucher number and the 20, 40
		/// and 45 container counts read back from the hidden summary labels.
		/// </summary>
		public event OnStuffItemClosed OnStuffItmClosed;
		/// <summary>
		/// Raised last on close, through RefreshListing, so a listing screen can reload.
		/// </summary>
		public event StuffListOnChangeDeleg onStuffListChange;
		/// <summary>
		/// Compared against "NEW" and "EDIT". The load handler picks blank or stuffxml data by it,
		/// ContNoValidated validates only in NEW, and btnSaveItem2_Click asks for confirmation only
		/// in EDIT on a completed voucher. btnNewHdr_Click sets it to NEW, and the search leaves it
		/// unchanged.
		/// </summary>
		public string   EditMode = "";
		/// <summary>
		/// Holds the shared dsUser dataset whose STUFFINGHDR, STUFFINGITEM, STUFFITEM and ExtraHdr
		/// tables the save and search paths read and write. The load handler also hands its
		/// connection to refsql and exsql.
		/// </summary>
		public StuffSql sql = new StuffSql();
		public RefTableSql refsql = new RefTableSql();
		/// <summary>
		/// Source of the header values when EditMode is EDIT. LoadXmlData copies it into the
		/// controls, and SaveRecordHeader's log line reads its Refno and vessel code.
		/// </summary>
		public UnstuffInfo stuffxml = new UnstuffInfo();
		private ExtraMoveSql exsql = new ExtraMoveSql();
		private Utility     Util    = new Utility();
		public AccessRights right = new AccessRights();
		/// <summary>
		/// Chooses the NEW or UPDATE wording of the user-log lines written after header and item
		/// saves.
		/// </summary>
		internal bool lAdd = false;
		internal bool lDel = false;
		/// <summary>
		/// bProcessed and bCompleted hold the state loaded from storage and lock the editing
		/// controls. lProcess and lComplete are the working flags that SaveRecordHeader writes to
		/// the stuffed and completed columns, and that Process, Complete and item deletion test.
		/// </summary>
		internal bool bProcessed = false;
		internal bool bCompleted = false;
		internal bool lSave = false;
		internal string _cycleno = "";
		/// <summary>
		/// Status of the container now in the detail fields. The container lookup, Checking,
		/// ContNoValidated and grid selection set it, and SaveRecordItem writes it to the item's
		/// contstatus column.
		/// </summary>
		internal string _contStatus = "";
		/// <summary>
		/// _refno and _scn come from callers through RefNo and ShipCallNo before the form loads. In
		/// NEW mode they build the Filter that loads any existing header and items. _scn also
		/// selects the vessel and the export containers.
		/// </summary>
		internal string _refno="";
		internal string _scn="";
		internal string _vslID="";
		public string _hdr20="";
     	public string _hdr40="";
		public string _hdr45="";

		/// <summary>
		/// Write-only setters: callers must fill them before the form loads, because the load
		/// handler reads _scn and _refno.
		/// </summary>
		public string ShipCallNo {set { _scn = value; }}
		public string RefNo {set {_refno=value;}}
		public string VesselID {set {_vslID = value;}}
		/// <summary>
		/// WHERE clause on scn and refno, built in the load handler for the chosen mode. It is
		/// passed to both OpenStuffingHeader and OpenStuffingItem, so the header and items come
		/// from the same voucher.
		/// </summary>
		public string Filter ="";
		public bool bSaved = false;
		public bool lComplete = false;
		public bool lProcess = false;
		/// <summary>
		/// Each lookup dataset is filled in the load handler. ds holds BOXOPERATOR for the operator
		/// combo and dsSCN holds SHIPMOVEIN keyed on Code for ship call checks. dsContainer holds
		/// the containers offered and checked, dsCargo holds OPRCARGO, dsRef holds TRADER, TRADER1
		/// and VesselIn for the party combos, and dsRefNo holds the reference numbers for the
		/// search lookup.
		/// </summary>
		internal System.Data.DataSet ds = new DataSet("REF");
		internal System.Data.DataSet dsCont = new DataSet("REF");
		internal System.Data.DataSet dsSCN = new DataSet("REF");
		internal System.Data.DataSet dsContainer = new DataSet("REF");
		internal System.Data.DataSet dsPackage = new DataSet("REF");
		internal System.Data.DataSet dsBox = new DataSet("REF");
		internal System.Data.DataSet dsCargo = new DataSet("REF");
		internal System.Data.DataSet dsPort = new DataSet("REF");
		internal System.Data.DataSet dsRef = new DataSet("REF");
		internal System.Data.DataSet dsRefNo = new DataSet("REF");
		private System.ComponentModel.Container components = null;

		#region constructor
		public StuffingEntriesForm()
		{
			InitializeComponent();
			
		}
		#endregion

		#region dispose method 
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. Besides placing controls, it wires the event chain the class relies on.
		/// Entering txtContainerNo1 saves the header, and validating it runs ContNoValidated.
		/// Leaving txtRemark saves the header and the container status, and leaving numVolumn saves
		/// the item. Validating the agent combo moves focus to the contractor. uCmbOperator,
		/// txtLocation and cmbContSize start disabled, so they are filled by lookups.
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
			this.label39 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnRefNo = new System.Windows.Forms.Button();
			this.txtDocNo = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.btnSaveHdr = new System.Windows.Forms.Button();
			this.btnNewHdr = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtContainerNo1 = new System.Windows.Forms.TextBox();
			this.txtLocation = new System.Windows.Forms.TextBox();
			this.label28 = new System.Windows.Forms.Label();
			this.btnSaveItem = new System.Windows.Forms.Button();
			this.btnDelItem = new System.Windows.Forms.Button();
			this.uCmbOperator = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label26 = new System.Windows.Forms.Label();
			this.btnCont = new System.Windows.Forms.Button();
			this.cmbContSize = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lSubmit = new System.Windows.Forms.Label();
			this.lbCycle = new System.Windows.Forms.Label();
			this.hdr20 = new System.Windows.Forms.Label();
			this.hdr40 = new System.Windows.Forms.Label();
			this.hdr45 = new System.Windows.Forms.Label();
			this.lblETD = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.lblETA = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.uCmbVessel = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label12 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.uCmbSA = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtRefNo = new System.Windows.Forms.TextBox();
			this.lblExMoveAcct = new System.Windows.Forms.TextBox();
			this.lblStuffAcct = new System.Windows.Forms.TextBox();
			this.chkUrgent = new System.Windows.Forms.CheckBox();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.uCmbExporter = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.uCmbXtraMvmAcct = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label13 = new System.Windows.Forms.Label();
			this.uCmbAcct = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label14 = new System.Windows.Forms.Label();
			this.uCmbContrator = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label17 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.btnSCN = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSCN = new System.Windows.Forms.TextBox();
			this.txtVoucherno = new System.Windows.Forms.TextBox();
			this.btnComplete = new System.Windows.Forms.Button();
			this.btnProcess = new System.Windows.Forms.Button();
			this.lblCompleteOn = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lblProcessOn = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPackList = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.txtCargoDesc = new System.Windows.Forms.TextBox();
			this.btnCargo = new System.Windows.Forms.Button();
			this.txtCargoType = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtMarking = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.uCmbFwd = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.label1 = new System.Windows.Forms.Label();
			this.btnSaveItem2 = new System.Windows.Forms.Button();
			this.btnDelItem3 = new System.Windows.Forms.Button();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.numPkg = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.numVolumn = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label25 = new System.Windows.Forms.Label();
			this.numTonnage = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label27 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uCmbVessel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uCmbExporter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbXtraMvmAcct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbAcct)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbContrator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbFwd)).BeginInit();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numPkg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numVolumn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTonnage)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// label39
			// 
			this.label39.BackColor = System.Drawing.Color.CadetBlue;
			this.label39.Dock = System.Windows.Forms.DockStyle.Top;
			this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label39.ForeColor = System.Drawing.Color.White;
			this.label39.Location = new System.Drawing.Point(0, 0);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(816, 26);
			this.label39.TabIndex = 200;
			this.label39.Text = "Stuffing Entries Screen";
			this.label39.Click += new System.EventHandler(this.label39_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.LightYellow;
			this.groupBox3.Controls.Add(this.btnSearch);
			this.groupBox3.Controls.Add(this.btnRefNo);
			this.groupBox3.Controls.Add(this.txtDocNo);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox3.ForeColor = System.Drawing.Color.Navy;
			this.groupBox3.Location = new System.Drawing.Point(8, 32);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(256, 80);
			this.groupBox3.TabIndex = 130;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Searching Criteria";
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.Color.White;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSearch.ForeColor = System.Drawing.Color.Maroon;
			this.btnSearch.Location = new System.Drawing.Point(186, 46);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(62, 20);
			this.btnSearch.TabIndex = 133;
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			this.btnSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearch_KeyDown);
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
			this.btnRefNo.Click += new System.EventHandler(this.btnRefNo_Click);
			this.btnRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnRefNo_KeyDown);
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
			this.txtDocNo.TabIndex = 131;
			this.txtDocNo.Text = "";
			this.txtDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDocNo_KeyDown);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label11.Location = new System.Drawing.Point(8, 24);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(78, 15);
			this.label11.TabIndex = 202;
			this.label11.Text = "Reference No.";
			// 
			// btnExit
			// 
			this.btnExit.BackColor = System.Drawing.Color.Maroon;
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(104, 32);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(46, 20);
			this.btnExit.TabIndex = 136;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			this.btnExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnExit_KeyDown);
			// 
			// btnSaveHdr
			// 
			this.btnSaveHdr.BackColor = System.Drawing.Color.White;
			this.btnSaveHdr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSaveHdr.ForeColor = System.Drawing.Color.Maroon;
			this.btnSaveHdr.Location = new System.Drawing.Point(56, 32);
			this.btnSaveHdr.Name = "btnSaveHdr";
			this.btnSaveHdr.Size = new System.Drawing.Size(44, 20);
			this.btnSaveHdr.TabIndex = 135;
			this.btnSaveHdr.Text = "Save";
			this.btnSaveHdr.Click += new System.EventHandler(this.btnSaveHdr_Click);
			this.btnSaveHdr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaveHdr_KeyDown);
			// 
			// btnNewHdr
			// 
			this.btnNewHdr.BackColor = System.Drawing.Color.White;
			this.btnNewHdr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNewHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnNewHdr.ForeColor = System.Drawing.Color.Maroon;
			this.btnNewHdr.Location = new System.Drawing.Point(8, 32);
			this.btnNewHdr.Name = "btnNewHdr";
			this.btnNewHdr.Size = new System.Drawing.Size(42, 20);
			this.btnNewHdr.TabIndex = 134;
			this.btnNewHdr.Text = "New";
			this.btnNewHdr.Click += new System.EventHandler(this.btnNewHdr_Click);
			this.btnNewHdr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnNewHdr_KeyDown);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.groupBox4.Controls.Add(this.txtContainerNo1);
			this.groupBox4.Controls.Add(this.txtLocation);
			this.groupBox4.Controls.Add(this.label28);
			this.groupBox4.Controls.Add(this.btnSaveItem);
			this.groupBox4.Controls.Add(this.btnDelItem);
			this.groupBox4.Controls.Add(this.uCmbOperator);
			this.groupBox4.Controls.Add(this.label26);
			this.groupBox4.Controls.Add(this.btnCont);
			this.groupBox4.Controls.Add(this.cmbContSize);
			this.groupBox4.Controls.Add(this.label15);
			this.groupBox4.Controls.Add(this.label16);
			this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox4.ForeColor = System.Drawing.Color.Navy;
			this.groupBox4.Location = new System.Drawing.Point(8, 360);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(408, 104);
			this.groupBox4.TabIndex = 113;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Container Details";
			// 
			// txtContainerNo1
			// 
			this.txtContainerNo1.BackColor = System.Drawing.Color.LavenderBlush;
			this.txtContainerNo1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtContainerNo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtContainerNo1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.txtContainerNo1.Location = new System.Drawing.Point(116, 22);
			this.txtContainerNo1.Name = "txtContainerNo1";
			this.txtContainerNo1.Size = new System.Drawing.Size(152, 20);
			this.txtContainerNo1.TabIndex = 114;
			this.txtContainerNo1.Text = "";
			this.txtContainerNo1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtContainerNo1_KeyDown);
			this.txtContainerNo1.Validated += new System.EventHandler(this.txtContainerNo1_Validated);
			this.txtContainerNo1.TextChanged += new System.EventHandler(this.txtContainerNo1_TextChanged);
			this.txtContainerNo1.Enter += new System.EventHandler(this.txtContainerNo1_Enter);
			// 
			// txtLocation
			// 
			this.txtLocation.Enabled = false;
			this.txtLocation.ForeColor = System.Drawing.Color.Maroon;
			this.txtLocation.Location = new System.Drawing.Point(238, 46);
			this.txtLocation.Name = "txtLocation";
			this.txtLocation.Size = new System.Drawing.Size(86, 20);
			this.txtLocation.TabIndex = 117;
			this.txtLocation.Text = "";
			this.txtLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocation_KeyDown);
			// 
			// label28
			// 
			this.label28.ForeColor = System.Drawing.SystemColors.Highlight;
			this.label28.Location = new System.Drawing.Point(184, 50);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(50, 16);
			this.label28.TabIndex = 228;
			this.label28.Text = "Location";
			this.label28.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnSaveItem
			// 
			this.btnSaveItem.BackColor = System.Drawing.Color.White;
			this.btnSaveItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnSaveItem.Location = new System.Drawing.Point(350, 26);
			this.btnSaveItem.Name = "btnSaveItem";
			this.btnSaveItem.Size = new System.Drawing.Size(50, 23);
			this.btnSaveItem.TabIndex = 237;
			this.btnSaveItem.Text = "Save";
			this.btnSaveItem.Visible = false;
			this.btnSaveItem.Click += new System.EventHandler(this.btnSaveItem_Click);
			// 
			// btnDelItem
			// 
			this.btnDelItem.BackColor = System.Drawing.Color.White;
			this.btnDelItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnDelItem.Location = new System.Drawing.Point(350, 54);
			this.btnDelItem.Name = "btnDelItem";
			this.btnDelItem.Size = new System.Drawing.Size(50, 23);
			this.btnDelItem.TabIndex = 238;
			this.btnDelItem.Text = "Delete";
			this.btnDelItem.Visible = false;
			this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
			// 
			// uCmbOperator
			// 
			appearance1.ForeColor = System.Drawing.Color.Black;
			this.uCmbOperator.Appearance = appearance1;
			appearance2.ForeColor = System.Drawing.Color.Navy;
			this.uCmbOperator.DisplayLayout.Appearance = appearance2;
			this.uCmbOperator.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbOperator.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbOperator.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbOperator.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbOperator.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbOperator.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance3.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance3.ForeColor = System.Drawing.Color.White;
			this.uCmbOperator.DisplayLayout.Override.HeaderAppearance = appearance3;
			appearance4.BackColor = System.Drawing.Color.Azure;
			this.uCmbOperator.DisplayLayout.Override.RowAlternateAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.Ivory;
			this.uCmbOperator.DisplayLayout.Override.RowAppearance = appearance5;
			this.uCmbOperator.DisplayLayout.UseFixedHeaders = true;
			this.uCmbOperator.DisplayMember = "";
			this.uCmbOperator.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbOperator.Enabled = false;
			this.uCmbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbOperator.Location = new System.Drawing.Point(116, 70);
			this.uCmbOperator.Name = "uCmbOperator";
			this.uCmbOperator.ReadOnly = true;
			this.uCmbOperator.Size = new System.Drawing.Size(208, 21);
			this.uCmbOperator.TabIndex = 118;
			this.uCmbOperator.ValueMember = "";
			this.uCmbOperator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbOperator_KeyDown);
			this.uCmbOperator.Validated += new System.EventHandler(this.UtralCombo_Validated);
			// 
			// label26
			// 
			this.label26.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label26.Location = new System.Drawing.Point(26, 70);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(84, 16);
			this.label26.TabIndex = 229;
			this.label26.Text = "Box Operator";
			this.label26.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// btnCont
			// 
			this.btnCont.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCont.ForeColor = System.Drawing.Color.LightBlue;
			this.btnCont.Location = new System.Drawing.Point(270, 22);
			this.btnCont.Name = "btnCont";
			this.btnCont.Size = new System.Drawing.Size(28, 20);
			this.btnCont.TabIndex = 115;
			this.btnCont.Click += new System.EventHandler(this.btnCont_Click);
			this.btnCont.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCont_KeyDown);
			// 
			// cmbContSize
			// 
			this.cmbContSize.Enabled = false;
			this.cmbContSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbContSize.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmbContSize.Items.AddRange(new object[] {
															 "20",
															 "40",
															 "45"});
			this.cmbContSize.Location = new System.Drawing.Point(116, 44);
			this.cmbContSize.Name = "cmbContSize";
			this.cmbContSize.Size = new System.Drawing.Size(54, 21);
			this.cmbContSize.TabIndex = 116;
			this.cmbContSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbContSize_KeyDown);
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label15.Location = new System.Drawing.Point(38, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(72, 16);
			this.label15.TabIndex = 227;
			this.label15.Text = "Continer Size";
			// 
			// label16
			// 
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label16.Location = new System.Drawing.Point(36, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(74, 16);
			this.label16.TabIndex = 226;
			this.label16.Text = "Container No.";
			// 
			// dbGrid
			// 
			this.dbGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance6.BackColor = System.Drawing.Color.White;
			appearance6.ForeColor = System.Drawing.Color.Navy;
			this.dbGrid.DisplayLayout.Appearance = appearance6;
			this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			appearance7.BackColor = System.Drawing.Color.Navy;
			appearance7.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance7.ForeColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.CaptionAppearance = appearance7;
			this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dbGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.dbGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.dbGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.BorderStyleRowSelector = Infragistics.Win.UIElementBorderStyle.None;
			this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance8.BackColor = System.Drawing.Color.CadetBlue;
			appearance8.ForeColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.Override.HeaderAppearance = appearance8;
			this.dbGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			appearance9.BackColor = System.Drawing.Color.LightGreen;
			this.dbGrid.DisplayLayout.Override.RowAlternateAppearance = appearance9;
			appearance10.BackColor = System.Drawing.Color.White;
			this.dbGrid.DisplayLayout.Override.RowAppearance = appearance10;
			this.dbGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			appearance11.BackColor = System.Drawing.Color.Ivory;
			this.dbGrid.DisplayLayout.Override.SummaryFooterAppearance = appearance11;
			this.dbGrid.Location = new System.Drawing.Point(424, 360);
			this.dbGrid.Name = "dbGrid";
			this.dbGrid.Size = new System.Drawing.Size(384, 272);
			this.dbGrid.TabIndex = 199;
			this.dbGrid.Text = "Container Listing";
			this.dbGrid.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.dbGrid_AfterSelectChange);
			this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.Honeydew;
			this.groupBox2.Controls.Add(this.lSubmit);
			this.groupBox2.Controls.Add(this.lbCycle);
			this.groupBox2.Controls.Add(this.hdr20);
			this.groupBox2.Controls.Add(this.hdr40);
			this.groupBox2.Controls.Add(this.hdr45);
			this.groupBox2.Controls.Add(this.lblETD);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.lblETA);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.uCmbVessel);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.uCmbSA);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox2.ForeColor = System.Drawing.Color.Navy;
			this.groupBox2.Location = new System.Drawing.Point(424, 120);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(384, 232);
			this.groupBox2.TabIndex = 110;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Vessel Information";
			// 
			// lSubmit
			// 
			this.lSubmit.Location = new System.Drawing.Point(228, 196);
			this.lSubmit.Name = "lSubmit";
			this.lSubmit.Size = new System.Drawing.Size(74, 20);
			this.lSubmit.TabIndex = 226;
			this.lSubmit.Visible = false;
			// 
			// lbCycle
			// 
			this.lbCycle.Location = new System.Drawing.Point(124, 194);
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
			this.lblETD.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblETD.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblETD.Location = new System.Drawing.Point(118, 112);
			this.lblETD.Name = "lblETD";
			this.lblETD.Size = new System.Drawing.Size(220, 20);
			this.lblETD.TabIndex = 51;
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label22.Location = new System.Drawing.Point(78, 110);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(30, 18);
			this.label22.TabIndex = 223;
			this.label22.Text = "ETD";
			// 
			// lblETA
			// 
			this.lblETA.BackColor = System.Drawing.Color.Ivory;
			this.lblETA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblETA.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblETA.Location = new System.Drawing.Point(118, 86);
			this.lblETA.Name = "lblETA";
			this.lblETA.Size = new System.Drawing.Size(220, 18);
			this.lblETA.TabIndex = 50;
			// 
			// label20
			// 
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label20.Location = new System.Drawing.Point(78, 86);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(32, 18);
			this.label20.TabIndex = 222;
			this.label20.Text = "ETA";
			// 
			// uCmbVessel
			// 
			appearance12.BackColor = System.Drawing.Color.LavenderBlush;
			appearance12.ForeColor = System.Drawing.Color.Black;
			this.uCmbVessel.Appearance = appearance12;
			appearance13.ForeColor = System.Drawing.Color.Navy;
			this.uCmbVessel.DisplayLayout.Appearance = appearance13;
			this.uCmbVessel.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbVessel.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbVessel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbVessel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbVessel.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance14.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance14.ForeColor = System.Drawing.Color.White;
			this.uCmbVessel.DisplayLayout.Override.HeaderAppearance = appearance14;
			appearance15.BackColor = System.Drawing.Color.Azure;
			this.uCmbVessel.DisplayLayout.Override.RowAlternateAppearance = appearance15;
			appearance16.BackColor = System.Drawing.Color.Ivory;
			this.uCmbVessel.DisplayLayout.Override.RowAppearance = appearance16;
			this.uCmbVessel.DisplayLayout.UseFixedHeaders = true;
			this.uCmbVessel.DisplayMember = "";
			this.uCmbVessel.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbVessel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbVessel.Location = new System.Drawing.Point(114, 56);
			this.uCmbVessel.Name = "uCmbVessel";
			this.uCmbVessel.Size = new System.Drawing.Size(220, 21);
			this.uCmbVessel.TabIndex = 111;
			this.uCmbVessel.ValueMember = "";
			this.uCmbVessel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbVessel_KeyDown);
			this.uCmbVessel.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbVessel.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbVessel_InitializeLayout);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label12.Location = new System.Drawing.Point(72, 58);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(38, 16);
			this.label12.TabIndex = 221;
			this.label12.Text = "Vessel ";
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(28, 142);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 18);
			this.label3.TabIndex = 224;
			this.label3.Text = "Shipping Agent";
			// 
			// uCmbSA
			// 
			appearance17.BackColor = System.Drawing.Color.LavenderBlush;
			appearance17.ForeColor = System.Drawing.Color.Black;
			this.uCmbSA.Appearance = appearance17;
			appearance18.ForeColor = System.Drawing.Color.Navy;
			this.uCmbSA.DisplayLayout.Appearance = appearance18;
			this.uCmbSA.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbSA.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbSA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbSA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbSA.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance19.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance19.ForeColor = System.Drawing.Color.White;
			this.uCmbSA.DisplayLayout.Override.HeaderAppearance = appearance19;
			appearance20.BackColor = System.Drawing.Color.Azure;
			this.uCmbSA.DisplayLayout.Override.RowAlternateAppearance = appearance20;
			appearance21.BackColor = System.Drawing.Color.Ivory;
			this.uCmbSA.DisplayLayout.Override.RowAppearance = appearance21;
			this.uCmbSA.DisplayLayout.UseFixedHeaders = true;
			this.uCmbSA.DisplayMember = "";
			this.uCmbSA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbSA.Location = new System.Drawing.Point(116, 140);
			this.uCmbSA.Name = "uCmbSA";
			this.uCmbSA.Size = new System.Drawing.Size(220, 21);
			this.uCmbSA.TabIndex = 112;
			this.uCmbSA.ValueMember = "";
			this.uCmbSA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbSA_KeyDown);
			this.uCmbSA.Validated += new System.EventHandler(this.UtralCombo_SA_Validated);
			this.uCmbSA.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbSA_InitializeLayout);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Honeydew;
			this.groupBox1.Controls.Add(this.txtRefNo);
			this.groupBox1.Controls.Add(this.lblExMoveAcct);
			this.groupBox1.Controls.Add(this.lblStuffAcct);
			this.groupBox1.Controls.Add(this.chkUrgent);
			this.groupBox1.Controls.Add(this.txtRemark);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.uCmbExporter);
			this.groupBox1.Controls.Add(this.uCmbXtraMvmAcct);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.uCmbAcct);
			this.groupBox1.Controls.Add(this.label14);
			this.groupBox1.Controls.Add(this.uCmbContrator);
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.btnSCN);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtSCN);
			this.groupBox1.Controls.Add(this.txtVoucherno);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Navy;
			this.groupBox1.Location = new System.Drawing.Point(8, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(408, 232);
			this.groupBox1.TabIndex = 100;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Stuffing Header";
			// 
			// txtRefNo
			// 
			this.txtRefNo.BackColor = System.Drawing.Color.LavenderBlush;
			this.txtRefNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRefNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtRefNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRefNo.Location = new System.Drawing.Point(116, 48);
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Size = new System.Drawing.Size(134, 20);
			this.txtRefNo.TabIndex = 103;
			this.txtRefNo.Text = "";
			this.txtRefNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRefNo_KeyDown);
			// 
			// lblExMoveAcct
			// 
			this.lblExMoveAcct.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblExMoveAcct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblExMoveAcct.ForeColor = System.Drawing.Color.Navy;
			this.lblExMoveAcct.Location = new System.Drawing.Point(308, 166);
			this.lblExMoveAcct.Name = "lblExMoveAcct";
			this.lblExMoveAcct.ReadOnly = true;
			this.lblExMoveAcct.Size = new System.Drawing.Size(95, 20);
			this.lblExMoveAcct.TabIndex = 220;
			this.lblExMoveAcct.Text = "";
			// 
			// lblStuffAcct
			// 
			this.lblStuffAcct.BackColor = System.Drawing.Color.WhiteSmoke;
			this.lblStuffAcct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblStuffAcct.ForeColor = System.Drawing.Color.Navy;
			this.lblStuffAcct.Location = new System.Drawing.Point(308, 142);
			this.lblStuffAcct.Name = "lblStuffAcct";
			this.lblStuffAcct.ReadOnly = true;
			this.lblStuffAcct.Size = new System.Drawing.Size(95, 20);
			this.lblStuffAcct.TabIndex = 219;
			this.lblStuffAcct.Text = "";
			// 
			// chkUrgent
			// 
			this.chkUrgent.BackColor = System.Drawing.Color.Ivory;
			this.chkUrgent.ForeColor = System.Drawing.Color.Maroon;
			this.chkUrgent.Location = new System.Drawing.Point(296, 20);
			this.chkUrgent.Name = "chkUrgent";
			this.chkUrgent.Size = new System.Drawing.Size(102, 22);
			this.chkUrgent.TabIndex = 217;
			this.chkUrgent.Text = "URGENT";
			// 
			// txtRemark
			// 
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtRemark.Location = new System.Drawing.Point(118, 190);
			this.txtRemark.Multiline = true;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(260, 34);
			this.txtRemark.TabIndex = 109;
			this.txtRemark.Text = "";
			this.txtRemark.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRemark_KeyDown);
			this.txtRemark.Leave += new System.EventHandler(this.txtRemark_Leave);
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label19.Location = new System.Drawing.Point(64, 190);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(50, 18);
			this.label19.TabIndex = 216;
			this.label19.Text = "Remarks";
			// 
			// uCmbExporter
			// 
			appearance22.ForeColor = System.Drawing.Color.Black;
			this.uCmbExporter.Appearance = appearance22;
			appearance23.ForeColor = System.Drawing.Color.Navy;
			this.uCmbExporter.DisplayLayout.Appearance = appearance23;
			this.uCmbExporter.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbExporter.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbExporter.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbExporter.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbExporter.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance24.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance24.ForeColor = System.Drawing.Color.White;
			this.uCmbExporter.DisplayLayout.Override.HeaderAppearance = appearance24;
			appearance25.BackColor = System.Drawing.Color.Azure;
			this.uCmbExporter.DisplayLayout.Override.RowAlternateAppearance = appearance25;
			appearance26.BackColor = System.Drawing.Color.Ivory;
			this.uCmbExporter.DisplayLayout.Override.RowAppearance = appearance26;
			this.uCmbExporter.DisplayLayout.UseFixedHeaders = true;
			this.uCmbExporter.DisplayMember = "";
			this.uCmbExporter.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbExporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbExporter.Location = new System.Drawing.Point(116, 116);
			this.uCmbExporter.Name = "uCmbExporter";
			this.uCmbExporter.Size = new System.Drawing.Size(262, 21);
			this.uCmbExporter.TabIndex = 106;
			this.uCmbExporter.ValueMember = "";
			this.uCmbExporter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbExporter_KeyDown);
			this.uCmbExporter.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbExporter.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbExporter_InitializeLayout);
			// 
			// uCmbXtraMvmAcct
			// 
			appearance27.BackColor = System.Drawing.Color.LavenderBlush;
			appearance27.ForeColor = System.Drawing.Color.Black;
			this.uCmbXtraMvmAcct.Appearance = appearance27;
			appearance28.ForeColor = System.Drawing.Color.Navy;
			this.uCmbXtraMvmAcct.DisplayLayout.Appearance = appearance28;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance29.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance29.ForeColor = System.Drawing.Color.White;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.HeaderAppearance = appearance29;
			appearance30.BackColor = System.Drawing.Color.Azure;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.RowAlternateAppearance = appearance30;
			appearance31.BackColor = System.Drawing.Color.Ivory;
			this.uCmbXtraMvmAcct.DisplayLayout.Override.RowAppearance = appearance31;
			this.uCmbXtraMvmAcct.DisplayLayout.UseFixedHeaders = true;
			this.uCmbXtraMvmAcct.DisplayMember = "";
			this.uCmbXtraMvmAcct.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbXtraMvmAcct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbXtraMvmAcct.Location = new System.Drawing.Point(116, 164);
			this.uCmbXtraMvmAcct.Name = "uCmbXtraMvmAcct";
			this.uCmbXtraMvmAcct.Size = new System.Drawing.Size(188, 21);
			this.uCmbXtraMvmAcct.TabIndex = 108;
			this.uCmbXtraMvmAcct.ValueMember = "";
			this.uCmbXtraMvmAcct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbXtraMvmAcct_KeyDown);
			this.uCmbXtraMvmAcct.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbXtraMvmAcct.TextChanged += new System.EventHandler(this.uCmbXtraMvmAcct_TextChanged);
			this.uCmbXtraMvmAcct.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbXtraMvmAcct_InitializeLayout);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label13.Location = new System.Drawing.Point(6, 166);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(108, 18);
			this.label13.TabIndex = 215;
			this.label13.Text = "Ext.Mov. A/C Holder";
			// 
			// uCmbAcct
			// 
			appearance32.BackColor = System.Drawing.Color.LavenderBlush;
			appearance32.ForeColor = System.Drawing.Color.Black;
			this.uCmbAcct.Appearance = appearance32;
			appearance33.ForeColor = System.Drawing.Color.Navy;
			this.uCmbAcct.DisplayLayout.Appearance = appearance33;
			this.uCmbAcct.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbAcct.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbAcct.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbAcct.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbAcct.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance34.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance34.ForeColor = System.Drawing.Color.White;
			this.uCmbAcct.DisplayLayout.Override.HeaderAppearance = appearance34;
			appearance35.BackColor = System.Drawing.Color.Azure;
			this.uCmbAcct.DisplayLayout.Override.RowAlternateAppearance = appearance35;
			appearance36.BackColor = System.Drawing.Color.Ivory;
			this.uCmbAcct.DisplayLayout.Override.RowAppearance = appearance36;
			this.uCmbAcct.DisplayLayout.UseFixedHeaders = true;
			this.uCmbAcct.DisplayMember = "";
			this.uCmbAcct.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbAcct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbAcct.Location = new System.Drawing.Point(116, 140);
			this.uCmbAcct.Name = "uCmbAcct";
			this.uCmbAcct.Size = new System.Drawing.Size(188, 21);
			this.uCmbAcct.TabIndex = 107;
			this.uCmbAcct.ValueMember = "";
			this.uCmbAcct.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbAcct_KeyDown);
			this.uCmbAcct.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbAcct.TextChanged += new System.EventHandler(this.uCmbAcct_TextChanged);
			this.uCmbAcct.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbAcct_InitializeLayout);
			// 
			// label14
			// 
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label14.Location = new System.Drawing.Point(12, 140);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(102, 16);
			this.label14.TabIndex = 214;
			this.label14.Text = "Stuffing A/C Holder";
			// 
			// uCmbContrator
			// 
			appearance37.ForeColor = System.Drawing.Color.Black;
			this.uCmbContrator.Appearance = appearance37;
			appearance38.ForeColor = System.Drawing.Color.Navy;
			this.uCmbContrator.DisplayLayout.Appearance = appearance38;
			this.uCmbContrator.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbContrator.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbContrator.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbContrator.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbContrator.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance39.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance39.ForeColor = System.Drawing.Color.White;
			this.uCmbContrator.DisplayLayout.Override.HeaderAppearance = appearance39;
			appearance40.BackColor = System.Drawing.Color.Azure;
			this.uCmbContrator.DisplayLayout.Override.RowAlternateAppearance = appearance40;
			appearance41.BackColor = System.Drawing.Color.Ivory;
			this.uCmbContrator.DisplayLayout.Override.RowAppearance = appearance41;
			this.uCmbContrator.DisplayLayout.UseFixedHeaders = true;
			this.uCmbContrator.DisplayMember = "";
			this.uCmbContrator.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbContrator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbContrator.Location = new System.Drawing.Point(116, 92);
			this.uCmbContrator.Name = "uCmbContrator";
			this.uCmbContrator.Size = new System.Drawing.Size(262, 21);
			this.uCmbContrator.TabIndex = 105;
			this.uCmbContrator.ValueMember = "";
			this.uCmbContrator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbContrator_KeyDown);
			this.uCmbContrator.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbContrator.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbContrator_InitializeLayout);
			// 
			// label17
			// 
			this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label17.Location = new System.Drawing.Point(64, 118);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(50, 16);
			this.label17.TabIndex = 213;
			this.label17.Text = "Exporter";
			// 
			// label18
			// 
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label18.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label18.Location = new System.Drawing.Point(60, 94);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(54, 16);
			this.label18.TabIndex = 212;
			this.label18.Text = "Contrator";
			// 
			// label10
			// 
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label10.Location = new System.Drawing.Point(64, 50);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 16);
			this.label10.TabIndex = 210;
			this.label10.Text = "Ref. No.";
			// 
			// btnSCN
			// 
			this.btnSCN.BackColor = System.Drawing.Color.SteelBlue;
			this.btnSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSCN.ForeColor = System.Drawing.Color.LightBlue;
			this.btnSCN.Location = new System.Drawing.Point(226, 70);
			this.btnSCN.Name = "btnSCN";
			this.btnSCN.Size = new System.Drawing.Size(26, 20);
			this.btnSCN.TabIndex = 104;
			this.btnSCN.Click += new System.EventHandler(this.btnSCN_Click);
			this.btnSCN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSCN_KeyDown);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(42, 72);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 16);
			this.label2.TabIndex = 211;
			this.label2.Text = "Ship Call No.";
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label4.Location = new System.Drawing.Point(44, 28);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 16);
			this.label4.TabIndex = 209;
			this.label4.Text = "Voucher No.";
			// 
			// txtSCN
			// 
			this.txtSCN.BackColor = System.Drawing.Color.White;
			this.txtSCN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSCN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtSCN.Location = new System.Drawing.Point(116, 70);
			this.txtSCN.Name = "txtSCN";
			this.txtSCN.Size = new System.Drawing.Size(98, 20);
			this.txtSCN.TabIndex = 104;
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
			this.txtVoucherno.TabIndex = 101;
			this.txtVoucherno.Text = "";
			this.txtVoucherno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherno_KeyDown);
			// 
			// btnComplete
			// 
			this.btnComplete.BackColor = System.Drawing.Color.White;
			this.btnComplete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnComplete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnComplete.ForeColor = System.Drawing.Color.Maroon;
			this.btnComplete.Location = new System.Drawing.Point(304, 40);
			this.btnComplete.Name = "btnComplete";
			this.btnComplete.Size = new System.Drawing.Size(68, 26);
			this.btnComplete.TabIndex = 207;
			this.btnComplete.Text = "Complete";
			this.btnComplete.Click += new System.EventHandler(this.btnComplete_Click);
			// 
			// btnProcess
			// 
			this.btnProcess.BackColor = System.Drawing.Color.White;
			this.btnProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnProcess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnProcess.ForeColor = System.Drawing.Color.Maroon;
			this.btnProcess.Location = new System.Drawing.Point(304, 8);
			this.btnProcess.Name = "btnProcess";
			this.btnProcess.Size = new System.Drawing.Size(68, 26);
			this.btnProcess.TabIndex = 206;
			this.btnProcess.Text = "Process";
			this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
			// 
			// lblCompleteOn
			// 
			this.lblCompleteOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCompleteOn.ForeColor = System.Drawing.Color.Maroon;
			this.lblCompleteOn.Location = new System.Drawing.Point(112, 48);
			this.lblCompleteOn.Name = "lblCompleteOn";
			this.lblCompleteOn.Size = new System.Drawing.Size(184, 20);
			this.lblCompleteOn.TabIndex = 206;
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.Maroon;
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(102, 24);
			this.label7.TabIndex = 204;
			this.label7.Text = "Completed On :";
			// 
			// lblProcessOn
			// 
			this.lblProcessOn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProcessOn.ForeColor = System.Drawing.Color.Maroon;
			this.lblProcessOn.Location = new System.Drawing.Point(112, 16);
			this.lblProcessOn.Name = "lblProcessOn";
			this.lblProcessOn.Size = new System.Drawing.Size(184, 20);
			this.lblProcessOn.TabIndex = 205;
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.Maroon;
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 32);
			this.label5.TabIndex = 203;
			this.label5.Text = "Process On      : ";
			// 
			// txtPackList
			// 
			this.txtPackList.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtPackList.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtPackList.Location = new System.Drawing.Point(112, 98);
			this.txtPackList.Name = "txtPackList";
			this.txtPackList.Size = new System.Drawing.Size(74, 20);
			this.txtPackList.TabIndex = 124;
			this.txtPackList.Text = "";
			this.txtPackList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPackList_KeyDown);
			// 
			// label23
			// 
			this.label23.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.label23.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label23.Location = new System.Drawing.Point(52, 100);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(54, 16);
			this.label23.TabIndex = 233;
			this.label23.Text = "I.E.D No.";
			this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label24
			// 
			this.label24.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.label24.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label24.Location = new System.Drawing.Point(26, 124);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(80, 16);
			this.label24.TabIndex = 234;
			this.label24.Text = "No of Lot Pkgs";
			this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtCargoDesc
			// 
			this.txtCargoDesc.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.txtCargoDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtCargoDesc.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCargoDesc.Location = new System.Drawing.Point(182, 74);
			this.txtCargoDesc.Multiline = true;
			this.txtCargoDesc.Name = "txtCargoDesc";
			this.txtCargoDesc.Size = new System.Drawing.Size(154, 20);
			this.txtCargoDesc.TabIndex = 250;
			this.txtCargoDesc.Text = "";
			// 
			// btnCargo
			// 
			this.btnCargo.BackColor = System.Drawing.Color.SteelBlue;
			this.btnCargo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCargo.ForeColor = System.Drawing.Color.LightBlue;
			this.btnCargo.Location = new System.Drawing.Point(154, 74);
			this.btnCargo.Name = "btnCargo";
			this.btnCargo.Size = new System.Drawing.Size(24, 20);
			this.btnCargo.TabIndex = 123;
			this.btnCargo.Click += new System.EventHandler(this.btnCargo_Click);
			this.btnCargo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnCargo_KeyDown);
			// 
			// txtCargoType
			// 
			this.txtCargoType.BackColor = System.Drawing.Color.LavenderBlush;
			this.txtCargoType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCargoType.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtCargoType.Location = new System.Drawing.Point(114, 72);
			this.txtCargoType.MaxLength = 50;
			this.txtCargoType.Name = "txtCargoType";
			this.txtCargoType.Size = new System.Drawing.Size(34, 20);
			this.txtCargoType.TabIndex = 122;
			this.txtCargoType.Text = "";
			this.txtCargoType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCargoType_KeyDown);
			this.txtCargoType.Validated += new System.EventHandler(this.txtCargoType_Validated);
			this.txtCargoType.TextChanged += new System.EventHandler(this.txtCargoType_TextChanged);
			// 
			// label21
			// 
			this.label21.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label21.Location = new System.Drawing.Point(22, 72);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(84, 16);
			this.label21.TabIndex = 232;
			this.label21.Text = "Cargo Type";
			this.label21.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// txtMarking
			// 
			this.txtMarking.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtMarking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMarking.Location = new System.Drawing.Point(114, 40);
			this.txtMarking.Multiline = true;
			this.txtMarking.Name = "txtMarking";
			this.txtMarking.Size = new System.Drawing.Size(222, 30);
			this.txtMarking.TabIndex = 121;
			this.txtMarking.Text = "";
			this.txtMarking.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMarking_KeyDown);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label8.Location = new System.Drawing.Point(30, 42);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(78, 18);
			this.label8.TabIndex = 231;
			this.label8.Text = "Cargo Marking";
			// 
			// uCmbFwd
			// 
			appearance42.ForeColor = System.Drawing.Color.Black;
			this.uCmbFwd.Appearance = appearance42;
			appearance43.ForeColor = System.Drawing.Color.Navy;
			this.uCmbFwd.DisplayLayout.Appearance = appearance43;
			this.uCmbFwd.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.uCmbFwd.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
			this.uCmbFwd.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbFwd.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			this.uCmbFwd.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			appearance44.BackColor = System.Drawing.Color.DarkSeaGreen;
			appearance44.ForeColor = System.Drawing.Color.White;
			this.uCmbFwd.DisplayLayout.Override.HeaderAppearance = appearance44;
			appearance45.BackColor = System.Drawing.Color.Azure;
			this.uCmbFwd.DisplayLayout.Override.RowAlternateAppearance = appearance45;
			appearance46.BackColor = System.Drawing.Color.Ivory;
			this.uCmbFwd.DisplayLayout.Override.RowAppearance = appearance46;
			this.uCmbFwd.DisplayLayout.UseFixedHeaders = true;
			this.uCmbFwd.DisplayMember = "";
			this.uCmbFwd.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
			this.uCmbFwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uCmbFwd.Location = new System.Drawing.Point(114, 16);
			this.uCmbFwd.Name = "uCmbFwd";
			this.uCmbFwd.Size = new System.Drawing.Size(220, 21);
			this.uCmbFwd.TabIndex = 120;
			this.uCmbFwd.ValueMember = "";
			this.uCmbFwd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.uCmbFwd_KeyDown);
			this.uCmbFwd.Validated += new System.EventHandler(this.UtralCombo_Validated);
			this.uCmbFwd.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.uCmbFwd_InitializeLayout);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(52, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 230;
			this.label1.Text = "Forwarder";
			// 
			// btnSaveItem2
			// 
			this.btnSaveItem2.BackColor = System.Drawing.Color.White;
			this.btnSaveItem2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveItem2.ForeColor = System.Drawing.Color.Maroon;
			this.btnSaveItem2.Location = new System.Drawing.Point(346, 100);
			this.btnSaveItem2.Name = "btnSaveItem2";
			this.btnSaveItem2.Size = new System.Drawing.Size(56, 23);
			this.btnSaveItem2.TabIndex = 128;
			this.btnSaveItem2.Text = "Save";
			this.btnSaveItem2.Click += new System.EventHandler(this.btnSaveItem2_Click);
			this.btnSaveItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSaveItem2_KeyDown);
			// 
			// btnDelItem3
			// 
			this.btnDelItem3.BackColor = System.Drawing.Color.White;
			this.btnDelItem3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelItem3.ForeColor = System.Drawing.Color.Maroon;
			this.btnDelItem3.Location = new System.Drawing.Point(346, 126);
			this.btnDelItem3.Name = "btnDelItem3";
			this.btnDelItem3.Size = new System.Drawing.Size(56, 23);
			this.btnDelItem3.TabIndex = 129;
			this.btnDelItem3.Text = "Delete";
			this.btnDelItem3.Click += new System.EventHandler(this.btnDelItem3_Click);
			this.btnDelItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnDelItem3_KeyDown);
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.groupBox5.Controls.Add(this.numPkg);
			this.groupBox5.Controls.Add(this.numVolumn);
			this.groupBox5.Controls.Add(this.label25);
			this.groupBox5.Controls.Add(this.numTonnage);
			this.groupBox5.Controls.Add(this.label27);
			this.groupBox5.Controls.Add(this.txtPackList);
			this.groupBox5.Controls.Add(this.label23);
			this.groupBox5.Controls.Add(this.label24);
			this.groupBox5.Controls.Add(this.txtCargoDesc);
			this.groupBox5.Controls.Add(this.btnCargo);
			this.groupBox5.Controls.Add(this.txtCargoType);
			this.groupBox5.Controls.Add(this.label21);
			this.groupBox5.Controls.Add(this.txtMarking);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.uCmbFwd);
			this.groupBox5.Controls.Add(this.label1);
			this.groupBox5.Controls.Add(this.btnSaveItem2);
			this.groupBox5.Controls.Add(this.btnDelItem3);
			this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox5.ForeColor = System.Drawing.Color.Navy;
			this.groupBox5.Location = new System.Drawing.Point(8, 472);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(408, 160);
			this.groupBox5.TabIndex = 119;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Cargo Details";
			// 
			// numPkg
			// 
			appearance47.ForeColor = System.Drawing.Color.Black;
			this.numPkg.Appearance = appearance47;
			appearance48.ForeColor = System.Drawing.Color.Maroon;
			this.numPkg.ButtonAppearance = appearance48;
			this.numPkg.Location = new System.Drawing.Point(112, 124);
			this.numPkg.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numPkg.MaskInput = "nnn,nnn.nnnn";
			this.numPkg.Name = "numPkg";
			this.numPkg.Nullable = true;
			this.numPkg.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numPkg.Size = new System.Drawing.Size(72, 21);
			this.numPkg.TabIndex = 125;
			this.numPkg.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numPkg_KeyDown);
			// 
			// numVolumn
			// 
			appearance49.ForeColor = System.Drawing.Color.Black;
			this.numVolumn.Appearance = appearance49;
			appearance50.ForeColor = System.Drawing.Color.Maroon;
			this.numVolumn.ButtonAppearance = appearance50;
			this.numVolumn.Location = new System.Drawing.Point(264, 128);
			this.numVolumn.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numVolumn.MaskInput = "nnn,nnn.nnnn";
			this.numVolumn.Name = "numVolumn";
			this.numVolumn.Nullable = true;
			this.numVolumn.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numVolumn.Size = new System.Drawing.Size(72, 21);
			this.numVolumn.TabIndex = 127;
			this.numVolumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numVolumn_KeyDown);
			this.numVolumn.Leave += new System.EventHandler(this.numVolumn_Leave);
			// 
			// label25
			// 
			this.label25.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label25.Location = new System.Drawing.Point(190, 128);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(74, 16);
			this.label25.TabIndex = 236;
			this.label25.Text = "Measurement";
			this.label25.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numTonnage
			// 
			appearance51.ForeColor = System.Drawing.Color.Black;
			this.numTonnage.Appearance = appearance51;
			appearance52.ForeColor = System.Drawing.Color.Maroon;
			this.numTonnage.ButtonAppearance = appearance52;
			this.numTonnage.Location = new System.Drawing.Point(264, 102);
			this.numTonnage.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.numTonnage.MaskInput = "nnn,nnn.nnnn";
			this.numTonnage.Name = "numTonnage";
			this.numTonnage.Nullable = true;
			this.numTonnage.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
			this.numTonnage.Size = new System.Drawing.Size(72, 21);
			this.numTonnage.TabIndex = 126;
			this.numTonnage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numTonnage_KeyDown);
			// 
			// label27
			// 
			this.label27.ForeColor = System.Drawing.SystemColors.WindowText;
			this.label27.Location = new System.Drawing.Point(206, 104);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(56, 16);
			this.label27.TabIndex = 235;
			this.label27.Text = "Tonnage";
			this.label27.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnComplete);
			this.panel1.Controls.Add(this.btnProcess);
			this.panel1.Controls.Add(this.lblCompleteOn);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.lblProcessOn);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Location = new System.Drawing.Point(424, 32);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 80);
			this.panel1.TabIndex = 126;
			// 
			// groupBox6
			// 
			this.groupBox6.BackColor = System.Drawing.Color.LightYellow;
			this.groupBox6.Controls.Add(this.btnNewHdr);
			this.groupBox6.Controls.Add(this.btnExit);
			this.groupBox6.Controls.Add(this.btnSaveHdr);
			this.groupBox6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox6.Location = new System.Drawing.Point(264, 32);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(152, 80);
			this.groupBox6.TabIndex = 201;
			this.groupBox6.TabStop = false;
			// 
			// StuffingEntriesForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.Beige;
			this.ClientSize = new System.Drawing.Size(816, 637);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.label39);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.dbGrid);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Name = "StuffingEntriesForm";
			this.Text = "StuffingEntriesForm";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.StuffingEntriesForm_Closing);
			this.Load += new System.EventHandler(this.StuffingEntriesForm_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uCmbVessel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uCmbExporter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbXtraMvmAcct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbAcct)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbContrator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbFwd)).EndInit();
			this.groupBox5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numPkg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numVolumn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTonnage)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Escapes a value for a quoted SQL literal by doubling single quotes, and returns an empty
		/// string for null. Example: A'B becomes A''B, which the server reads back as A'B inside
		/// '...'.
		/// </summary>
		private static string SqlStr(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		#region "FORM LOAD"

		/// <summary>
		/// Order matters here. Connections are set first, then combos are bound and lookup tables
		/// opened. Only then are the controls filled for the mode, the header and items loaded, and
		/// the grid summary added.
		/// </summary>
		private void StuffingEntriesForm_Load(object sender, System.EventArgs e)
		{
			// refsql and exsql must get the shared connection before any of their Open or Update
			// calls below.
			refsql.SetConnection      = sql.GetConnection;

			exsql.SetConnection       = sql.GetConnection;
			// Runs once here so exsql has its header and item commands ready before
			// UpdExtraMovement uses them.
			exsql.SetExtraHdrSqlCommand();
			exsql.SetExtraItemSqlCommand();

			// Binds the party, vessel and operator combos before any mode-specific code sets their
			// Value, so those values can be matched against bound rows.
			SetComBoxVar();
			// SCNValidated and txtSCN_TextChanged look up ship calls with Rows.Find, which throws
			// when the table has no primary key. The key on Code is therefore set here, but only
			// when the open succeeded.
			if (refsql.OpenShipMoveIn(dsSCN))
				dsSCN.Tables["SHIPMOVEIN"].PrimaryKey = new DataColumn[1] {dsSCN.Tables["SHIPMOVEIN"].Columns["Code"]};

			refsql.OpenVessel(_scn);

			// Only containers with status MT are offered by the container lookup and accepted by
			// Checking.
			refsql.OpenRefCurrentContainerTable(" And d.status = 'MT' ", dsContainer);
			refsql.OpenBoxOperator(dsBox);
			refsql.OpenPackageType(dsPackage);
			refsql.OpenOPRCargo(dsCargo);
			refsql.OpenCountryPort(dsPort);
			refsql.OpenRefNoStuffing(dsRefNo);
			if (refsql.OpenCurrentContainerTableMT_Export(_scn, dsCont))
				dsCont.Tables["CONTAINERCY"].PrimaryKey = new DataColumn[1] {dsCont.Tables["CONTAINERCY"].Columns["Code"]};
			
			// NEW starts from a blank form with the voucher from stuffxml. EDIT copies stuffxml
			// into the controls and keys the Filter on its SCN and Refno rather than on _scn and
			// _refno.
			if (EditMode.Equals("NEW"))
			{
				LoadNullData();
				btnCont.Enabled = true;
				txtVoucherno.Text = stuffxml.Refno;
				Filter         = "where scn = '" + SqlStr(_scn) + "' and refno = '" + SqlStr(_refno) + "' ";
			}
			else if (EditMode.Equals("EDIT"))
			{
				LoadXmlData();
				Filter         = "where scn = '" + SqlStr(stuffxml.SCN) + "' and refno = '" + SqlStr(stuffxml.Refno) + "' ";
				string filter = "where scn = '" + SqlStr(stuffxml.SCN) + "' ";
				refsql.OpenVessels(filter);

				// Do not let user edit the record again if it is completed or processed
				if (bCompleted == true || bProcessed == true)
				{
					// LoadXmlData has just set bProcessed and bCompleted from stuffxml, so this
					// lock reflects the stored state of the voucher.
					if (bCompleted == true)
						btnComplete.Enabled = false;
					if (bProcessed == true)
						btnProcess.Enabled = false;
					txtContainerNo1.Enabled = false;
					btnSCN.Enabled          = false;
					btnCont.Enabled         = false;
					btnDelItem3.Enabled  = false;
				}
			}

			// Header and items load with the same Filter. The grid binds only when both opens
			// succeed; otherwise the helper's error text is shown.
			if (sql.OpenStuffingHeader(Filter))
			{
				if (sql.OpenStuffingItem(Filter))
				{
					dbGrid.DataSource = sql.dsUser.Tables["STUFFINGITEM"];
					dbGrid.DataBind();
				}
				else
					MessageBox.Show(sql.GetErrorMsg);
			}
			else
				MessageBox.Show(sql.GetErrorMsg);

			// OnSummary copies the per-size counts into hdr20, hdr40 and hdr45, which the Closing
			// handler reads back as numbers.
			utralsumm.OnSummary +=new SolvoRio.SyriTia.Operation.GridSummary(OnSummary);
			DbGridSummary();
			// A completed voucher shows a completion date, and the container lookup button is then
			// disabled.
			if (lblCompleteOn.Text != "")
				btnCont.Enabled = false;		


		}

		/// <summary>
		/// Blanks every header, container and cargo control and the process and complete labels,
		/// then re-enables the controls that the load and search paths disable. It does not touch
		/// the flags, EditMode, the grid or the ETA and ETD labels, so btnNewHdr_Click blanks the
		/// latter itself.
		/// </summary>
		private void LoadNullData()
		{
			txtRefNo.Text    = "";
			txtVoucherno.Text  = "";
			txtSCN.Text        = "";
			uCmbContrator.Text = "";
			uCmbExporter.Text  = "";
     		// Value is cleared as well as Text, because the save paths read Value and would
     		// otherwise keep the previously selected code.
     		uCmbExporter.Value = System.DBNull.Value;
			uCmbAcct.Text    = "";
			
			uCmbXtraMvmAcct.Text= "";
			txtRemark.Text     = "";
			chkUrgent.Checked  = false;
			txtContainerNo1.Text= "";
			cmbContSize.Text   = "";
			uCmbOperator.Text  = "";
			uCmbOperator.Value = System.DBNull.Value;
			uCmbSA.Text        = "";
			uCmbVessel.Text    = "";
			uCmbSA.Text        = "";
			txtMarking.Text    = "";
			txtLocation.Text   = "";
			uCmbFwd.Text       = "";
			uCmbFwd.Value      = System.DBNull.Value;
			txtCargoType.Text  = "";
			txtCargoDesc.Text  = "";
			txtPackList.Text   = "";
			// The numeric editors reset to 0, and SaveRecordItem would store that 0 as is.
			numPkg.Value       = 0;
			numTonnage.Value   = 0;
			numVolumn.Value    = 0;
			lblCompleteOn.Text = "";
			lblProcessOn.Text  = "";
			lblStuffAcct.Text  = "";
			lblExMoveAcct.Text = "";
			EnabledAllBtn();
		}

		/// <summary>
		/// Fills the header controls from stuffxml. It copies the process and completion state into
		/// both flag pairs and formats their times, then lets the first row of refsql's VESSEL
		/// table override the vessel and supply ETA and ETD.
		/// </summary>
		private void LoadXmlData()
		{
			txtRefNo.Text    = stuffxml.doc_no;
			txtVoucherno.Text  = stuffxml.Refno;
			uCmbContrator.Value  = stuffxml.Contractor.code;
			uCmbExporter.Value   = stuffxml.Importer.code;
			txtSCN.Text        = stuffxml.SCN;
			uCmbSA.Value       = stuffxml.ShipAgent.code;
			uCmbAcct.Value    = stuffxml.AccHolder.code;
			uCmbXtraMvmAcct.Value = stuffxml.XtraMvmAccHolder.code;
			txtRemark.Text     = stuffxml.Remark;
			chkUrgent.Checked  = stuffxml.urgent;

			EnabledAllBtn();
			if (stuffxml.bProcessed == true)
			{
				// Times are shown day/month/year with a 12-hour clock and AM/PM marker. The save
				// and search paths use the same format.
				System.DateTime t = Convert.ToDateTime(stuffxml.ProcessOn.ToString());
				lblProcessOn.Text = t.ToString("dd/MM/yyyy hh:mm tt");
				// Both flag pairs are set only when stuffxml reports the step done, so a
				// NEW-then-EDIT reuse of the form keeps any earlier true value.
				bProcessed     = stuffxml.bProcessed;
				lProcess       = stuffxml.bProcessed;
			}
			else
				lblProcessOn.Text = "";

			if (stuffxml.bCompleted == true)
			{
				System.DateTime t = Convert.ToDateTime(stuffxml.CompletedOn.ToString());
				lblCompleteOn.Text = t.ToString("dd/MM/yyyy hh:mm tt");
				bCompleted         = stuffxml.bCompleted;
				lComplete          = stuffxml.bCompleted;
			}
			else
				lblCompleteOn.Text = "";
			
			//Vessel.. refer to refsql.dsUser.Tables["VESSEL"]
			uCmbVessel.Value     = stuffxml.vessel.code;

			// When refsql's VESSEL table has a row, its first row replaces the vessel taken from
			// stuffxml just above. That table must already be filled when this runs.
			if (refsql.dsUser.Tables["VESSEL"].Rows.Count > 0)
			{
				//refresh the data 
				uCmbVessel.Value = refsql.dsUser.Tables["VESSEL"].Rows[0]["VSL_ID"].ToString();		//code
				//refresh the data 
				System.DateTime dteta = Utilities.InfraCellValueUtil.GetDateVal(refsql.dsUser.Tables["VESSEL"].Rows[0]["ETA"]);		
				System.DateTime dted = Utilities.InfraCellValueUtil.GetDateVal(refsql.dsUser.Tables["VESSEL"].Rows[0]["ETD"]);		
				// Dates with a year of 1900 or earlier count as no date and leave the label as it
				// was.
				if (dteta.Year > 1900)
					lblETA.Text = dteta.ToString("dd/MM/yyyy hh:mm tt");		
				if (dted.Year > 1900)
					lblETD.Text = dted.ToString("dd/MM/yyyy hh:mm tt");		
			}
			else
			{
				lblETA.Text = "";		
				lblETD.Text = "";		
			}
		}

		/// <summary>
		/// Receives the per-size totals from utralsumm and keeps them as text in hidden labels,
		/// which the Closing handler turns back into integers with Conv2Int. Example: totals of 3,
		/// 1 and 0 set the labels to "3", "1" and "0".
		/// </summary>
		private void OnSummary(GridSummaryValue summ)
		{
			hdr20.Text = summ.n20.ToString();
			hdr40.Text = summ.n40.ToString();
			hdr45.Text = summ.n45.ToString();
		}

		#endregion

		#region "STUFFING ENTRIES FORM EXIT"

		/// <summary>
		/// Runs on every close. A Yes answer first tries a header save, showing the helper's error
		/// only when it has text. Then, whatever the answer, the counts go to STUFFHDR,
		/// OnStuffItmClosed is raised and the listing is refreshed. e.Cancel is never set, so the
		/// close always goes ahead.
		/// </summary>
		private void StuffingEntriesForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DialogResult result = MessageBox.Show("Save before Exit?","Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				if (!SaveRecordHeader())
				{
					if (!sql.GetErrorMsg.Equals(""))
						MessageBox.Show(sql.GetErrorMsg);
				}
			}
			
			int nCnt20, nCnt40, nCnt45;
			nCnt20 = Util.Conv2Int(hdr20.Text);
			nCnt40 = Util.Conv2Int(hdr40.Text);
			nCnt45 = Util.Conv2Int(hdr45.Text);
			
			// Matches the header on vessel and voucher number and stores the 20 and 40 counts as
			// the label text.
			string Sql =	 "UPDATE STUFFHDR SET no20='"+SqlStr(hdr20.Text)+"',no40='"+SqlStr(hdr40.Text)+"'  " +
							 "WHERE VESSELID='" + SqlStr(InfraCellValueUtil.GetStringVal(uCmbVessel.Value)) + "' " +
							 "AND REFNo='" + SqlStr(txtVoucherno.Text) + "'" ;

			if (!sql.ExecuteNonQuery(Sql))
				MessageBox.Show(sql.GetErrorMsg);

			// The counts passed here are the Conv2Int values of the label text.
			if (OnStuffItmClosed != null)
				OnStuffItmClosed(txtSCN.Text, txtVoucherno.Text, nCnt20, nCnt40, nCnt45);

			// Refresh Stuffing Listing..
			RefreshListing();
		}
		#endregion

		#region utralsumm
		/// <summary>
		/// Raises onStuffListChange when a listener is attached.
		/// </summary>
		private void RefreshListing()
		{
			if (onStuffListChange != null)
				onStuffListChange();
		}
		
		/// <summary>
		/// Adds a custom summary over the SIZE column, computed by utralsumm and shown at the left
		/// of the footer. The band must already be bound, because the SIZE column is looked up by
		/// name; the load handler calls this after DataBind. The Count check stops a second call
		/// from adding a duplicate. Example: a summary value of 12 displays as "Total Container =
		/// 12 Unit".
		/// </summary>
		private void DbGridSummary()
		{
			// Check if already did the summary
			UltraGridBand  band  = this.dbGrid.DisplayLayout.Bands[0];
			if (band.Summaries.Count > 0)
				return;


			SummarySettings s = band.Summaries.Add(SummaryType.Custom,
				utralsumm,
				band.Columns["SIZE"],
				SummaryPosition.Right,
				null);
			// Overrides the Right position passed to Add above.
			s.SummaryPosition = SummaryPosition.Left;
			s.DisplayFormat = "Total Container = {0:#####} Unit";
			s.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;				
			s.Appearance.ForeColor = System.Drawing.Color.Maroon;
			s.Appearance.BackColor = System.Drawing.Color.Ivory;
			// Set the default border style
			band.Override.BorderStyleSummaryValue= Infragistics.Win.UIElementBorderStyle.None;				
			band.Override.BorderStyleRow= Infragistics.Win.UIElementBorderStyle.None;				
			band.Override.SummaryFooterAppearance.BackColor = System.Drawing.Color.White;
			band.Override.SummaryFooterCaptionAppearance.BackColor=System.Drawing.Color.White; 
			band.SummaryFooterCaption="Summary";
				
		}
		#endregion

		#region "COMBOBOX"
		/// <summary>
		/// Opens the operator, trader and vessel tables and binds each combo with Name shown and
		/// Code as value. Column filters on the shared trader tables narrow what each combo lists.
		/// </summary>
		private void SetComBoxVar()
		{

			//Add Box Operator from Refsql method
			refsql.OpenBoxOperator(ds);
			//Add Contrator from Refsql method
			string filter = "";
			// flds names the extra columns the trader query returns. The agent combo filters on sa
			// and the account-holder combos on Ah_Code, so those columns must be present.
			string flds   = ",sa,ah_code ";
			refsql.OpenTrader(dsRef,filter,flds);

			flds         = ",ah_code";
			refsql.OpenTrader(dsRef,flds);
			refsql.OpenVesselIn(dsRef);

			//---box operator --------------------------------------------
			uCmbOperator.DataSource = ds.Tables["BOXOPERATOR"];
			uCmbOperator.DisplayMember = "Name";
			uCmbOperator.ValueMember = "Code";
			uCmbOperator.DataBind();
			
			//---Ship Agent----------------------------------------------
			uCmbSA.DataSource = dsRef.Tables["TRADER"];
				// Only traders whose sa column is true are listed as shipping agents. The
				// contractor, exporter and forwarder combos share the unfiltered TRADER table.
				uCmbSA.DisplayLayout.Bands[0].ColumnFilters["sa"].FilterConditions.Add(FilterComparisionOperator.Equals, true);
			uCmbSA.DisplayMember = "Name";
			uCmbSA.ValueMember = "Code";			
     		uCmbSA.DataBind();

			//---Contractor-----------------------------------------------
			uCmbContrator.DataSource = dsRef.Tables["TRADER"];
			uCmbContrator.DisplayMember = "Name";
			uCmbContrator.ValueMember = "Code";
     		uCmbContrator.DataBind();

			//---Exporter-----------------------------------------------
			uCmbExporter.DataSource = dsRef.Tables["TRADER"];
			uCmbExporter.DisplayMember = "Name";
			uCmbExporter.ValueMember = "Code";
     		uCmbExporter.DataBind();
			
			//---Account Holder-----------------------------------------------
			uCmbAcct.DataSource = dsRef.Tables["TRADER1"];
			// Only traders with an account-holder code appear. Both account combos are bound to
			// TRADER1, so uCmbAcct_TextChanged can copy one combo's value into the other.
			uCmbAcct.DisplayLayout.Bands[0].ColumnFilters["Ah_Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbAcct.DisplayMember = "Name";
			uCmbAcct.ValueMember = "Code";
     		uCmbAcct.DataBind();
			
			//---Extra Movement Account Holder-----------------------------------------
			uCmbXtraMvmAcct.DataSource = dsRef.Tables["TRADER1"];
			uCmbXtraMvmAcct.DisplayLayout.Bands[0].ColumnFilters["Ah_Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbXtraMvmAcct.DisplayMember = "Name";
			uCmbXtraMvmAcct.ValueMember = "Code";
     		uCmbXtraMvmAcct.DataBind();

			//--Vessel---------------------------------------------------
			uCmbVessel.DataSource = dsRef.Tables["VesselIn"];
			// Hides vessel rows without a code.
			uCmbVessel.DisplayLayout.Bands[0].ColumnFilters["Code"].FilterConditions.Add(FilterComparisionOperator.NotEquals, System.DBNull.Value);
			uCmbVessel.DisplayMember = "Name";
			uCmbVessel.ValueMember = "Code";
     		uCmbVessel.DataBind();

			//--Forwarder---------------------------------------------------
			uCmbFwd.DataSource = dsRef.Tables["TRADER"];
			uCmbFwd.DisplayMember = "Name";
			uCmbFwd.ValueMember = "Code";
			uCmbFwd.DataBind();

		}

		/// <summary>
		/// Widths are set by column position, which assumes code comes first and name second.
		/// </summary>
		private void uCmbOperator_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
		}

		/// <summary>
		/// Shared Validated handler for the combos. All checking is delegated to InfraComboxUtil.
		/// </summary>
		private void UtralCombo_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender, e);
		}

		/// <summary>
		/// After the shared validation, focus moves on to the contractor combo, the next header
		/// field.
		/// </summary>
		private void UtralCombo_SA_Validated(object sender, System.EventArgs e)
		{
			InfraComboxUtil.UtralCombo_Validated(sender, e);
			uCmbContrator.Focus();
		}

		/// <summary>
		/// These handlers address columns by position: 0 code, 1 name, and the extra trader fields
		/// after them. A change in the column order of the trader query would resize or hide the
		/// wrong columns.
		/// </summary>
		private void uCmbFwd_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
			uCmbFwd.DisplayLayout.Bands[0].Columns[2].Hidden = true;
			uCmbFwd.DisplayLayout.Bands[0].Columns[3].Hidden = true;
			uCmbFwd.DisplayLayout.Bands[0].Columns[4].Hidden = true;
		}

		private void uCmbContrator_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
			uCmbContrator.DisplayLayout.Bands[0].Columns[2].Hidden = true;
			uCmbContrator.DisplayLayout.Bands[0].Columns[3].Hidden = true;
			uCmbContrator.DisplayLayout.Bands[0].Columns[4].Hidden = true;
		}

		private void uCmbVessel_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
		}

		/// <summary>
		/// Column 3 gets the Account Holder caption. LoadlblStuffAcctCode reads the selected row's
		/// cell 3 into lblStuffAcct, so both depend on that column position.
		/// </summary>
		private void uCmbAcct_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 150;
			e.Layout.Bands[0].Columns[3].Width = 150;
			e.Layout.Bands[0].Columns[3].Header.Caption="Account Holder";
			uCmbAcct.DisplayLayout.Bands[0].Columns[2].Hidden = true;
		}

		/// <summary>
		/// Same layout as the stuffing account combo. Cell 3 here feeds lblExMoveAcct through
		/// LoadlblExMoveAcctCode.
		/// </summary>
		private void uCmbXtraMvmAcct_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			e.Layout.Bands[0].Columns[1].Width = 150;
			e.Layout.Bands[0].Columns[3].Width = 150;
			e.Layout.Bands[0].Columns[3].Header.Caption="Extra Movement Account Holder";
			uCmbXtraMvmAcct.DisplayLayout.Bands[0].Columns[2].Hidden = true;
		}

		/// <summary>
		/// Hides column 3 of the agent list. The sa column used by the filter must still be present
		/// in the band.
		/// </summary>
		private void uCmbSA_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
			uCmbSA.DisplayLayout.Bands[0].Columns[3].Hidden = true;
		}

		private void uCmbExporter_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			//code
			e.Layout.Bands[0].Columns[0].Width = 60;
			//name
			e.Layout.Bands[0].Columns[1].Width = 300;
			uCmbExporter.DisplayLayout.Bands[0].Columns[2].Hidden = true;
			uCmbExporter.DisplayLayout.Bands[0].Columns[3].Hidden = true;
			uCmbExporter.DisplayLayout.Bands[0].Columns[4].Hidden = true;
		}

		#endregion

		#region "LOOK UP FILE"
		/// <summary>
		/// The four lookup buttons share LookUpFrm, using option 0 for reference number, 1 for ship
		/// call, 2 for container and 3 for cargo type.
		/// </summary>
		private void btnRefNo_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(0);
		}

		private void btnSCN_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(1);
		}

		private void btnCont_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(2);
		}

		private void btnCargo_Click(object sender, System.EventArgs e)
		{
			LookUpFrm(3);
		}

		/// <summary>
		/// Opens a modal lookup over the dataset chosen by nOption and copies the picked row's
		/// values into the controls for that option. The same option number drives both the dataset
		/// choice and the copy back.
		/// </summary>
		private void LookUpFrm(int nOption)
		{
			LookUpFrm Temp = new LookUpFrm();
			// Any option outside 0 to 3 opens the lookup without a dataset.
			switch(nOption)
			{
				case 0:
					Temp.ds = dsRefNo;
					break;
				case 1:
					Temp.ds = dsSCN;
					break;
				case 2:
					Temp.ds = dsContainer;
					break;
				case 3:
					Temp.ds = dsCargo;
					break;
			}
			Temp.ShowDialog(this);
			// Nothing changes unless the lookup reports a selection.
			if (Temp.bSelected == true)
			{
				switch (nOption)
				{
					case 0:
						this.txtDocNo.Text = Temp.GetDocNo;
						break;
					// A chosen ship call also fixes the vessel and agent and disables both combos,
					// as SCNValidated does for a typed number.
					case 1:
						txtSCN.Text        = Temp.GetCode;
						uCmbVessel.Value   = Temp.GetVesselID ;
						uCmbSA.Value       = Temp.GetShipAgent;
						lblETA.Text        = Temp.GetEta;
						lblETD.Text        = Temp.GetEtd;
						uCmbVessel.Enabled = false;
						uCmbSA.Enabled     = false;
						uCmbContrator.Focus();
						break;
					// Size, cycle number, status, location and operator come from the lookup.
					// lbCycle and _contStatus are what SaveRecordItem stores for a new item.
					case 2:
						txtContainerNo1.Text = Temp.GetCode;
						cmbContSize.Text   = Temp.GetSize.ToString();
						lbCycle.Text       = Temp.GetCycleNo;
						_contStatus        = Temp.GetContStatus;
						txtLocation.Text   = Temp.GetLocation;
						uCmbOperator.Value  = Temp.GetName;
						break;
					case 3:
						txtCargoType.Text   = Temp.GetCode;
						txtCargoDesc.Text = Temp.GetName;
						break;
				}
			}
		}
		#endregion

		/// <summary>
		/// Hides and captions STUFFINGITEM columns by position. Container number (3), operator (6),
		/// IED number (11), cargo (14) and forwarder (23) get new captions; columns not listed keep
		/// their defaults. The table must have at least 24 columns, or the index lookup throws.
		/// </summary>
		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			this.dbGrid.DisplayLayout.Bands[0].Columns[0].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[1].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[2].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[3].Header.Caption= "Container No";
			this.dbGrid.DisplayLayout.Bands[0].Columns[4].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[5].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[6].Header.Caption = "Operator";
			this.dbGrid.DisplayLayout.Bands[0].Columns[7].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[8].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[9].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[7].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[8].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[9].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[10].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[11].Header.Caption= "IED No";
			this.dbGrid.DisplayLayout.Bands[0].Columns[12].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[13].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[14].Header.Caption = "Cargo";
			this.dbGrid.DisplayLayout.Bands[0].Columns[15].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[16].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[17].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[18].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[19].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[20].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[21].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[22].Hidden= true;
			this.dbGrid.DisplayLayout.Bands[0].Columns[23].Header.Caption = "Forwarder";
		}

		/// <summary>
		/// Leaving the remarks field, the last header input, saves the header and then updates the
		/// voucher's container status. A failed mandatory check returns quietly because
		/// CheckHeaderMandatory has already shown its message.
		/// </summary>
		private void txtRemark_Leave(object sender, System.EventArgs e)
		{

			// Refer to Points 1, 4(a), 4(b)
			if (!CheckHeaderMandatory())
				return;		

			if (!SaveRecordHeader())
			{
				MessageBox.Show(sql.GetErrorMsg);
				return;
			}

			#region Updated Container Status

			// Called with the current EditMode and an empty status. The completion path calls the
			// same method with DONE and "06".
			if (!sql.UpdateStuffContStatusCmd(EditMode, txtVoucherno.Text,""))
			{
				MessageBox.Show(sql.GetErrorMsg);
				return;
			}
			else
			{
				refsql.UpdateUserLogs("Stuffing","(COMPLETED) Stuffing details for refno : " + txtRefNo.Text + ", SCN :" + txtSCN.Text);				
			}
			#endregion
		}

		/// <summary>
		/// Writes the header fields into the cached STUFFINGHDR table and pushes it to the
		/// database. Returns true when the header is stored.
		/// </summary>
		private bool SaveRecordHeader()
		{
			bool result = false;

			try
			{
				DataRow dr;
				DataRow[] row;
				
				// Refer to Points 1, 4(a), 4(b)
				if (CheckHeaderMandatory())
				{
					// Looks up the cached header row for the voucher. A new row stamps SubmitOn
					// and RequiredOn with the current time once, and lSubmit shows that value.
					row = sql.dsUser.Tables["STUFFINGHDR"].Select(" refNo = '" + txtVoucherno.Text + "'");
					if (row.Length > 0)
						dr = row[0];
					else
					{
						dr = sql.dsUser.Tables["STUFFINGHDR"].NewRow();
						dr["refno"] = txtVoucherno.Text ;
						dr["SubmitOn"] = System.DateTime.Now;  
						dr["RequiredOn"] = System.DateTime.Now;  
						lSubmit.Text = dr["SubmitOn"].ToString();
					}

					dr["vesselID"] = InfraCellValueUtil.GetStringVal(uCmbVessel.Value) ;
					dr["printed"] = 0 ;
					// An empty ship call is stored as three spaces rather than an empty string.
					// SaveRecordItem pads items the same way.
					if (txtSCN.Text.Equals(""))
						dr["SCN"] = "   ";
						else
						dr["SCN"] = txtSCN.Text ;

					// Save Reference No..
					dr["doc_no"] = txtRefNo.Text;


					dr["AcctHolder"] = InfraCellValueUtil.GetStringVal(uCmbAcct.Value);
					dr["ShipAgent"] = InfraCellValueUtil.GetStringVal(uCmbSA.Value);
					dr["Contractor"] = InfraCellValueUtil.GetStringVal(uCmbContrator.Value);
					dr["exporter"] = InfraCellValueUtil.GetStringVal(uCmbExporter.Value);
					dr["Remark"] = txtRemark.Text;
					dr["completed"] = lComplete ;
					dr["stuffed"] = lProcess ; 
                    dr["urgent"] = chkUrgent.Checked;

					// CompletedOn is stamped only while it is still empty (DBNull prints as ""),
					// so saving a completed voucher again keeps the first completion time.
					if (lComplete)
					{
						if (dr["CompletedOn"].ToString().Equals(""))
						{
							dr["CompletedOn"] = System.DateTime.Now ; 
							System.DateTime t = Convert.ToDateTime(dr["CompletedOn"].ToString());
							lblCompleteOn.Text = t.ToString("dd/MM/yyyy hh:mm tt");
						}

					}
					// stuffon is restamped on every save while the voucher is processed but not
					// completed. UpdExtraMovement copies it into the extra-movement header.
					if (lProcess && !lComplete)
					{
						dr["stuffon"] = System.DateTime.Now ; 
						System.DateTime t = Convert.ToDateTime(dr["stuffOn"].ToString());
						lblProcessOn.Text = t.ToString("dd/MM/yyyy hh:mm tt");
					}
			
					// A new row is added only after all its fields are set. UpdateDB then writes
					// the STUFFINGHDR table.
					if (row.Length == 0)
					sql.dsUser.Tables["STUFFINGHDR"].Rows.Add(dr);

					// Returns true only after UpdateDB succeeds. A failed mandatory check returns
					// false with its own message already shown, and exceptions are caught and
					// shown below.
					if (!sql.UpdateDB("STUFFINGHDR"))
						MessageBox.Show(sql.GetErrorMsg);
					else
					{
						// Set First Control..
						txtContainerNo1.Focus();
                        
						refsql.UpdateUserLogs("Stuffing", "("+(lAdd ? "NEW" : "UPDATE") +") Stuffing details for VoucherNo : "
							+stuffxml.Refno + ", vessel ID :"+stuffxml.vessel.code);
						result = true;
					}

				}
            }
			catch(Exception err)
			{
				result = false;
				MessageBox.Show(err.Message );
			}
            return result;
		}

		//Insert into ext_mov_hdr
		private bool UpdExtraMovement()
		{
			// Copies the stuffing voucher into an extra-movement header of type SU and one item
			// per stuffed container, then applies the movement. The header is matched on
			// stuffrefno, so repeated calls update the same record, and items are matched on
			// container number. Returns false when an open, the run number or a table update
			// fails; a failure of the final apply is only shown.
			string hRefNo = "";
            DataRow dr;
			string scn = "";

			try
			{
				//Combine with ExtraMovement Extra_Move_Hdr and Extra_Move_Item dataset
				if (!exsql.OpenExtraHdr(""))
					return false;

				// REFNO and TYPE together key the cached header table.
				exsql.dsUser.Tables["EXTRAHDR"].PrimaryKey = new DataColumn[2]{
					exsql.dsUser.Tables["EXTRAHDR"].Columns["REFNO"],
					exsql.dsUser.Tables["EXTRAHDR"].Columns["TYPE"]};

				// Loads the voucher's items into STUFFITEM by voucher and vessel. These rows drive
				// the item loop below.
				if (!sql.OpenStuffItem(txtVoucherno.Text,uCmbVessel.Value.ToString()))
					return false;
				
				DataRow[] StuffRow = exsql.dsUser.Tables["EXTRAHDR"].Select("stuffrefno = '" + txtVoucherno.Text + "'");
				if (StuffRow.Length == 0)
				{
					dr = exsql.dsUser.Tables["EXTRAHDR"].NewRow();
					// A new extra-movement header gets its own number from GetServRunno, the same
					// source btnNewHdr_Click uses for vouchers.
					if (!refsql.GetServRunno(ref hRefNo))
					{
						MessageBox.Show(refsql.GetErrorMsg);
						return false;
					}
					dr["refno"] = hRefNo;
				}
				else
					dr = StuffRow[0];
				// hRefNo now holds the header's number, whether the header is new or existing, and
				// keys the item open and the final apply.
				hRefNo = dr["refno"].ToString();

				dr["Type"] = "SU";

				if (txtSCN.Text== "")
					dr["SCN"] = "  "; 
				else
					dr["SCN"] = txtSCN.Text;
				dr["vesselID"] = uCmbVessel.Value.ToString();			
				dr["printed"] = 0 ;	
				dr["ref_no"]    = txtRefNo.Text;
				dr["ShipAgent"] = uCmbSA.Value.ToString();
				dr["AcctHolder"] = uCmbXtraMvmAcct.Value ;
				dr["Contractor"] = uCmbContrator.Value ;
				dr["Trader"] = uCmbExporter.Value.ToString();
				dr["Remark"] = txtRemark.Text;
				// The dates are the stuffing header's, as SaveRecordHeader just stored them.
				DataRow hdr = sql.dsUser.Tables["STUFFINGHDR"].Select(" refNo = '" + txtVoucherno.Text + "'")[0];
				// This Select needs the stuffing header row in the cache. That holds because every
				// caller runs SaveRecordHeader on the voucher first.
				dr["requiredon"] = hdr["requiredon"];
				dr["SubmitOn"] = hdr["SubmitOn"];
				// completed is written true on every call, while Processed follows lProcess.
				dr["completed"] = true;
				dr["Processed"] = lProcess;
                dr["stuffRefNo"] = txtVoucherno.Text;

                dr["CompletedOn"] = hdr["CompletedOn"];
				// processon is copied from the stuffing header's stuffon only while processing.
				if (lProcess)
					dr["processon"] = hdr["stuffon"];
				if (StuffRow.Length == 0)
					exsql.dsUser.Tables["EXTRAHDR"].Rows.Add(dr);




				// scn holds the ship call number, blank-padded to three spaces when empty, and
				// is passed to the SQL helpers as their filter value.
				if (txtSCN.Text == "")
					scn = "   ";
				else
					scn =txtSCN.Text;

				// The header is stored before its items are opened, so a new header exists under
				// hRefNo before items reference it.
				if (!exsql.UpdateTable("EXTRAHDR","hdr"))
				{
					MessageBox.Show(exsql.GetErrorMsg);
					return false;
				}

				if (!exsql.OpenExtraItem(hRefNo, scn,  "SU"))
					return false;

				// Each container in STUFFITEM becomes or updates an EXTRAITEM row under hRefNo.
				// The new location is always CFS, and the cargo marking goes into remark.
				foreach(DataRow temp in sql.dsUser.Tables["STUFFITEM"].Rows)
				{
						DataRow[] RetRow = exsql.dsUser.Tables["EXTRAITEM"].Select("containerno = '" + temp["containerno"] + "'" );
						if (RetRow.Length == 0)
						{
							dr = exsql.dsUser.Tables["EXTRAITEM"].NewRow();
							dr["refno"] = hRefNo;
						}
						else
							dr = RetRow[0];

						if (txtSCN.Text == "")
							dr["SCN"] = "  ";
						else
							dr["SCN"] = txtSCN.Text;
					    dr["cycleno"] = temp["cycleno"];
					    
						dr["type"] = "SU";

						dr["vesselID"] = uCmbVessel.Value.ToString();			
						dr["ContainerNo"] = temp["containerno"];
						dr["Location"]    = temp["location"];
						dr["newLocation"] = "CFS" ;
						dr["Operator"] = temp["operator"];
						dr["remark"] = temp["Marking"];
						dr["Size"] = temp["size"];
						if (RetRow.Length == 0)
						exsql.dsUser.Tables["EXTRAITEM"].Rows.Add(dr);
				}
				
				if (!exsql.UpdateTable("EXTRAITEM","item"))
				{
					MessageBox.Show(exsql.GetErrorMsg);
					return false;
				}

				// The movement is applied once its header and items are stored.
				if (!exsql.UpdateExtraMovementSqlCmd("COMPLETE", scn, hRefNo, InfraCellValueUtil.GetDateVal(hdr["stuffon"]), "SU"))
					MessageBox.Show(exsql.GetErrorMsg);
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message + "\n" + err.TargetSite, "Error catch at UpdExtraMovement");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Leaving the measurement field, the last cargo input, saves the item automatically. An
		/// empty container number stops the save and sends focus back.
		/// </summary>
		private void numVolumn_Leave(object sender, System.EventArgs e)
		{
			if (txtContainerNo1.Text.Equals(""))
			{
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo1.Focus();
				return;
			}
					
			if (!SaveRecordItem())
				MessageBox.Show(sql.GetErrorMsg);
			else
			{
				lSave = true;
				txtContainerNo1.Focus();
			}
		}

		/// <summary>
		/// Adds or updates the STUFFINGITEM row for the current voucher and container and writes it
		/// to the database. Returns true when the item is stored.
		/// </summary>
		private bool SaveRecordItem()
		{
			bool result = false;
    		try
			{
				
				// Store the container with its stuffing voucher no. and vessel id..
				DataRow dr;
				// Items are keyed by voucher and container number. Vessel, cycle number and
				// container number are set only when the row is created, so a later vessel change
				// reaches stored items only through UpdateStuffitm.
				DataRow[] row = sql.dsUser.Tables["STUFFINGITEM"].Select(" refNo = '" + txtVoucherno.Text + "' and containerno = '" + 
																		txtContainerNo1.Text + "' ");
				if (row.Length > 0)
					dr = row[0];
				else
				{
					dr = sql.dsUser.Tables["STUFFINGITEM"].NewRow();
					dr["refno"] = txtVoucherno.Text ;
					dr["vesselID"] = InfraCellValueUtil.GetStringVal(uCmbVessel.Value) ;
					dr["cycleno"] = lbCycle.Text;
					dr["ContainerNo"] = txtContainerNo1.Text;
				}

				if (txtSCN.Text.Equals(""))
					dr["SCN"] = "   ";
				else
					dr["SCN"] = txtSCN.Text ;

				dr["Location"] = txtLocation.Text ;
				dr["Operator"] = InfraCellValueUtil.GetStringVal(uCmbOperator.Value);
                dr["forwarder"] = InfraCellValueUtil.GetStringVal(uCmbFwd.Value);
				dr["iedno"] = txtPackList.Text ;
				dr["cargodesc"] = txtCargoDesc.Text ;
				dr["cargotype"] = txtCargoType.Text ;
				dr["marking"] = txtMarking.Text ;
				dr["nopackage"] = numPkg.Value;
				dr["Tonnage"] = numTonnage.Value;
				dr["measurement"] = numVolumn.Value ; 

				#region "update size and container status"
				// The size is taken as shown in cmbContSize, and it also decides the
				// physical-location split below.
				dr["Size"] = cmbContSize.Text ;
				// _contStatus is set together with lbCycle by the container lookup, Checking and ContNoValidated.
				dr["contstatus"] = _contStatus;
				// newlocation becomes CFS only once the voucher is processed.
				if (lProcess.Equals(true))
					dr["newlocation"] = "CFS";
				// Sizes above 20 split the location into right and left physical slots with
				// YardUtil. Example: "40" gives 40 > 20 and fills both columns; "20" gives 20 and
				// leaves them as they were.
				if (Util.Conv2Int(cmbContSize.Text) > 20)
					{
						string phy1 = "";
						string phy2 = "";
						YardUtil.Get40PyhsicalLocation(txtLocation.Text,ref phy2, ref phy1);
						dr["phyLocationRight"] = phy2;
						dr["phyLocationLeft"] = phy1;
					}
				#endregion 

				if (row.Length == 0)
					sql.dsUser.Tables["STUFFINGITEM"].Rows.Add(dr);

				// result turns true only after the STUFFINGITEM table is written, and exceptions
				// are caught and shown below.
				if (!sql.UpdateDB("STUFFINGITEM"))
					MessageBox.Show(sql.GetErrorMsg);
				else
				{
					refsql.UpdateUserLogs("Stuffing List", "("+(lAdd ? "NEW" : "UPDATE") +") Stuffing List for container no:"+txtContainerNo1.Text + 
							    " refno : " + txtVoucherno.Text + ", Vessel ID :"+uCmbVessel.Value);
					result = true;
				}

				
            }
			catch(Exception err)
			{
				result = false;
				MessageBox.Show(err.Message );
			}
			return result;
			
		}

		/// <summary>
		/// Completion requires a processed voucher that is not yet completed, plus the mandatory
		/// header fields. After the header save it sets the container status and then copies the
		/// voucher into the extra-movement records.
		/// </summary>
		private void btnComplete_Click(object sender, System.EventArgs e)
		{
			if (!lProcess)
			{
				MessageBox.Show("Task is not Process yet. Access Denied.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;		
			}
			if (lComplete)
			{
				MessageBox.Show("Task is completed. Access Denied.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;		
			}

			// Refer to Points 1, 4(a), 4(b)
			if (!CheckHeaderMandatory())
				return;		
			
			// lComplete must be true before SaveRecordHeader so the header writes completed = true
			// and stamps CompletedOn. If the save fails the flag is put back.
			lComplete = true;

			if (!SaveRecordHeader())
			{
				lComplete = false;
				MessageBox.Show(sql.GetErrorMsg); 
			}
			else 
			{           
				//Update container status to 06
				string edit = "DONE"; 
				string eqpStatus = "06";
				//Update Container
				if (!sql.UpdateStuffContStatusCmd(edit,txtVoucherno.Text, eqpStatus))
					MessageBox.Show(sql.GetErrorMsg); 
				else 
				{	
					// The extra-movement copy runs only after the container status update
					// succeeds; its own failures are shown inside UpdExtraMovement. The completion
					// message and the button lock follow in either case.
					if (UpdExtraMovement())
						refsql.UpdateUserLogs("STUFFING","(COMPLETED) Extra Movement details for SCN :" + txtSCN.Text);
					refsql.UpdateUserLogs("Stuffing","(COMPLETED) Stuffing details for refno : " + txtVoucherno.Text + ", SCN :" + txtSCN.Text);	
				}	
				MessageBox.Show("Task is Completed on " + lblCompleteOn.Text + " ");
				btnComplete.Enabled = false;
			}
		}

		/// <summary>
		/// Loads the newly active grid row into the detail fields, if there is one.
		/// </summary>
		private void dbGrid_AfterSelectChange(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			UltraGridRow aRow = this.dbGrid.ActiveRow;
			if (aRow != null)
				ShowContainerDetail(aRow);
		}

		/// <summary>
		/// Copies the selected item back into the detail fields, so it can be edited and saved
		/// again under the same voucher and container key. lbCycle is not set here; SaveRecordItem
		/// uses it only when creating a row, so an existing item keeps its cycle number.
		/// </summary>
		private void ShowContainerDetail(UltraGridRow aRow)
		{
			txtContainerNo1.Text = aRow.Cells["ContainerNo"].Value.ToString();
			txtLocation.Text     = aRow.Cells["Location"].Value.ToString();
			_contStatus          = aRow.Cells["contStatus"].Value.ToString();
			uCmbOperator.Value    = aRow.Cells["Operator"].Value.ToString();
			txtPackList.Text     = aRow.Cells["iedno"].Value.ToString();
			txtMarking.Text      = aRow.Cells["Marking"].Value.ToString();
			txtCargoDesc.Text    = aRow.Cells["cargodesc"].Value.ToString();
			txtCargoType.Text    = aRow.Cells["cargotype"].Value.ToString();
			numPkg.Value         = InfraCellValueUtil.GetIntVal(aRow.Cells["nopackage"].Value);
			numTonnage.Value     = InfraCellValueUtil.GetDoubleVal(aRow.Cells["Tonnage"].Value);
			numVolumn.Value      = InfraCellValueUtil.GetDoubleVal(aRow.Cells["measurement"].Value);
			cmbContSize.Text     = aRow.Cells["Size"].Value.ToString();
			uCmbFwd.Value        = aRow.Cells["Forwarder"].Value.ToString();
		}

		/// <summary>
		/// Saves the item without the cargo type check that btnSaveItem2_Click applies.
		/// </summary>
		private void btnSaveItem_Click(object sender, System.EventArgs e)
		{
			if (txtContainerNo1.Text.Equals(""))
			{
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo1.Focus();
				return;
			}

			if (SaveRecordItem())
				MessageBox.Show("Record saved...");
			else 
				MessageBox.Show(sql.GetErrorMsg);
            
		}

		/// <summary>
		/// Copies the stuffing account holder into the extra-movement holder, which by default
		/// makes them the same, then refreshes the stuffing account code label.
		/// </summary>
		private void uCmbAcct_TextChanged(object sender, System.EventArgs e)
		{
			uCmbXtraMvmAcct.Value = uCmbAcct.Value;
			LoadlblStuffAcctCode();
		}


		#region "Process , Complete, Delete Button"
		private void btnProcess_Click(object sender, System.EventArgs e)
		{
			// Guards run in order: not completed, header fields present, at least one item stored,
			// and no item already at CFS. Each failure shows a message and returns.
			string sType;
			if (lComplete)
			{
				MessageBox.Show("Task is completed. Access Denied.", "Access Denied", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;		
			}

			// Refer to Points 1, 4(a), 4(b)
			if (!CheckHeaderMandatory())
				return;		

			// Check if stuffing item does not exist
			if (!sql.GetContItem(txtVoucherno.Text, txtSCN.Text))
			{
				MessageBox.Show("Please key in stuffing container information", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}


			// Check if all the record is updated in container yard	- stuffed		
			if (sql.ChkStuffContCFS(txtVoucherno.Text))
			{
				MessageBox.Show("Container Location already set as CFS, please check Container Info", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;			
			}


			// lProcess is set before SaveRecordHeader so the header stores stuffed as true and
			// stamps stuffon. The flag is put back if the save fails.
			lProcess = true;
			txtContainerNo1.Text = "";
			if (!SaveRecordHeader())
			{
				lProcess = false;
				MessageBox.Show(sql.GetErrorMsg);
			}
			else
			{
				//Update Extra_Move_hdr and Extra_Move_Item

				if (!UpdExtraMovement())
					return;
					
				//Update Container_CY
				if (lProcess)
				{
					// Reached only when UpdExtraMovement succeeded. Calls
					// UpdateOutForStuffingSqlCmd in INSERT mode with the current time.
					sType = "INSERT";
					if (!sql.UpdateOutForStuffingSqlCmd(sType,txtSCN.Text,txtVoucherno.Text,uCmbVessel.Value.ToString(),System.DateTime.Now))
						MessageBox.Show(sql.GetErrorMsg); 
					else
						refsql.UpdateUserLogs("Stuffing", "(PROCESS) Stuffing details for refno : " + txtVoucherno.Text + ", SCN :" + txtSCN.Text);
					// This log line is written whether or not that update succeeded.
					refsql.UpdateUserLogs("Extra Movement", "(STUFF) Extra Movement details for refno : " + txtVoucherno.Text + ", SCN :" + txtSCN.Text);
					btnProcess.Enabled = false;

				}
				MessageBox.Show("Process update on " + lblProcessOn.Text + " ");

			}
		}

		/// <summary>
		/// Deletes the current container's item for this ship call and voucher straight from the
		/// database, then reloads the items.
		/// </summary>
		private void btnDelItem_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			result = MessageBox.Show("Are you sure you want to delete?", "", MessageBoxButtons.YesNo);
 			if (result == DialogResult.Yes)
			{
				string sql1 = "";
				sql1 = " Delete from stuffItem where scn ='" + SqlStr(txtSCN.Text) + "' and refNo = '" + SqlStr(txtVoucherno.Text) + "' and containerno = '" + SqlStr(txtContainerNo1.Text) + "' ";
				// The grid is rebound from a fresh read of the voucher's items after the delete.
				if (sql.ExecuteNonQuery(sql1))
				{
					if (sql.OpenStuffingItem(" where scn = '" + SqlStr(txtSCN.Text) +"' and refno = '"+ SqlStr(txtVoucherno.Text) + "' "))
					{
						dbGrid.DataSource = sql.dsUser.Tables["STUFFINGITEM"];
						dbGrid.DataBind();
					}
				}
				else
					MessageBox.Show("Please select a Record to Delete!");
			}

		}


		/// <summary>
		/// Clears the form, loads the header whose doc_no matches txtDocNo, and fills the controls
		/// and both flag pairs from the first row. It then locks editing when processed or
		/// completed and reads the extra-movement holder. It finally binds the items.
		/// SaveRecordHeader later looks up its row in the STUFFINGHDR table this call fills.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			LoadNullData();

			string tmpFlt = "";
			string scn = "";
			string refno1 = "";

			if (txtDocNo.Text.Equals(""))
				MessageBox.Show("Please select reference no");
			else
			{
				tmpFlt = " where doc_no = '" + SqlStr(txtDocNo.Text) + "' ";
				if (!sql.OpenStuffingHeader(tmpFlt))
					MessageBox.Show(sql.GetErrorMsg);
				else
				{
					// Only the first matching header is used when several share the reference
					// number.
					DataRow[] rows = sql.dsUser.Tables["STUFFINGHDR"].Select();
					if (rows.Length > 0)
					{
						DataRow dr;
						dr = rows[0];
						scn = dr["scn"].ToString() ;
						refno1 = dr["refNo"].ToString();
						txtVoucherno.Text = dr["refNo"].ToString() ;
						txtSCN.Text       = dr["scn"].ToString();
						txtRefNo.Text     = dr["doc_no"].ToString();
						uCmbContrator.Value = dr["contractor"].ToString();
						uCmbExporter.Value  = dr["exporter"].ToString();
						uCmbAcct.Value    = dr["AcctHolder"].ToString();
						txtRemark.Text    = dr["remark"].ToString();
						uCmbVessel.Value    = dr["vesselID"].ToString();
						uCmbSA.Value        = dr["shipAgent"].ToString();
						// Equals(true) is false for DBNull as well as false, so an unset flag
						// reads as not processed or not completed.
						bProcessed  = dr["stuffed"].Equals(true);
						lProcess    = dr["stuffed"].Equals(true);
						bCompleted  = dr["completed"].Equals(true);
						lComplete   = dr["completed"].Equals(true);
						if (dr["stuffOn"].ToString() != "")
						{
							DateTime ProcessOn = Convert.ToDateTime(dr["stuffOn"].ToString());
							lblProcessOn.Text  = ProcessOn.ToString("dd/MM/yyyy hh:mm tt");
						}
						if (dr["CompletedOn"].ToString() != "")
						{
							DateTime CompleteOn = Convert.ToDateTime(dr["CompletedOn"].ToString());
							lblCompleteOn.Text  = CompleteOn.ToString("dd/MM/yyyy hh:mm tt");
						}
						// Same lock as in the load handler, but driven by which date labels are
						// filled.
						if (lblCompleteOn.Text != "" | lblProcessOn.Text != "")
						{
							if (lblCompleteOn.Text != "")
								btnComplete.Enabled = false;
							if (lblProcessOn.Text != "")
								btnProcess.Enabled = false;
							txtContainerNo1.Enabled = false;
							btnSCN.Enabled          = false;
							btnCont.Enabled         = false;
							btnDelItem3.Enabled  = false;
						}
						if ( dr["urgent"].Equals(false))
							chkUrgent.Checked = false;
						else
							chkUrgent.Checked = true;


						// The extra-movement holder is read from the extra-movement header linked
						// by stuffrefNo, not from the stuffing header.
						tmpFlt = " where scn = '" + SqlStr(scn) + "' and stuffrefNo = '" + SqlStr(refno1) + "'  ";
						if (!sql.OpenExtraMovement(tmpFlt))
							MessageBox.Show(sql.GetErrorMsg);
						else
						{
							rows = sql.dsUser.Tables["ExtraHdr"].Select();
							if (rows.Length > 0)
							{
								DataRow temp;
								temp = rows[0];
								uCmbXtraMvmAcct.Value = temp["AcctHolder"].ToString();
							}
						}
	

						tmpFlt = " where scn = '" + SqlStr(scn) + "' and refNo = '" + SqlStr(refno1) + "'  ";
						if (!sql.OpenStuffingItem(tmpFlt))
							MessageBox.Show(sql.GetErrorMsg);
						else
						{
							dbGrid.DataSource = sql.dsUser.Tables["STUFFINGITEM"];
							dbGrid.DataBind();
						}

						txtRefNo.Focus();
					}
					else
					{
						MessageBox.Show("No Record Found!");
						LoadNullData();
						txtDocNo.Focus();
					}
                    
				}
			
			}
		}

		/// <summary>
		/// Starts a new voucher by clearing the form, taking the next run number as voucher number,
		/// resetting the working flags and switching to NEW so that typed container numbers are
		/// checked.
		/// </summary>
		private void btnNewHdr_Click(object sender, System.EventArgs e)
		{
			string RefNo="";
			lblETA.Text = "";
			lblETD.Text = "";
			LoadNullData();
			// When the run number cannot be obtained, the voucher field stays blank and the error
			// is shown.
			if (!refsql.GetServRunno(ref RefNo))
				MessageBox.Show(refsql.GetErrorMsg);
			else
				txtVoucherno.Text = RefNo;

			lProcess = false;
			lComplete = false;
			txtRefNo.Focus();
			EditMode = "NEW";
		}

		/// <summary>
		/// Undoes every lock that the load and search paths apply to processed or completed
		/// vouchers.
		/// </summary>
		private void EnabledAllBtn()
		{
			txtContainerNo1.Enabled = true;
			btnSCN.Enabled          = true;
			btnCont.Enabled         = true;
			btnSaveItem2.Enabled      = true;
			btnDelItem3.Enabled    = true;
			btnProcess.Enabled      = true;
			btnComplete.Enabled     = true;
			uCmbVessel.Enabled      = true;
			uCmbSA.Enabled          = true;
			txtRefNo.Enabled        = true;
		}

		#endregion

		/// <summary>
		/// Saves the header, refreshes the extra-movement copy while the voucher is processed but
		/// not completed, then realigns the items' voucher, ship call and vessel with the header.
		/// </summary>
		private void btnSaveHdr_Click(object sender, System.EventArgs e)
		{
			try
			{
			    if (SaveRecordHeader())
				{
						// Passes the just-restamped stuffon and any header edits on to the
						// extra-movement records.
						if (lProcess && !lComplete)
						{
							UpdExtraMovement();
						}
						if (!UpdateStuffitm())
							MessageBox.Show(sql.GetErrorMsg);
						else
							MessageBox.Show("Record is save now.");
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show("Fail to save..." + ex.Message);
			}
		}

		#region update Scnformlist and scnformlist_item
		/// <summary>
		/// Sends both UPDATE statements as one batch so items and header get the same vessel ID.
		/// Returns false when the batch fails.
		/// </summary>
		private bool UpdateStuffitm()
		{
			string sqlItem   = "";
            string sql1  = "";
			// Example: voucher " V1 " with vessel "X" sets refno 'V1', scn and VesselId 'X' on
			// every item whose refno is 'V1', then the header update follows. The two statements
			// end in semicolons and go to the server in one call.
			sqlItem = " UPDATE Stuffitem SET refno = '" + SqlStr(txtVoucherno.Text.Trim()) + "' "
				+ " ,scn = '" + SqlStr(txtSCN.Text.Trim()) + "' "
				+ " ,VesselId = '" + SqlStr(InfraCellValueUtil.GetStringVal(uCmbVessel.Value.ToString().Trim())) + "'"
				+ "WHERE (refno='" + SqlStr(txtVoucherno.Text.Trim()) + "');";

			sql1 = "UPDATE Stuffhdr SET  VesselId = '" + SqlStr(InfraCellValueUtil.GetStringVal(uCmbVessel.Value.ToString().Trim())) + "'"
				+ "WHERE (refno='" + SqlStr(txtVoucherno.Text.Trim()) + "');";

			return sql.ExecuteNonQuery(sqlItem + sql1);
	
		}
		#endregion

		#region "ContNoValidate"

		/// <summary>
		/// Close raises the Closing handler, which asks whether to save first.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// On leaving the ship call field, an empty value unlocks vessel and agent. An unknown
		/// value is rejected, cleared and refocused. A known value fills agent, vessel, ETA and ETD
		/// and locks both combos.
		/// </summary>
		private void SCNValidated(object sender, System.EventArgs e)
		{
			if (txtSCN.Text == "")
			{
				uCmbVessel.Enabled      = true;
				uCmbSA.Enabled          = true;
				return;
			}

			// The lookup uses the Code primary key set in the load handler.
			DataRow row = dsSCN.Tables["SHIPMOVEIN"].Rows.Find(txtSCN.Text);
			if (row == null)
			{
				MessageBox.Show("Invalid SCN No...");
				txtSCN.Text        = "";
				uCmbVessel.Enabled = true;
				uCmbSA.Enabled     = true;
				txtSCN.Focus();
			}
			else 
			{
				txtSCN.Text        = row["Code"].ToString();
				uCmbSA.Value       = row["SA"].ToString();
				uCmbVessel.Value   = row["vessel_ID"].ToString();
				lblETA.Text        = row["ETA"].ToString();
				lblETD.Text        = row["ETD"].ToString();
				uCmbVessel.Enabled = false;
				uCmbSA.Enabled     = false;
			}
		}

		/// <summary>
		/// Only in NEW mode, checks a typed container number against containers with status MT and
		/// fills size, cycle, status, location and operator from the match.
		/// </summary>
		private void ContNoValidated(object sender, System.EventArgs e)
		{
			if (EditMode.Equals("NEW"))
			{

				// An empty number resets the size to "20" and clears the other container fields.
				if (txtContainerNo1.Text == "")
				{
					txtContainerNo1.Text = "";
					cmbContSize.Text         = "20";
					lbCycle.Text             = "";
					_contStatus               = "";
					txtLocation.Text         = ""; 
					uCmbOperator.Value        = "";
					txtContainerNo1.Focus();
				}
				else
				{
					// The MT list is reopened before the check, so it uses current data rather
					// than the copy from the load handler.
					refsql.OpenRefCurrentContainerTable(" And d.status = 'MT' ", dsContainer);
					DataRow[] rows = dsContainer.Tables[0].Select("Code = '" + SqlStr(txtContainerNo1.Text) + "'");
					if (rows.Length == 0)
					{
						MessageBox.Show("Invalid Container No or Container's status is not MT...");
						txtContainerNo1.Text = "";
						cmbContSize.Text         = "20";
						lbCycle.Text             = "";
						_contStatus               = "";
						txtLocation.Text         = ""; 
						uCmbOperator.Value        = "";
						txtContainerNo1.Focus();
					}
					else
					{
						DataRow temp = rows[0];
						txtContainerNo1.Text = temp["code"].ToString();
						// An empty size becomes "0".
						cmbContSize.Text         = (temp["size"].ToString() == "" ? "0" : temp["size"].ToString());
						lbCycle.Text             = temp["cycleno"].ToString();
						_contStatus               = temp["Status"].ToString();
						txtLocation.Text         = temp["Location"].ToString();
						uCmbOperator.Value        = temp["name"].ToString();
					}
				}
			}	
		}

		/// <summary>
		/// Saves the current item after an optional confirmation for completed vouchers in EDIT
		/// mode, requiring a container number and a cargo type. On success it clears the container
		/// field for the next entry.
		/// </summary>
		private void btnSaveItem2_Click(object sender, System.EventArgs e)
		{

			// Check if task is completed
			if (EditMode.Equals("EDIT") && bCompleted)
			{
				// Ask for confirm edit..
				System.Windows.Forms.DialogResult result;

				result = MessageBox.Show("Task is completed, are you sure you want to save?", "Task Completed", MessageBoxButtons.YesNo);
 			    if (result == DialogResult.No)
				return;
			}


			if (txtContainerNo1.Text.Equals(""))
			{
				MessageBox.Show("Container No is Mandatory");
				txtContainerNo1.Focus();
				return;
			}
					
			if (txtCargoType.Text.Equals(""))
			{
				MessageBox.Show("Cargo Type is Mandatory");
				txtCargoType.Focus();
				return;
			}

			
			if (!SaveRecordItem())
			{
				// SaveRecordItem returns false on any failed save, so this message covers any
				// failure, not just duplicates.
				MessageBox.Show("Container Already Exist!");
				txtContainerNo1.Focus();
			}
			else
			{
				txtContainerNo1.Text = "";
				MessageBox.Show("Record saved...");
			}
				// lSave is reset whether or not the save succeeded.
				lSave = false;

                
		}

		private void btnDelItem3_Click(object sender, System.EventArgs e)
		{

			// Items can be deleted only while the voucher is neither processed nor completed.
			// These flags follow the edit-mode load, the search, New, Process and Complete.
			if (lProcess == false  && lComplete == false)
			{
				DialogResult result;
				result = MessageBox.Show("Are you sure you want to delete?", "", MessageBoxButtons.YesNo);
 			    if (result == DialogResult.Yes)
				{
					string sql1 = "";
					sql1 = " Delete from stuffItem where scn ='" + SqlStr(txtSCN.Text) + "' and refNo = '" + SqlStr(txtVoucherno.Text) + "' and containerno = '" + SqlStr(txtContainerNo1.Text) + "' ";
					// Same delete and reload as btnDelItem_Click, reached only past the flag
					// check.
					if (sql.ExecuteNonQuery(sql1))
					{
						if (sql.OpenStuffingItem(" where scn = '" + SqlStr(txtSCN.Text) +"' and refno = '"+ SqlStr(txtVoucherno.Text) + "' "))
						{
							dbGrid.DataSource = sql.dsUser.Tables["STUFFINGITEM"];
							dbGrid.DataBind();
						}
					}
					else
						MessageBox.Show("Please select a Record to Delete!");
				}
			}
			else
				MessageBox.Show("This container already complete.Access Denied...");

		}

		#endregion		
		#region "KEYDOWN"

		/// <summary>
		/// Enter moves focus to the next tab stop, wrapping at the end. When that lands on a
		/// control whose type is named Button, the method calls itself with that control, so Enter
		/// skips over buttons to the next non-button control.
		/// </summary>
		private void CommonKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.SelectNextControl((Control)sender, true, true, true, true);
				if (this.ActiveControl.GetType().Name == "Button")
					CommonKeyDown(this.ActiveControl, e);
			}
		}

		/// <summary>
		/// Enter in the reference field runs the search directly instead of moving focus.
		/// </summary>
		private void FilterTextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				btnSearch_Click(sender,e);
			}
		}

		#endregion

		#region "Form Keydown"
		/// <summary>
		/// The handlers below only forward to CommonKeyDown or FilterTextKeyDown, so every control
		/// shares the same Enter behaviour.
		/// </summary>
		private void txtContNoFind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}

		private void txtDocNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			FilterTextKeyDown(sender, e);
		}

		private void btnRefNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnNewHdr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnSaveHdr_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtVoucherno_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtRefNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtSCN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnSCN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbContrator_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbExporter_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbAcct_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbXtraMvmAcct_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtRemark_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtContainerNo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnCont_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void cmbContSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtLocation_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbOperator_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbFwd_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtMarking_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtCargoType_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnCargo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void txtPackList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void numPkg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void numTonnage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void numVolumn_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnSaveItem2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void btnDelItem3_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbVessel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		private void uCmbSA_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			CommonKeyDown(sender, e);
		}
		#endregion

		/// <summary>
		/// Runs on each keystroke. An empty or unknown ship call clears ETA and ETD and unlocks
		/// vessel and agent, while a match fills them and locks both combos. Unlike SCNValidated it
		/// never clears the text or shows a message, so partial input is allowed while typing.
		/// </summary>
		private void txtSCN_TextChanged(object sender, System.EventArgs e)
		{
			if (txtSCN.Text == "")
			{
				lblETA.Text        = "";
				lblETD.Text        = "";
				uCmbVessel.Enabled = true;
				uCmbSA.Enabled     = true;
				return;
			}

			DataRow row = dsSCN.Tables["SHIPMOVEIN"].Rows.Find(txtSCN.Text);
			if (row == null)
			{
				lblETA.Text        = "";
				lblETD.Text        = "";
				uCmbVessel.Enabled = true;
				uCmbSA.Enabled     = true;
			}
			else 
			{
				// Assigning the matched code back raises TextChanged again only if the text
				// differs, and that second pass finds the same row.
				txtSCN.Text      = row["Code"].ToString();
				uCmbSA.Value      = row["SA"].ToString();
				uCmbVessel.Value  = row["vessel_ID"].ToString();
				lblETA.Text        = row["ETA"].ToString();
				lblETD.Text        = row["ETD"].ToString();
				uCmbVessel.Enabled = false;
				uCmbSA.Enabled     = false;
			}
		}

		/// <summary>
		/// Updates the cargo description on each keystroke from OPRCARGO, matching the trimmed
		/// code. Unknown codes blank the description.
		/// </summary>
		private void txtCargoType_TextChanged(object sender, System.EventArgs e)
		{
			DataRow temp= null;
			DataRow[] rows = dsCargo.Tables["OPRCARGO"].Select("code = '" + SqlStr(txtCargoType.Text.Trim()) + "'");
			if (rows.Length > 0)
				temp = rows[0];

			txtCargoDesc.Text = (temp == null ? "" : temp["Name"].ToString());
		}

		/// <summary>
		/// An unknown, non-empty cargo type is reported and selected for retyping. An empty one
		/// passes, and btnSaveItem2_Click checks it instead.
		/// </summary>
		private void txtCargoType_Validated(object sender, System.EventArgs e)
		{
			if (txtCargoType.Text == "")
				return;

			DataRow[] rows = dsCargo.Tables["OPRCARGO"].Select("code = '" + SqlStr(txtCargoType.Text.Trim()) + "'");
			if (rows.Length == 0)
				{
					MessageBox.Show("Invalid Cargo Type...");
					txtCargoType.Focus();
					txtCargoType.SelectAll();
			}
		}

		/// <summary>
		/// Shows the stuffing account holder's code column from the selected combo row.
		/// </summary>
		private void LoadlblStuffAcctCode()
		{
			if (uCmbAcct.Text != "")
			{
				// The row check uses the combo's Value, while the displayed code comes from the
				// selected row's cell 3. An empty combo text leaves the label as it was.
				DataRow[] myRow1 = dsRef.Tables["TRADER1"].Select("Code='" + uCmbAcct.Value + "'");
				if (myRow1.Length > 0)
				{
					lblStuffAcct.Text = uCmbAcct.SelectedRow.Cells[3].Value.ToString();
				}
				else
				{
					lblStuffAcct.Text = "";
				}
			}
		}
		private void LoadlblExMoveAcctCode()
		{
			if (uCmbXtraMvmAcct.Text != "")
			{
				DataRow[] myRow1 = dsRef.Tables["TRADER1"].Select("Code='" + uCmbXtraMvmAcct.Value + "'");
				if (myRow1.Length > 0)
				{
					lblExMoveAcct.Text = uCmbXtraMvmAcct.SelectedRow.Cells[3].Value.ToString();
				}
				else
				{
					lblExMoveAcct.Text = "";
				}
			}
		}
		
		private void uCmbXtraMvmAcct_TextChanged(object sender, System.EventArgs e)
		{
			LoadlblExMoveAcctCode();
		}

		private void txtContainerNo_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		// Refer to Points 1, 4(a), 4(b)
		private bool CheckHeaderMandatory()
		{
			//Point 1
			if (txtRefNo.Text.Equals(""))
			{
				// Fields are checked in this order: Ref. No., stuffing holder, extra-movement
				// holder, vessel, agent. The first empty one gets a message and focus, and false
				// is returned.
				MessageBox.Show("Ref. No. is Mandatory!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtRefNo.Focus();
				return false;		
			}

			//Point 4(a)
			if (uCmbAcct.Text.Equals(""))
			{
				MessageBox.Show("Stuffing Account Holder is Mandatory!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				uCmbAcct.Focus();
				return false;		
			}
			//Point 4(a)
			if (uCmbXtraMvmAcct.Text.Equals(""))
			{
				MessageBox.Show("Extra Movement Account Holder is Mandatory!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				uCmbXtraMvmAcct.Focus();
				return false;		
			}

			//Point 4(b)
			if (uCmbVessel.Text.Equals(""))
			{
				MessageBox.Show("Vessel is Mandatory!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				uCmbVessel.Focus();
				return false;		
			}

			//Point 4(b)
			if (uCmbSA.Text.Equals(""))
			{
				MessageBox.Show("Shipping Agent is mandatory.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
				uCmbSA.Focus();
				return false;		
			}
			return true;
		}

		private void txtContainerNo_MouseEnter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Entering the container field saves the header first, so the voucher row exists before
		/// items are added under it. With missing header fields nothing is saved and the mandatory
		/// message is shown.
		/// </summary>
		private void txtContainerNo1_Enter(object sender, System.EventArgs e)
		{
			if (!CheckHeaderMandatory())
				return;		

			if (!SaveRecordHeader())
			{
				MessageBox.Show(sql.GetErrorMsg);
			}
		}

		/// <summary>
		/// Enter moves on only when Checking accepts the container number.
		/// </summary>
		private void txtContainerNo1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (Checking())
					CommonKeyDown(sender, e);
			}
		}

		private void txtContainerNo1_TextChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// Delegates to ContNoValidated, which acts only in NEW mode.
		/// </summary>
		private void txtContainerNo1_Validated(object sender, System.EventArgs e)
		{
			ContNoValidated(sender, e);
		}

		/// <summary>
		/// Checks the number against the dsContainer copy from the load handler or from
		/// ContNoValidated's last reopen, in any EditMode. A match fills size, location, operator,
		/// cycle and status and returns true. Otherwise those fields are cleared, with the size
		/// back at "20", and false is returned.
		/// </summary>
		private bool Checking()
		{
			bool result = false;
					
			if (txtContainerNo1.Text == "")
			{
				MessageBox.Show("Container No is Mandatory!");
				return result;
			}

			DataRow[] rows = dsContainer.Tables[0].Select("Code = '" + SqlStr(txtContainerNo1.Text) + "'");
			if (rows.Length == 0)
			{
				MessageBox.Show("Invalid Container No!");
				txtContainerNo1.Text = "";
				cmbContSize.Text         = "20";
				txtLocation.Text         = ""; 
				uCmbOperator.Value        = "";
				lbCycle.Text             = "";
				_contStatus              = "";
				txtContainerNo1.Focus();
			}
			else
			{
				DataRow temp = rows[0];
				txtContainerNo1.Text = temp["code"].ToString();
				cmbContSize.Text         = (temp["size"].ToString() == "" ? "0" : temp["size"].ToString());
				txtLocation.Text         = temp["Location"].ToString();
				uCmbOperator.Value        = temp["name"].ToString();
				lbCycle.Text             = temp["cycleno"].ToString();
				_contStatus              = temp["Status"].ToString();
				result = true;
			}
			return result;
		}

		private void label39_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
