/*
 * A form for recording a non-chargeable shift of a container to a new yard location. On load it
 * fills ShiftSql's in-memory list of containers currently in the yard and binds three read-only
 * reference combos. When an exact container number is typed or picked from the lookup dialog, that
 * container's row is copied into the detail controls, and LoadRec then copies it into the
 * underscore fields. Save or Enter in the new-location box checks the input and calls
 * CheckNewLocation, which writes through ShiftSql either directly for special locations or after
 * yard-location checks. After a successful save the list is reloaded and the screen cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.AccessRight.Access;


namespace SolvoRio.SyriTia.Operations.Shifting
{
	public class frmXChrgShifting : System.Windows.Forms.Form
	{
		#region Constructor
		public frmXChrgShifting()
		{
			InitializeComponent();
		}
		#endregion

		#region Private Identifier
		/// <summary>
		/// Snapshot of the selected container, filled by LoadRec and passed to the ShiftSql update
		/// calls in place of the controls.
		/// </summary>
		private string _contNo ="";
		private string _scn="";
		private string _newLoc="";
		private string _oldLoc="";
		private string _cycleNo ="";
		private string _contSize="";
		private string _status= "";
		private string _type="";
		private string _contAgent="";
		private string _shipAgent="";
		private string _boxOperator="";
		private System.ComponentModel.Container components = null;
		#endregion

		#region Public Identifier
		/// <summary>
		/// View over the ContCurrentCY table; RefreshListing rebinds it and resets its filter and
		/// sort on every reload.
		/// </summary>
		private System.Data.DataView dv = new System.Data.DataView();
		/// <summary>
		/// Receives the TRADER, CONTAGENT and BOXOPERATOR tables that SetComBoxVar binds to the
		/// combos.
		/// </summary>
		internal System.Data.DataSet dsRef = new System.Data.DataSet("REF");
		/// <summary>
		/// Set by GetBookingRefNo from the first EXPORTHDR row; if that lookup fails or returns no
		/// rows, it keeps its previous value.
		/// </summary>
		internal string bookrefno="";
		#endregion

		#region Public Data
		public SolvoRio.AccessRight.Access.AccessRights right = new SolvoRio.AccessRight.Access.AccessRights();
		public SolvoRio.AccessRight.Access.AccessRights rightProcess = new SolvoRio.AccessRight.Access.AccessRights();
		public SolvoRio.AccessRight.Access.AccessRights rightDone = new SolvoRio.AccessRight.Access.AccessRights();
		public SolvoRio.AccessRight.Access.AccessRights rightCancel = new SolvoRio.AccessRight.Access.AccessRights();
        public SolvoRio.SyriTia.Sql.LocationSql sqlCY = new SolvoRio.SyriTia.Sql.LocationSql();
		#endregion

        #region Object
        /// <summary>
        /// Holds the special-location list opened on load; CheckNewLocation uses it to choose the
        /// save path.
        /// </summary>
        private SolvoRio.SyriTia.Utilities.ValidatedSpecLoc spcloc = new SolvoRio.SyriTia.Utilities.ValidatedSpecLoc();
		/// <summary>
		/// Owns dsUser with the container list, and supplies the connection that the other SQL
		/// helpers are given.
		/// </summary>
		public ShiftSql sql = new ShiftSql();
		internal SolvoRio.SyriTia.Sql.RefTableSql refsql = new SolvoRio.SyriTia.Sql.RefTableSql();
        #endregion

		#region Windows Controls
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.GroupBox gbxSearch;
		private System.Windows.Forms.Button btnLookSCContNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSCContNo;
		private System.Windows.Forms.GroupBox gbxContDtl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtOldLoc;
		private System.Windows.Forms.TextBox txtNewLoc;
		private System.Windows.Forms.TextBox txtCDContNo;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.TextBox txtCDContSize;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtCDContType;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbSA;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbOperator;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbCA;
		private System.Windows.Forms.Label txtCycleNo;
		private System.Windows.Forms.TextBox txtCDContStatus;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label txtSCN;
		#endregion

		#region Initialize Component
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
            this.label39 = new System.Windows.Forms.Label();
            this.gbxSearch = new System.Windows.Forms.GroupBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnLookSCContNo = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSCContNo = new System.Windows.Forms.TextBox();
            this.gbxContDtl = new System.Windows.Forms.GroupBox();
            this.txtSCN = new System.Windows.Forms.Label();
            this.txtCycleNo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCDContStatus = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.uCmbSA = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uCmbCA = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.uCmbOperator = new Infragistics.Win.UltraWinGrid.UltraCombo();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtCDContType = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOldLoc = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtCDContSize = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNewLoc = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCDContNo = new System.Windows.Forms.TextBox();
            this.gbxSearch.SuspendLayout();
            this.gbxContDtl.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbCA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).BeginInit();
            this.SuspendLayout();
            // 
            // label39
            // 
            this.label39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
            this.label39.BackColor = System.Drawing.Color.CadetBlue;
            this.label39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label39.ForeColor = System.Drawing.Color.White;
            this.label39.Location = new System.Drawing.Point(0, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(911, 26);
            this.label39.TabIndex = 9;
            this.label39.Text = "Non-Chargeable Shifting Entries ";
            // 
            // gbxSearch
            // 
            this.gbxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSearch.BackColor = System.Drawing.Color.LightYellow;
            this.gbxSearch.Controls.Add(this.btnSearch);
            this.gbxSearch.Controls.Add(this.btnClose);
            this.gbxSearch.Controls.Add(this.btnLookSCContNo);
            this.gbxSearch.Controls.Add(this.label2);
            this.gbxSearch.Controls.Add(this.txtSCContNo);
            this.gbxSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbxSearch.Location = new System.Drawing.Point(8, 32);
            this.gbxSearch.Name = "gbxSearch";
            this.gbxSearch.Size = new System.Drawing.Size(777, 48);
            this.gbxSearch.TabIndex = 10;
            this.gbxSearch.TabStop = false;
            this.gbxSearch.Text = "Searching Criteria";
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.White;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnSearch.ForeColor = System.Drawing.Color.Maroon;
            this.btnSearch.Location = new System.Drawing.Point(232, 16);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 20);
            this.btnSearch.TabIndex = 134;
            this.btnSearch.Text = "Search";
            this.btnSearch.Visible = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.Maroon;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(697, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(68, 23);
            this.btnClose.TabIndex = 74;
            this.btnClose.Text = "Exit";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLookSCContNo
            // 
            this.btnLookSCContNo.BackColor = System.Drawing.Color.SteelBlue;
            this.btnLookSCContNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLookSCContNo.ForeColor = System.Drawing.Color.LightBlue;
            this.btnLookSCContNo.Location = new System.Drawing.Point(196, 16);
            this.btnLookSCContNo.Name = "btnLookSCContNo";
            this.btnLookSCContNo.Size = new System.Drawing.Size(28, 23);
            this.btnLookSCContNo.TabIndex = 54;
            this.btnLookSCContNo.Click += new System.EventHandler(this.btnLookSCContNo_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 23);
            this.label2.TabIndex = 53;
            this.label2.Text = "Container No.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSCContNo
            // 
            this.txtSCContNo.BackColor = System.Drawing.Color.White;
            this.txtSCContNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSCContNo.Location = new System.Drawing.Point(96, 16);
            this.txtSCContNo.Name = "txtSCContNo";
            this.txtSCContNo.TabIndex = 52;
            this.txtSCContNo.Text = "";
            this.txtSCContNo.Validated += new System.EventHandler(this.txtSCContNo_Validated);
            this.txtSCContNo.TextChanged += new System.EventHandler(this.txtSCContNo_TextChanged);
            // 
            // gbxContDtl
            // 
            this.gbxContDtl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
            this.gbxContDtl.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.gbxContDtl.Controls.Add(this.txtSCN);
            this.gbxContDtl.Controls.Add(this.txtCycleNo);
            this.gbxContDtl.Controls.Add(this.groupBox1);
            this.gbxContDtl.Controls.Add(this.btnSave);
            this.gbxContDtl.Controls.Add(this.label4);
            this.gbxContDtl.Controls.Add(this.txtNewLoc);
            this.gbxContDtl.Controls.Add(this.label1);
            this.gbxContDtl.Controls.Add(this.txtCDContNo);
            this.gbxContDtl.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbxContDtl.Location = new System.Drawing.Point(8, 80);
            this.gbxContDtl.Name = "gbxContDtl";
            this.gbxContDtl.Size = new System.Drawing.Size(777, 336);
            this.gbxContDtl.TabIndex = 11;
            this.gbxContDtl.TabStop = false;
            this.gbxContDtl.Text = "Container to Shift";
            // 
            // txtSCN
            // 
            this.txtSCN.Location = new System.Drawing.Point(18, 164);
            this.txtSCN.Name = "txtSCN";
            this.txtSCN.TabIndex = 139;
            this.txtSCN.Visible = false;
            // 
            // txtCycleNo
            // 
            this.txtCycleNo.Location = new System.Drawing.Point(18, 132);
            this.txtCycleNo.Name = "txtCycleNo";
            this.txtCycleNo.TabIndex = 138;
            this.txtCycleNo.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
									| System.Windows.Forms.AnchorStyles.Left) 
									| System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.txtCDContStatus);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.uCmbSA);
            this.groupBox1.Controls.Add(this.uCmbCA);
            this.groupBox1.Controls.Add(this.uCmbOperator);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtCDContType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtOldLoc);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.txtCDContSize);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Location = new System.Drawing.Point(252, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 290);
            this.groupBox1.TabIndex = 137;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Container Details";
            // 
            // txtCDContStatus
            // 
            this.txtCDContStatus.BackColor = System.Drawing.Color.White;
            this.txtCDContStatus.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCDContStatus.Location = new System.Drawing.Point(100, 110);
            this.txtCDContStatus.Name = "txtCDContStatus";
            this.txtCDContStatus.ReadOnly = true;
            this.txtCDContStatus.Size = new System.Drawing.Size(48, 20);
            this.txtCDContStatus.TabIndex = 222;
            this.txtCDContStatus.Text = "";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label8.Location = new System.Drawing.Point(16, 110);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 16);
            this.label8.TabIndex = 221;
            this.label8.Text = "Continer Status";
            // 
            // uCmbSA
            // 
            appearance1.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.uCmbSA.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.Color.Navy;
            this.uCmbSA.DisplayLayout.Appearance = appearance2;
            this.uCmbSA.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbSA.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbSA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbSA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbSA.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance3.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance3.ForeColor = System.Drawing.Color.White;
            this.uCmbSA.DisplayLayout.Override.HeaderAppearance = appearance3;
            appearance4.BackColor = System.Drawing.Color.Azure;
            this.uCmbSA.DisplayLayout.Override.RowAlternateAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.Ivory;
            this.uCmbSA.DisplayLayout.Override.RowAppearance = appearance5;
            this.uCmbSA.DisplayLayout.UseFixedHeaders = true;
            this.uCmbSA.DisplayMember = "";
            this.uCmbSA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.uCmbSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uCmbSA.Location = new System.Drawing.Point(100, 188);
            this.uCmbSA.Name = "uCmbSA";
            this.uCmbSA.ReadOnly = true;
            this.uCmbSA.Size = new System.Drawing.Size(216, 21);
            this.uCmbSA.TabIndex = 220;
            this.uCmbSA.ValueMember = "";
            // 
            // uCmbCA
            // 
            appearance6.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.uCmbCA.Appearance = appearance6;
            appearance7.ForeColor = System.Drawing.Color.Navy;
            this.uCmbCA.DisplayLayout.Appearance = appearance7;
            this.uCmbCA.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbCA.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbCA.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbCA.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbCA.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance8.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance8.ForeColor = System.Drawing.Color.White;
            this.uCmbCA.DisplayLayout.Override.HeaderAppearance = appearance8;
            appearance9.BackColor = System.Drawing.Color.Azure;
            this.uCmbCA.DisplayLayout.Override.RowAlternateAppearance = appearance9;
            appearance10.BackColor = System.Drawing.Color.Ivory;
            this.uCmbCA.DisplayLayout.Override.RowAppearance = appearance10;
            this.uCmbCA.DisplayLayout.UseFixedHeaders = true;
            this.uCmbCA.DisplayMember = "";
            this.uCmbCA.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.uCmbCA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uCmbCA.Location = new System.Drawing.Point(100, 160);
            this.uCmbCA.Name = "uCmbCA";
            this.uCmbCA.ReadOnly = true;
            this.uCmbCA.Size = new System.Drawing.Size(216, 21);
            this.uCmbCA.TabIndex = 219;
            this.uCmbCA.ValueMember = "";
            // 
            // uCmbOperator
            // 
            appearance11.BackColor = System.Drawing.Color.WhiteSmoke;
            appearance11.ForeColor = System.Drawing.Color.Black;
            this.uCmbOperator.Appearance = appearance11;
            appearance12.ForeColor = System.Drawing.Color.Navy;
            this.uCmbOperator.DisplayLayout.Appearance = appearance12;
            this.uCmbOperator.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            this.uCmbOperator.DisplayLayout.Override.AllowRowLayoutCellSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Both;
            this.uCmbOperator.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbOperator.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
            this.uCmbOperator.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance13.BackColor = System.Drawing.Color.DarkSeaGreen;
            appearance13.ForeColor = System.Drawing.Color.White;
            this.uCmbOperator.DisplayLayout.Override.HeaderAppearance = appearance13;
            appearance14.BackColor = System.Drawing.Color.Azure;
            this.uCmbOperator.DisplayLayout.Override.RowAlternateAppearance = appearance14;
            appearance15.BackColor = System.Drawing.Color.Ivory;
            this.uCmbOperator.DisplayLayout.Override.RowAppearance = appearance15;
            this.uCmbOperator.DisplayLayout.UseFixedHeaders = true;
            this.uCmbOperator.DisplayMember = "";
            this.uCmbOperator.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2000;
            this.uCmbOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.uCmbOperator.Location = new System.Drawing.Point(100, 134);
            this.uCmbOperator.Name = "uCmbOperator";
            this.uCmbOperator.ReadOnly = true;
            this.uCmbOperator.Size = new System.Drawing.Size(216, 21);
            this.uCmbOperator.TabIndex = 218;
            this.uCmbOperator.ValueMember = "";
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label7.Location = new System.Drawing.Point(16, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(82, 16);
            this.label7.TabIndex = 132;
            this.label7.Text = "Shipping Agent";
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label6.Location = new System.Drawing.Point(16, 162);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 16);
            this.label6.TabIndex = 130;
            this.label6.Text = "Container Agent";
            // 
            // txtCDContType
            // 
            this.txtCDContType.BackColor = System.Drawing.Color.White;
            this.txtCDContType.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCDContType.Location = new System.Drawing.Point(100, 84);
            this.txtCDContType.Name = "txtCDContType";
            this.txtCDContType.ReadOnly = true;
            this.txtCDContType.Size = new System.Drawing.Size(48, 20);
            this.txtCDContType.TabIndex = 129;
            this.txtCDContType.Text = "";
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label5.Location = new System.Drawing.Point(16, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 128;
            this.label5.Text = "Continer Type";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label3.Location = new System.Drawing.Point(16, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 122;
            this.label3.Text = "Old Location";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOldLoc
            // 
            this.txtOldLoc.BackColor = System.Drawing.Color.White;
            this.txtOldLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtOldLoc.Location = new System.Drawing.Point(100, 30);
            this.txtOldLoc.Name = "txtOldLoc";
            this.txtOldLoc.ReadOnly = true;
            this.txtOldLoc.TabIndex = 121;
            this.txtOldLoc.Text = "";
            // 
            // label26
            // 
            this.label26.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label26.Location = new System.Drawing.Point(16, 134);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(80, 16);
            this.label26.TabIndex = 118;
            this.label26.Text = "Box Operator";
            // 
            // txtCDContSize
            // 
            this.txtCDContSize.BackColor = System.Drawing.Color.White;
            this.txtCDContSize.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCDContSize.Location = new System.Drawing.Point(100, 56);
            this.txtCDContSize.Name = "txtCDContSize";
            this.txtCDContSize.ReadOnly = true;
            this.txtCDContSize.Size = new System.Drawing.Size(48, 20);
            this.txtCDContSize.TabIndex = 126;
            this.txtCDContSize.Text = "";
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label15.Location = new System.Drawing.Point(16, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(80, 16);
            this.label15.TabIndex = 117;
            this.label15.Text = "Continer Size";
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Maroon;
            this.btnSave.Location = new System.Drawing.Point(140, 104);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(56, 20);
            this.btnSave.TabIndex = 136;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label4.Location = new System.Drawing.Point(16, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 23);
            this.label4.TabIndex = 124;
            this.label4.Text = "New Location";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtNewLoc
            // 
            this.txtNewLoc.BackColor = System.Drawing.Color.LavenderBlush;
            this.txtNewLoc.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNewLoc.Location = new System.Drawing.Point(96, 74);
            this.txtNewLoc.Name = "txtNewLoc";
            this.txtNewLoc.TabIndex = 123;
            this.txtNewLoc.Text = "";
            this.txtNewLoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewLoc_KeyDown);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(16, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 23);
            this.label1.TabIndex = 56;
            this.label1.Text = "Container No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCDContNo
            // 
            this.txtCDContNo.BackColor = System.Drawing.Color.White;
            this.txtCDContNo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCDContNo.Location = new System.Drawing.Point(96, 44);
            this.txtCDContNo.Name = "txtCDContNo";
            this.txtCDContNo.ReadOnly = true;
            this.txtCDContNo.TabIndex = 55;
            this.txtCDContNo.Text = "";
            // 
            // frmXChrgShifting
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.Beige;
            this.ClientSize = new System.Drawing.Size(792, 436);
            this.Controls.Add(this.gbxContDtl);
            this.Controls.Add(this.gbxSearch);
            this.Controls.Add(this.label39);
            this.Name = "frmXChrgShifting";
            this.Text = "Shifting";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmXChrgShifting_Load);
            this.gbxSearch.ResumeLayout(false);
            this.gbxContDtl.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uCmbSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbCA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uCmbOperator)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Dispose Overload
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
		#endregion

		#region Form Events
		/// <summary>
		/// Calls RefreshListing first so that ContCurrentCY exists before any text-box handler
		/// queries it.
		/// </summary>
		private void frmXChrgShifting_Load(object sender, System.EventArgs e)
		{
			txtSCContNo.Focus();

			RefreshListing("contno=''","");
			SetComBoxVar();

            // spcloc's helper needs the connection before OpenSpecLocation runs; if loading fails,
            // only a message is shown and the form stays open.
            spcloc.refsql.SetConnection = sql.GetConnection;
            sqlCY.SetConnection = sql.GetConnection;
             
            if (!spcloc.OpenSpecLocation())
            {
                MessageBox.Show(spcloc.GetErrorMsg);
            }
           
		}
		#endregion

		#region Form Methods
		/// <summary>
		/// Sets refsql's connection before opening the three reference tables, then binds each
		/// combo with Name shown and Code as value. The combos are read-only and are filled only by
		/// assigning their Text.
		/// </summary>
		private void SetComBoxVar()
		{
			refsql.SetConnection = sql.GetConnection;
			refsql.OpenBoxOperator(dsRef);
			refsql.OpenContAgent(dsRef);
			refsql.OpenTrader(dsRef);

			uCmbSA.DataSource=dsRef.Tables["TRADER"];
			uCmbSA.DisplayMember="Name";
			uCmbSA.ValueMember="Code";
			uCmbSA.DataBind();

			uCmbCA.DataSource = dsRef.Tables["CONTAGENT"];
			uCmbCA.DisplayMember = "Name";
			uCmbCA.ValueMember = "Code";
			uCmbCA.DataBind();

			uCmbOperator.DataSource=dsRef.Tables["BOXOPERATOR"];
			uCmbOperator.DisplayMember="Name";
			uCmbOperator.ValueMember="Code";
			uCmbOperator.DataBind();
		}

		/// <summary>
		/// Clears the existing table before reopening it, so a reload replaces rows rather than
		/// adding to them.
		/// </summary>
		private void RefreshListing(string dvRowFilter,string dvSort)
		{
			if(sql.dsUser.Tables.Contains("contCurrentCY"))
				sql.dsUser.Tables["contCurrentCY"].Clear();

			if(sql.OpenContCurrentCY(""))
			{
				System.Data.DataTable dt=sql.dsUser.Tables["ContCurrentCY"];
				// The Code primary key is what lets Rows.Find work in txtSCContNo_Validated;
				// duplicate Code values would make this assignment throw.
				dt.PrimaryKey=new System.Data.DataColumn[]{sql.dsUser.Tables["ContCurrentCY"].Columns["Code"]};
			}
			else
			{
				// On failure it returns before rebinding, so the view keeps whatever table it had
				// before.
				MessageBox.Show(this.sql.GetErrorMsg);
				return;
			}
			
			dv.Table  =sql.dsUser.Tables["ContCurrentCY"];
			dv.RowFilter = dvRowFilter;
			dv.Sort = dvSort;
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
		}
		#endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (txtSCContNo.Text == "") return;
            System.Data.DataRow[] foundRows;
            // Doubling single quotes keeps a container number containing an apostrophe from
            // breaking the Select expression; the match must be exact.
            foundRows = sql.dsUser.Tables["ContCurrentCY"].Select(" Code = '" + txtSCContNo.Text.Replace("'", "''") + "'");
            if (foundRows.Length == 0)
            {
                MessageBox.Show("Invalid Container No...");
                txtSCContNo.Text = "";
                txtSCContNo.Focus();
            }
            else
            {
                System.Data.DataRow dr = foundRows[0];
                txtCDContNo.Text = dr["code"].ToString();
                txtSCN.Text = dr["scn"].ToString();
                txtOldLoc.Text = dr["Loc"].ToString();
                txtCycleNo.Text = dr["cycleno"].ToString();
                txtCDContSize.Text = dr["ContSize"].ToString();
                txtCDContType.Text = dr["type"].ToString();
                txtCDContStatus.Text = dr["Status"].ToString();
                uCmbOperator.Text = dr["BoxOperator"].ToString();
                uCmbCA.Text = dr["contAgent"].ToString();
                uCmbSA.Text = dr["shipAgent"].ToString();

                // The snapshot is taken here, before the user types a new location;
                // CheckNewLocation reads the typed location from the text box instead.
                LoadRec();
                txtNewLoc.Focus();
            }
        }

        private void btnLookSCContNo_Click(object sender, EventArgs e)
        {
            LookUpFrm(ref this.txtSCContNo);
        }

        #region Lookup Form
        /// <summary>
        /// Shows the lookup dialog over the whole dsUser and writes the chosen code only when the
        /// user actually selected one. Writing into txtSCContNo raises its TextChanged event, which
        /// fills the details.
        /// </summary>
        private void LookUpFrm(ref System.Windows.Forms.TextBox txt)
        {
            SolvoRio.SyriTia.Utilities.LookUpFrm lookfrm = new SolvoRio.SyriTia.Utilities.LookUpFrm();
            lookfrm.ds = sql.dsUser;
            lookfrm.ShowDialog(this);

            if (lookfrm.bSelected)
            {
                txt.Text = lookfrm.GetCode;
            }
        }
        #endregion

        private void btnLookCDContNo_Click(object sender, EventArgs e)
        {
            LookUpFrm(ref this.txtCDContNo);
        }

        #region Close Button Click
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Load New Record
        /// <summary>
        /// Copies the detail controls into the fields the update calls use. The old location gets a
        /// suffix, so A01 becomes "A01 - Non-Chargeable Shifting".
        /// </summary>
        private void LoadRec()
        {
            _contNo = txtCDContNo.Text;
            _cycleNo = txtCycleNo.Text;
            _scn = txtSCN.Text;
            _contSize = txtCDContSize.Text;
            _newLoc = txtNewLoc.Text;
            _oldLoc = txtOldLoc.Text + " - Non-Chargeable Shifting";
            _status = txtCDContStatus.Text;
            _type = txtCDContType.Text;
            _boxOperator = uCmbOperator.Text;
            _shipAgent = uCmbSA.Text;
            _contAgent = uCmbCA.Text;
        }
        #endregion

        #region Clear Data
        /// <summary>
        /// Resets the detail controls and the search box so the next container starts from an empty
        /// screen.
        /// </summary>
        private void InitRec()
        {
            txtCDContNo.Text = "";
            txtCycleNo.Text = "";
            txtSCN.Text = "";
            txtCDContSize.Text = "";
            txtNewLoc.Text = "";
            txtOldLoc.Text = "";
            txtCDContType.Text = "";
            txtCDContStatus.Text = "";
            txtCDContStatus.Text = "";
            uCmbOperator.Text = "";
            uCmbSA.Text = "";
            uCmbCA.Text = "";
            txtSCContNo.Text = "";
        }
        #endregion

        #region Button Save
        /// <summary>
        /// Needs a selected container and a non-empty new location; the list is reloaded and the
        /// form cleared only when CheckNewLocation returns true.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtCDContNo.Text.Trim() == "")
            {
                MessageBox.Show("Please Select a record.");
                return;
            }

            if (txtNewLoc.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a location.");
                return;
            }
            if (!CheckNewLocation())
                return;

            RefreshListing("contno=''", "");
            InitRec();
        }
        #endregion

        private void txtSCContNo_Validated(object sender, System.EventArgs e)
        {
            if (txtSCContNo.Text.Trim() == "")
                return;

            // Rows.Find relies on the primary key set in RefreshListing; on a miss, focus returns
            // to the box with its text selected for correction.
            System.Data.DataRow dr = sql.dsUser.Tables["ContCurrentCY"].Rows.Find(txtSCContNo.Text);

            if (dr == null)
            {
                MessageBox.Show("Invalid Container No.");
                txtSCContNo.Focus();
                txtSCContNo.SelectAll();
            }
        }


        /// <summary>
        /// Returns false when the location is rejected or not saved, which keeps the entered data on
        /// screen. A true result lets the caller clear the form.
        /// </summary>
        private bool CheckNewLocation()
        {
            string oldLoc;
            string newLoc;
            int contSize;
            // Refreshes bookrefno for the container's SCN before the location is checked.
            GetBookingRefNo(txtSCN.Text);


            oldLoc = txtOldLoc.Text;
            newLoc = txtNewLoc.Text;
            // Convert.ToInt32 throws for an empty or non-numeric size; on the Enter path the catch
            // in CommonKeyDown turns that into a message box.
            contSize = Convert.ToInt32(txtCDContSize.Text);

            // Returns true without writing anything, so for old A01 and new A01 the caller still
            // reloads and clears the form.
            if (newLoc.Equals(oldLoc))
                return true;
            
            // Special locations skip the physical yard checks.
            if (spcloc.IsSpecialLocation_Like(newLoc))
            {
                bool bResult;
                // Passes the snapshot fields with the typed location, the suffixed old location
                // and the literal values shown.
                bResult = sql.UpdateNCShifting(_cycleNo, _scn, _contNo, "12", _status, _contSize, _boxOperator, _shipAgent, newLoc, _oldLoc, _contAgent, _type, 0, 0);
                if (!bResult)
                    MessageBox.Show("InValid Yard No.");
                else
                {
                    MessageBox.Show("Save Successfully.");
                }
                return bResult;

            }
            else
            {
                string locNear1 = "";
                string locNear2 = "";
                string locNear3 = "";
                string locNear4 = "";
                string locNear5 = "";
                string checkLoc="";
                string locPhy="";
                string locPhy2 = "";
                bool bResult;
                // For a size above 20, for example 40, the physical slots are derived from newLoc
                // and the nearby check uses checkLoc. For 20 or less, newLoc is checked directly,
                // and checkLoc and locPhy are passed to the update as empty strings.
                if (contSize > 20)
                {
                    SolvoRio.SyriTia.Yard.YardUtil.Get40PyhsicalLocation(newLoc, ref checkLoc, ref locPhy);
                    locPhy2 = checkLoc;
                }
                else
                    locPhy2 = newLoc;

                // A location that GetNearbyLocation rejects stops the save before any update is
                // made.
                bResult = SolvoRio.SyriTia.Yard.YardUtil.GetNearbyLocation(locPhy2, ref locNear1, ref locNear2, ref locNear3, ref locNear4, ref locNear5);
                if (!bResult)
                {
                    MessageBox.Show(this, "Invalid Yard Location");
                    return false;

                }
               

                // Unlike the special-location path, this call also passes the derived checkLoc and
                // locPhy.
                bResult = sql.UpdateNCShiftingInYard(_cycleNo, _scn, _contNo, "12", _status, _contSize, _boxOperator, _shipAgent, newLoc, _oldLoc, _contAgent, _type, 0, 0, checkLoc, locPhy);

                if (!bResult)
                {
                    MessageBox.Show("InValid Yard No.");
                    return false;
                }
                else
                {
                    MessageBox.Show("Save Successfully.");
                    return true;
                }
            }          
        }

        /// <summary>
        /// Runs on every keystroke and fills the details only on an exact match; on partial input
        /// the previously shown details stay as they were.
        /// </summary>
        private void txtSCContNo_TextChanged(object sender, System.EventArgs e)
        {
            System.Data.DataRow[] foundRows;
            foundRows = sql.dsUser.Tables["ContCurrentCY"].Select(" Code = '" + txtSCContNo.Text.Replace("'", "''") + "'");
            if (foundRows.Length > 0)
            {
                System.Data.DataRow dr = foundRows[0];
                txtCDContNo.Text = dr["code"].ToString();
                txtSCN.Text = dr["scn"].ToString();
                txtOldLoc.Text = dr["Loc"].ToString();
                txtCycleNo.Text = dr["cycleno"].ToString();
                txtCDContSize.Text = dr["ContSize"].ToString();
                txtCDContType.Text = dr["type"].ToString();
                txtCDContStatus.Text = dr["Status"].ToString();
                uCmbOperator.Text = dr["BoxOperator"].ToString();
                uCmbCA.Text = dr["contAgent"].ToString();
                uCmbSA.Text = dr["shipAgent"].ToString();


                LoadRec();
                txtNewLoc.Focus();
            }
        }

        /// <summary>
        /// Records only the first row's refno; a false result or an empty table leaves bookrefno
        /// unchanged.
        /// </summary>
        private void GetBookingRefNo(string SCN_No)
        {
            bool bResult;
            bResult = sql.OpenSKEHeader(SCN_No);
            if (bResult)
            {
                if (sql.dsUser.Tables["EXPORTHDR"].Rows.Count > 0)
                {
                    bookrefno = sql.dsUser.Tables["EXPORTHDR"].Rows[0]["refno"].ToString();
                }
            }
        }

        private void txtNewLoc_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            CommonKeyDown(sender, e);
        }

        /// <summary>
        /// Pressing Enter in the new-location box runs the same checks and reload as Save.
        /// </summary>
        private void CommonKeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Wraps the checks, the save and the reload so that any exception is shown as a
            // message instead of escaping the key handler.
            try
            {
                // Keys other than Return fall through with no effect.
                if (e.KeyCode == Keys.Return)
                {
                    if (txtCDContNo.Text.Trim() == "")
                    {
                        MessageBox.Show("Please Select a record.");
                        return;
                    }

                    if (txtNewLoc.Text.Trim() == "")
                    {
                        MessageBox.Show("Please enter a location.");
                        return;
                    }

                    if (!CheckNewLocation())
                        return;

                    RefreshListing("contno=''", "");
                    InitRec();

                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Source + " , " + ex.Message);
            }
        }


    }
}
