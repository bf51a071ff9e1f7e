/*
 * Edits one miscellaneous voucher: a header with the ship call, parties and remarks, and lines
 * that each pair a container from the pending gate passes with a tariff and its rate. All tables
 * live in sql.dsUser. Load binds the tariff and container combos, then LoadVoucher fills MISCHDR1
 * and MISCITEM1 for the caller's number or for a new running number. Lines are added and deleted
 * in memory, with lblAmount worked out again each time. Nothing reaches the database until Save,
 * which writes the lines before the header and then reloads both.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SolvoRio.SyriTia.Sql;
using SolvoRio.SyriTia.Utilities;

namespace SolvoRio.SyriTia.Operations
{
	/// <summary>
	/// Miscellaneous voucher entry: the MiscHdr fields and the voucher's container lines (MiscItem),
	/// each a container with an out gate pass pending and a tariff. Opened from frmMiscVoucherList,
	/// which sets _modeType ("NEW" takes a new voucher number, "EDIT" loads VoucherNo) and shares
	/// its connection with sql and refsql. Save writes the lines, then the header with the lines'
	/// total in Amount.
	/// </summary>
	public class frmMiscEntry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTop;
		private System.Windows.Forms.GroupBox grpHeader;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtVoucherNo;
		private System.Windows.Forms.TextBox txtRefNo;
		private System.Windows.Forms.TextBox txtSCN;
		private System.Windows.Forms.Button btnSCN;
		private System.Windows.Forms.TextBox txtShipAgent;
		private System.Windows.Forms.TextBox txtService;
		private System.Windows.Forms.TextBox txtAcctHolder;
		private System.Windows.Forms.Button btnAcctHolder;
		private System.Windows.Forms.TextBox txtConsignor;
		private System.Windows.Forms.Button btnConsignor;
		private System.Windows.Forms.TextBox txtWharfNo;
		private System.Windows.Forms.DateTimePicker dtCreatedOn;
		private System.Windows.Forms.CheckBox chkLOLO;
		private System.Windows.Forms.TextBox txtRemark;
		private System.Windows.Forms.GroupBox grpItem;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbContainer;
		private Infragistics.Win.UltraWinGrid.UltraCombo uCmbTariff;
		private System.Windows.Forms.Button btnAddItem;
		private System.Windows.Forms.Button btnDelItem;
		private Infragistics.Win.UltraWinGrid.UltraGrid dbGrid;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblAmount;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnExit;

		public MiscSql sql=new MiscSql();
		public RefTableSql refsql=new RefTableSql();
		/// <summary>
		/// Only "EDIT" is tested; any other value starts a new voucher.
		/// </summary>
		public string _modeType="";
		/// <summary>
		/// Set by LoadVoucher. Save refuses to run while it is empty.
		/// </summary>
		public string VoucherNo="";

		private System.ComponentModel.Container components = null;

		public frmMiscEntry()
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
		private void InitializeComponent()
		{
			this.lblTop = new System.Windows.Forms.Label();
			this.grpHeader = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtVoucherNo = new System.Windows.Forms.TextBox();
			this.txtRefNo = new System.Windows.Forms.TextBox();
			this.txtSCN = new System.Windows.Forms.TextBox();
			this.btnSCN = new System.Windows.Forms.Button();
			this.txtShipAgent = new System.Windows.Forms.TextBox();
			this.txtService = new System.Windows.Forms.TextBox();
			this.txtAcctHolder = new System.Windows.Forms.TextBox();
			this.btnAcctHolder = new System.Windows.Forms.Button();
			this.txtConsignor = new System.Windows.Forms.TextBox();
			this.btnConsignor = new System.Windows.Forms.Button();
			this.txtWharfNo = new System.Windows.Forms.TextBox();
			this.dtCreatedOn = new System.Windows.Forms.DateTimePicker();
			this.chkLOLO = new System.Windows.Forms.CheckBox();
			this.txtRemark = new System.Windows.Forms.TextBox();
			this.grpItem = new System.Windows.Forms.GroupBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.uCmbContainer = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.uCmbTariff = new Infragistics.Win.UltraWinGrid.UltraCombo();
			this.btnAddItem = new System.Windows.Forms.Button();
			this.btnDelItem = new System.Windows.Forms.Button();
			this.dbGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.label13 = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.uCmbContainer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbTariff)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).BeginInit();
			this.grpHeader.SuspendLayout();
			this.grpItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTop
			// 
			this.lblTop.BackColor = System.Drawing.Color.CadetBlue;
			this.lblTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.lblTop.ForeColor = System.Drawing.Color.White;
			this.lblTop.Name = "lblTop";
			this.lblTop.Size = new System.Drawing.Size(696, 26);
			this.lblTop.TabIndex = 0;
			this.lblTop.Text = "Miscellaneous Voucher";
			// 
			// grpHeader
			// 
			this.grpHeader.Controls.Add(this.label1);
			this.grpHeader.Controls.Add(this.txtVoucherNo);
			this.grpHeader.Controls.Add(this.label2);
			this.grpHeader.Controls.Add(this.txtRefNo);
			this.grpHeader.Controls.Add(this.label3);
			this.grpHeader.Controls.Add(this.txtSCN);
			this.grpHeader.Controls.Add(this.btnSCN);
			this.grpHeader.Controls.Add(this.label4);
			this.grpHeader.Controls.Add(this.txtShipAgent);
			this.grpHeader.Controls.Add(this.label5);
			this.grpHeader.Controls.Add(this.txtService);
			this.grpHeader.Controls.Add(this.label6);
			this.grpHeader.Controls.Add(this.txtAcctHolder);
			this.grpHeader.Controls.Add(this.btnAcctHolder);
			this.grpHeader.Controls.Add(this.label7);
			this.grpHeader.Controls.Add(this.txtConsignor);
			this.grpHeader.Controls.Add(this.btnConsignor);
			this.grpHeader.Controls.Add(this.label8);
			this.grpHeader.Controls.Add(this.txtWharfNo);
			this.grpHeader.Controls.Add(this.label9);
			this.grpHeader.Controls.Add(this.dtCreatedOn);
			this.grpHeader.Controls.Add(this.chkLOLO);
			this.grpHeader.Controls.Add(this.label10);
			this.grpHeader.Controls.Add(this.txtRemark);
			this.grpHeader.Location = new System.Drawing.Point(8, 32);
			this.grpHeader.Name = "grpHeader";
			this.grpHeader.Size = new System.Drawing.Size(680, 152);
			this.grpHeader.TabIndex = 1;
			this.grpHeader.TabStop = false;
			this.grpHeader.Text = "Voucher";
			// 
			// label1 .. label10, header fields
			// 
			this.label1.Location = new System.Drawing.Point(10, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 18);
			this.label1.Text = "Voucher No";
			this.txtVoucherNo.Location = new System.Drawing.Point(100, 18);
			this.txtVoucherNo.Name = "txtVoucherNo";
			this.txtVoucherNo.ReadOnly = true;
			this.txtVoucherNo.Size = new System.Drawing.Size(120, 20);
			this.txtVoucherNo.TabIndex = 1;
			this.label2.Location = new System.Drawing.Point(350, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 18);
			this.label2.Text = "Reference No";
			this.txtRefNo.Location = new System.Drawing.Point(440, 18);
			this.txtRefNo.MaxLength = 30;
			this.txtRefNo.Name = "txtRefNo";
			this.txtRefNo.Size = new System.Drawing.Size(150, 20);
			this.txtRefNo.TabIndex = 2;
			this.label3.Location = new System.Drawing.Point(10, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 18);
			this.label3.Text = "Ship Call No";
			this.txtSCN.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtSCN.Location = new System.Drawing.Point(100, 42);
			this.txtSCN.MaxLength = 10;
			this.txtSCN.Name = "txtSCN";
			this.txtSCN.Size = new System.Drawing.Size(120, 20);
			this.txtSCN.TabIndex = 3;
			this.btnSCN.BackColor = System.Drawing.Color.CadetBlue;
			this.btnSCN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSCN.Location = new System.Drawing.Point(222, 42);
			this.btnSCN.Name = "btnSCN";
			this.btnSCN.Size = new System.Drawing.Size(28, 20);
			this.btnSCN.TabIndex = 4;
			this.btnSCN.Click += new System.EventHandler(this.btnSCN_Click);
			this.label4.Location = new System.Drawing.Point(350, 44);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 18);
			this.label4.Text = "Shipping Agent";
			this.txtShipAgent.Location = new System.Drawing.Point(440, 42);
			this.txtShipAgent.MaxLength = 10;
			this.txtShipAgent.Name = "txtShipAgent";
			this.txtShipAgent.Size = new System.Drawing.Size(100, 20);
			this.txtShipAgent.TabIndex = 5;
			this.label5.Location = new System.Drawing.Point(10, 68);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 18);
			this.label5.Text = "Service";
			this.txtService.Location = new System.Drawing.Point(100, 66);
			this.txtService.MaxLength = 15;
			this.txtService.Name = "txtService";
			this.txtService.Size = new System.Drawing.Size(120, 20);
			this.txtService.TabIndex = 6;
			this.label6.Location = new System.Drawing.Point(350, 68);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 18);
			this.label6.Text = "Account Holder";
			this.txtAcctHolder.Location = new System.Drawing.Point(440, 66);
			this.txtAcctHolder.MaxLength = 10;
			this.txtAcctHolder.Name = "txtAcctHolder";
			this.txtAcctHolder.Size = new System.Drawing.Size(100, 20);
			this.txtAcctHolder.TabIndex = 7;
			this.btnAcctHolder.BackColor = System.Drawing.Color.CadetBlue;
			this.btnAcctHolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAcctHolder.Location = new System.Drawing.Point(542, 66);
			this.btnAcctHolder.Name = "btnAcctHolder";
			this.btnAcctHolder.Size = new System.Drawing.Size(28, 20);
			this.btnAcctHolder.TabIndex = 8;
			this.btnAcctHolder.Click += new System.EventHandler(this.btnAcctHolder_Click);
			this.label7.Location = new System.Drawing.Point(10, 92);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(88, 18);
			this.label7.Text = "Consignor";
			this.txtConsignor.Location = new System.Drawing.Point(100, 90);
			this.txtConsignor.MaxLength = 10;
			this.txtConsignor.Name = "txtConsignor";
			this.txtConsignor.Size = new System.Drawing.Size(120, 20);
			this.txtConsignor.TabIndex = 9;
			this.btnConsignor.BackColor = System.Drawing.Color.CadetBlue;
			this.btnConsignor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnConsignor.Location = new System.Drawing.Point(222, 90);
			this.btnConsignor.Name = "btnConsignor";
			this.btnConsignor.Size = new System.Drawing.Size(28, 20);
			this.btnConsignor.TabIndex = 10;
			this.btnConsignor.Click += new System.EventHandler(this.btnConsignor_Click);
			this.label8.Location = new System.Drawing.Point(350, 92);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 18);
			this.label8.Text = "Wharf No";
			this.txtWharfNo.Location = new System.Drawing.Point(440, 90);
			this.txtWharfNo.MaxLength = 20;
			this.txtWharfNo.Name = "txtWharfNo";
			this.txtWharfNo.Size = new System.Drawing.Size(100, 20);
			this.txtWharfNo.TabIndex = 11;
			this.label9.Location = new System.Drawing.Point(10, 116);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 18);
			this.label9.Text = "Created On";
			this.dtCreatedOn.CustomFormat = "dd/MM/yyyy";
			this.dtCreatedOn.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtCreatedOn.Location = new System.Drawing.Point(100, 114);
			this.dtCreatedOn.Name = "dtCreatedOn";
			this.dtCreatedOn.Size = new System.Drawing.Size(120, 20);
			this.dtCreatedOn.TabIndex = 12;
			this.chkLOLO.Location = new System.Drawing.Point(230, 114);
			this.chkLOLO.Name = "chkLOLO";
			this.chkLOLO.Size = new System.Drawing.Size(60, 20);
			this.chkLOLO.TabIndex = 13;
			this.chkLOLO.Text = "LOLO";
			this.label10.Location = new System.Drawing.Point(350, 116);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 18);
			this.label10.Text = "Remark";
			this.txtRemark.Location = new System.Drawing.Point(440, 114);
			this.txtRemark.MaxLength = 100;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(230, 20);
			this.txtRemark.TabIndex = 14;
			// 
			// grpItem
			// 
			this.grpItem.Controls.Add(this.label11);
			this.grpItem.Controls.Add(this.uCmbContainer);
			this.grpItem.Controls.Add(this.label12);
			this.grpItem.Controls.Add(this.uCmbTariff);
			this.grpItem.Controls.Add(this.btnAddItem);
			this.grpItem.Controls.Add(this.btnDelItem);
			this.grpItem.Controls.Add(this.dbGrid);
			this.grpItem.Location = new System.Drawing.Point(8, 190);
			this.grpItem.Name = "grpItem";
			this.grpItem.Size = new System.Drawing.Size(680, 240);
			this.grpItem.TabIndex = 2;
			this.grpItem.TabStop = false;
			this.grpItem.Text = "Containers";
			this.label11.Location = new System.Drawing.Point(10, 22);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 18);
			this.label11.Text = "Container";
			this.uCmbContainer.Location = new System.Drawing.Point(72, 20);
			this.uCmbContainer.Name = "uCmbContainer";
			this.uCmbContainer.Size = new System.Drawing.Size(150, 21);
			this.uCmbContainer.TabIndex = 1;
			this.label12.Location = new System.Drawing.Point(236, 22);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(40, 18);
			this.label12.Text = "Tariff";
			this.uCmbTariff.Location = new System.Drawing.Point(278, 20);
			this.uCmbTariff.Name = "uCmbTariff";
			this.uCmbTariff.Size = new System.Drawing.Size(150, 21);
			this.uCmbTariff.TabIndex = 2;
			this.btnAddItem.BackColor = System.Drawing.Color.White;
			this.btnAddItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnAddItem.Location = new System.Drawing.Point(440, 18);
			this.btnAddItem.Name = "btnAddItem";
			this.btnAddItem.Size = new System.Drawing.Size(74, 24);
			this.btnAddItem.TabIndex = 3;
			this.btnAddItem.Text = "Add";
			this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
			this.btnDelItem.BackColor = System.Drawing.Color.White;
			this.btnDelItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelItem.ForeColor = System.Drawing.Color.Maroon;
			this.btnDelItem.Location = new System.Drawing.Point(520, 18);
			this.btnDelItem.Name = "btnDelItem";
			this.btnDelItem.Size = new System.Drawing.Size(74, 24);
			this.btnDelItem.TabIndex = 4;
			this.btnDelItem.Text = "Delete";
			this.btnDelItem.Click += new System.EventHandler(this.btnDelItem_Click);
			this.dbGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.dbGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.dbGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.dbGrid.Location = new System.Drawing.Point(8, 50);
			this.dbGrid.Name = "dbGrid";
			this.dbGrid.Size = new System.Drawing.Size(664, 182);
			this.dbGrid.TabIndex = 5;
			this.dbGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dbGrid_InitializeLayout);
			// 
			// label13, lblAmount, btnSave, btnExit
			// 
			this.label13.Location = new System.Drawing.Point(10, 442);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(60, 18);
			this.label13.Text = "Amount";
			this.lblAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblAmount.Location = new System.Drawing.Point(72, 440);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(100, 20);
			this.lblAmount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSave.BackColor = System.Drawing.Color.White;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.ForeColor = System.Drawing.Color.Maroon;
			this.btnSave.Location = new System.Drawing.Point(532, 438);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(74, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnExit.BackColor = System.Drawing.Color.Maroon;
			this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExit.ForeColor = System.Drawing.Color.White;
			this.btnExit.Location = new System.Drawing.Point(612, 438);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 4;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmMiscEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 470);
			this.Controls.Add(this.grpHeader);
			this.Controls.Add(this.grpItem);
			this.Controls.Add(this.label13);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.lblTop);
			this.Name = "frmMiscEntry";
			this.Text = "Miscellaneous - Voucher Entry";
			this.Load += new System.EventHandler(this.frmMiscEntry_Load);
			((System.ComponentModel.ISupportInitialize)(this.uCmbContainer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uCmbTariff)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dbGrid)).EndInit();
			this.grpHeader.ResumeLayout(false);
			this.grpItem.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Fills the tariff list and the containers with an out gate pass pending, then starts a new
		/// voucher or loads VoucherNo.
		/// </summary>
		private void frmMiscEntry_Load(object sender, System.EventArgs e)
		{
			// The gate pass list is opened only if the tariff list opened. On failure the message
			// is shown and binding goes on; a missing table name gives a null table and an empty
			// combo.
			if(!sql.OpenRefTariffCode("") || !sql.OpenLockGatePass(""))
				MessageBox.Show(sql.GetErrorMsg);
			uCmbTariff.DataSource=sql.dsUser.Tables["RefTafiffCode"];
			uCmbTariff.DisplayMember="tariff_code";
			// Both members are tariff_code; btnAddItem reads the selected row's cells, not Value.
			uCmbTariff.ValueMember="tariff_code";
			uCmbContainer.DataSource=sql.dsUser.Tables["GatePass"];
			uCmbContainer.DisplayMember="containerno";
			uCmbContainer.ValueMember="containerno";

			if(_modeType=="EDIT")
				LoadVoucher(VoucherNo);
			else
			{
				string sVouNo="";
				GroupBox grp=grpHeader;
				// grpHeader is passed through a local, so the call can replace only the local
				// reference, never the field.
				sql.ClearGroupBoxContain(ref grp);
				// On failure LoadVoucher is skipped, so VoucherNo keeps what the caller left
				// (empty by default) and Save refuses.
				if(!refsql.GetServRunno(ref sVouNo))
					MessageBox.Show(refsql.GetErrorMsg);
				else
					LoadVoucher(sVouNo);
				// Set after LoadVoucher: a new number has no header row, so nothing else would set
				// the date.
				dtCreatedOn.Value=DateTime.Now;
			}
		}

		/// <summary>
		/// Loads the header and lines of the voucher sVouNo (empty tables for a new number) and shows them.
		/// </summary>
		private bool LoadVoucher(string sVouNo)
		{
			VoucherNo=sVouNo;
			txtVoucherNo.Text=sVouNo;
			// Quotes are doubled to keep the value inside the filter literal: O'1 becomes 'O''1'.
			string sFilter="VoucherNo = '"+sVouNo.Replace("'","''")+"'";
			// The lines are opened only if the header opened. On failure the grid keeps its
			// earlier source.
			if(!sql.OpenMiscHeader(sFilter) || !sql.OpenMiscItem(sFilter))
			{
				MessageBox.Show(sql.GetErrorMsg);
				return false;
			}
			// The grid shows MISCITEM1 itself, so rows added or deleted in that table appear at
			// once.
			dbGrid.DataSource=sql.dsUser.Tables["MISCITEM1"];
			// A new number has no header row, so the header fields keep their cleared values.
			if(sql.dsUser.Tables["MISCHDR1"].Rows.Count>0)
			{
				DataRow dr=sql.dsUser.Tables["MISCHDR1"].Rows[0];
				txtRefNo.Text=dr["RefNo"].ToString();
				txtSCN.Text=dr["scn"].ToString();
				txtShipAgent.Text=dr["ShipAgent"].ToString();
				txtService.Text=dr["Service"].ToString();
				txtAcctHolder.Text=dr["AcctHolder"].ToString();
				txtConsignor.Text=dr["Consignor"].ToString();
				txtWharfNo.Text=dr["WharfNo"].ToString();
				txtRemark.Text=dr["Remark"].ToString();
				// A null LOLO leaves the box unchecked.
				chkLOLO.Checked=dr["LOLO"]!=DBNull.Value && Convert.ToBoolean(dr["LOLO"]);
				if(dr["CreatedOn"]!=DBNull.Value)
					dtCreatedOn.Value=Convert.ToDateTime(dr["CreatedOn"]);
			}
			ShowTotal();
			return true;
		}

		private void ShowTotal()
		{
			// Compute leaves out deleted rows. With no lines it gives DBNull, shown as 0.00; rates
			// of 1000 and 234.5 show as 1,234.50.
			object oTotal=sql.dsUser.Tables["MISCITEM1"].Compute("Sum(Rate)","");
			lblAmount.Text=(oTotal==DBNull.Value?0:Convert.ToDouble(oTotal)).ToString("#,##0.00");
		}

		private void dbGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// VoucherNo and scn repeat the header on every line, so they are hidden; Save copies
			// the header's SCN into every line.
			e.Layout.Bands[0].Columns["VoucherNo"].Hidden=true;
			e.Layout.Bands[0].Columns["scn"].Hidden=true;
			e.Layout.Bands[0].Columns["containerno"].Header.Caption="Container No";
			e.Layout.Bands[0].Columns["contstatus"].Header.Caption="Status";
			e.Layout.Bands[0].Columns["DocRefNo"].Header.Caption="ISD No";
			e.Layout.Bands[0].Columns["BoxOperator"].Header.Caption="Box Operator";
			e.Layout.Bands[0].Columns["ChargesCode"].Header.Caption="Charges";
			e.Layout.Bands[0].Columns["TariffCode"].Header.Caption="Tariff Code";
			e.Layout.Bands[0].Columns["TariffDesc"].Header.Caption="Description";
			// Same format as lblAmount, so the lines and the total read alike.
			e.Layout.Bands[0].Columns["Rate"].Format="#,##0.00";
			e.Layout.Bands[0].Columns["size"].Header.Caption="Size";
			e.Layout.Bands[0].Columns["type"].Header.Caption="Type";
			e.Layout.Bands[0].Columns["Opr"].Hidden=true;
			e.Layout.Bands[0].Columns["containerno"].Width=100;
			e.Layout.Bands[0].Columns["TariffDesc"].Width=150;
		}

		private void btnSCN_Click(object sender, System.EventArgs e)
		{
			LookUp(0);
		}

		private void btnAcctHolder_Click(object sender, System.EventArgs e)
		{
			LookUp(1);
		}

		private void btnConsignor_Click(object sender, System.EventArgs e)
		{
			LookUp(2);
		}

		/// <summary>
		/// Option 0 picks a ship call (SCN and its shipping agent), 1 the account holder and 2 the
		/// consignor from the traders.
		/// </summary>
		private void LookUp(int nOption)
		{
			LookUpFrm uFrm=new LookUpFrm();
			// Only option 0 lists ship calls; options 1 and 2 both list traders and differ only in
			// the field they fill.
			if(nOption==0)
				refsql.OpenShipMoveIn(uFrm.ds);
			else
				refsql.OpenTrader(uFrm.ds);
			// uFrm.ds must be filled before ShowDialog, because the form binds Tables[0] in its
			// Load.
			uFrm.ShowDialog(this);
			// Cancel leaves the header fields unchanged.
			if(!uFrm.bSelected)
				return;
			switch(nOption)
			{
				case 0:
					// GetCode reads the Code column or else the first column; GetShipAgent reads
					// the SA column or else "".
					txtSCN.Text=uFrm.GetCode;
					txtShipAgent.Text=uFrm.GetShipAgent;
					break;
				case 1:
					txtAcctHolder.Text=uFrm.GetCode;
					break;
				case 2:
					txtConsignor.Text=uFrm.GetCode;
					break;
			}
		}

		/// <summary>
		/// Adds the chosen container (from its pending out gate pass) with the chosen tariff as a
		/// line; a container is on a voucher once, as the lines are keyed on voucher and container.
		/// </summary>
		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinGrid.UltraGridRow gpRow=uCmbContainer.SelectedRow;
			Infragistics.Win.UltraWinGrid.UltraGridRow tfRow=uCmbTariff.SelectedRow;
			// SelectedRow is also null when the typed text matches no row of the list.
			if(gpRow==null || tfRow==null)
			{
				MessageBox.Show("Please select a Container and a Tariff!");
				return;
			}
			DataTable dt=sql.dsUser.Tables["MISCITEM1"];
			string sContNo=gpRow.Cells["containerno"].Value.ToString();
			// Select skips deleted rows, so a container deleted from this voucher can be added
			// again before Save.
			if(dt.Select("containerno = '"+sContNo.Replace("'","''")+"'").Length>0)
			{
				MessageBox.Show("Container "+sContNo+" is already in this voucher!");
				return;
			}
			DataRow dr=dt.NewRow();
			dr["VoucherNo"]=VoucherNo;
			// The line takes the header's SCN as it is now; Save brings it up to date.
			dr["scn"]=txtSCN.Text;
			dr["containerno"]=sContNo;
			// The gate pass columns contType, iid_refno and operator become the line's type,
			// DocRefNo and BoxOperator.
			dr["size"]=gpRow.Cells["size"].Value;
			dr["type"]=gpRow.Cells["contType"].Value;
			dr["contstatus"]=gpRow.Cells["contstatus"].Value;
			dr["DocRefNo"]=gpRow.Cells["iid_refno"].Value;
			dr["BoxOperator"]=gpRow.Cells["operator"].Value;
			dr["ChargesCode"]=tfRow.Cells["code"].Value;
			dr["TariffCode"]=tfRow.Cells["tariff_code"].Value;
			dr["TariffDesc"]=tfRow.Cells["descr"].Value;
			// The rate is copied when the line is added; a later change to the tariff does not
			// reach this line.
			dr["Rate"]=tfRow.Cells["rate"].Value;
			// The row exists only in memory until Save writes MISCITEM1.
			dt.Rows.Add(dr);
			ShowTotal();
		}

		private void btnDelItem_Click(object sender, System.EventArgs e)
		{
			if(dbGrid.ActiveRow==null)
			{
				MessageBox.Show("Please select a Container to Delete!");
				return;
			}
			string sContNo=dbGrid.ActiveRow.Cells["containerno"].Value.ToString();
			// Rows are found by container number, which is unique on a voucher. Delete removes an
			// unsaved row, or marks a stored one to be deleted on Save.
			foreach(DataRow dr in sql.dsUser.Tables["MISCITEM1"].Select("containerno = '"+sContNo.Replace("'","''")+"'"))
				dr.Delete();
			ShowTotal();
		}

		/// <summary>
		/// Saves the lines, reads their total back (OpenMiscItem2) into Amount and saves the header;
		/// a new header starts not cancelled, not confirmed and not printed. Reloads the voucher after.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// VoucherNo is empty only when no running number was obtained.
			if(VoucherNo=="" || txtSCN.Text.Trim()=="")
			{
				MessageBox.Show("Please enter the Ship Call No!");
				return;
			}
			foreach(DataRow dri in sql.dsUser.Tables["MISCITEM1"].Rows)
			{
				// Deleted rows cannot be read, so they are skipped; only lines whose scn differs
				// are changed.
				if(dri.RowState!=DataRowState.Deleted && dri["scn"].ToString()!=txtSCN.Text)
					dri["scn"]=txtSCN.Text;
			}
			// The lines must be written first, because OpenMiscItem2 totals them from the
			// database. If the line update fails, no total is read.
			if(!sql.UpdateDB("MISCITEM1") || !sql.OpenMiscItem2("VoucherNo = '"+VoucherNo.Replace("'","''")+"'"))
			{
				MessageBox.Show(sql.GetErrorMsg);
				return;
			}
			// A DBNull total, when there are no lines, becomes 0 in Amount below.
			object oTotal=sql.dsUser.Tables["MISCITEM2"].Rows[0]["TotalRate"];

			DataTable dtHdr=sql.dsUser.Tables["MISCHDR1"];
			DataRow dr;
			// For a new number the header row is created here, so the same Save inserts it.
			if(dtHdr.Rows.Count==0)
			{
				dr=dtHdr.NewRow();
				dr["VoucherNo"]=VoucherNo;
				dr["Cancel"]=false;
				dr["Confirmed"]=false;
				dr["VouPrinted"]=false;
				dr["transfer_ipms"]=false;
				dtHdr.Rows.Add(dr);
			}
			else
				dr=dtHdr.Rows[0];
			dr["scn"]=txtSCN.Text;
			dr["RefNo"]=txtRefNo.Text;
			dr["Service"]=txtService.Text;
			dr["ShipAgent"]=txtShipAgent.Text;
			dr["AcctHolder"]=txtAcctHolder.Text;
			dr["Consignor"]=txtConsignor.Text;
			dr["WharfNo"]=txtWharfNo.Text;
			dr["CreatedOn"]=dtCreatedOn.Value;
			dr["Remark"]=txtRemark.Text;
			dr["LOLO"]=chkLOLO.Checked;
			// Amount comes from the database total, not from lblAmount.
			dr["Amount"]=oTotal==DBNull.Value?0:Convert.ToDouble(oTotal);
			// When this fails the lines stay saved and the header does not.
			if(!sql.UpdateDB("MISCHDR1"))
			{
				MessageBox.Show(sql.GetErrorMsg);
				return;
			}
			// The header now exists, so a reopened or further save works on the stored voucher.
			_modeType="EDIT";
			// The reload refreshes both tables, the grid and the total; the confirmation appears
			// only when it succeeds.
			if(LoadVoucher(VoucherNo))
				MessageBox.Show("Voucher "+VoucherNo+" saved.");
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
