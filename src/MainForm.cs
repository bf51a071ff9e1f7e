/*
 * Runs the operations desk as an MDI window that opens one SQL Server connection on load and lends
 * it to each child screen and helper Sql object through SetConnection, so none of them closes it.
 * The Open entries list vouchers through the screen's own Sql class and let the user pick one in
 * PickVoucher. They then copy the header into the screen's info object and switch the screen to
 * EDIT mode. The Transfer entries list completed, untransferred vouchers, load their *_TR tables,
 * write BL_SHP_MISC rows through a per-module IPMS util, and only then mark and save the local
 * header.
 */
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
using SolvoRio.SyriTia.Operations.ExtraMovement;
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
		/// <summary>
		/// Owns the shared connection: OpenSqlConnection marks it as its own, while each screen
		/// receives it through SetConnection, which marks it as borrowed, so only this object's
		/// Dispose closes it.
		/// </summary>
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
		private System.Windows.Forms.ToolStripMenuItem mnuTransfer;
		private System.Windows.Forms.ToolStripMenuItem mnuTransferStuff;
		private System.Windows.Forms.ToolStripMenuItem mnuTransferUnstuff;
		private System.Windows.Forms.ToolStripMenuItem mnuTransferChgStatus;
		private System.Windows.Forms.ToolStripMenuItem mnuTransferExtra;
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
				// Disposing sql closes the connection that every child screen and helper Sql
				// object borrowed.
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
			this.mnuTransfer = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTransferStuff = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTransferUnstuff = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTransferChgStatus = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTransferExtra = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			//
			// mnuMain
			//
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuMisc, this.mnuStuffing, this.mnuUnstuffing, this.mnuChgStatus, this.mnuShifting, this.mnuTransfer});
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
			// mnuTransfer
			//
			this.mnuTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.mnuTransferStuff, this.mnuTransferUnstuff, this.mnuTransferChgStatus, this.mnuTransferExtra});
			this.mnuTransfer.Name = "mnuTransfer";
			this.mnuTransfer.Text = "&Transfer to IPMS";
			this.mnuTransferStuff.Name = "mnuTransferStuff";
			this.mnuTransferStuff.Text = "&Stuffing voucher...";
			this.mnuTransferStuff.Click += new System.EventHandler(this.mnuTransferStuff_Click);
			this.mnuTransferUnstuff.Name = "mnuTransferUnstuff";
			this.mnuTransferUnstuff.Text = "&Unstuffing voucher...";
			this.mnuTransferUnstuff.Click += new System.EventHandler(this.mnuTransferUnstuff_Click);
			this.mnuTransferChgStatus.Name = "mnuTransferChgStatus";
			this.mnuTransferChgStatus.Text = "&Change status voucher...";
			this.mnuTransferChgStatus.Click += new System.EventHandler(this.mnuTransferChgStatus_Click);
			this.mnuTransferExtra.Name = "mnuTransferExtra";
			this.mnuTransferExtra.Text = "&Extra movement voucher...";
			this.mnuTransferExtra.Click += new System.EventHandler(this.mnuTransferExtra_Click);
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
			// When opening fails, the window still loads and the connection stays null, so each
			// screen later handed GetConnection gets null and its queries fail into its own
			// GetErrorMsg.
			if (!sql.OpenSqlConnection())
				raMsgBox.GeneralError(sql.GetErrorMsg, "Connection");
		}

		private void ShowChild(Form frm)
		{
			// MdiParent is set before Show so the screen opens inside the main window rather than
			// as a separate top-level window.
			frm.MdiParent = this;
			frm.Show();
		}

		/// <summary>
		/// Shows the vouchers that the screen's Sql class has just listed in LookUpFrm, the
		/// voucher number first, and returns the chosen row (null when none).
		/// </summary>
		private DataRow PickVoucher(bool bListed, SqlBaseLib sqlCls, DataTable tbl)
		{
			// bListed is the result of the listing call the caller just made; on false, that Sql
			// object holds the error, which is shown instead of an empty lookup.
			if (!bListed)
			{
				raMsgBox.GeneralError(sqlCls.GetErrorMsg, "Operations");
				return null;
			}
			LookUpFrm lookup = new LookUpFrm();
			lookup.ds = new DataSet();
			// The lookup gets a copy, so moving refno to the first column there leaves tbl's
			// column order untouched for the Select below.
			lookup.ds.Tables.Add(tbl.Copy());
			lookup.ds.Tables[0].Columns["refno"].SetOrdinal(0);
			lookup.ShowDialog(this);
			if (!lookup.bSelected)
				return null;
			// Single quotes are doubled for the filter literal, so a code such as AB'1 becomes
			// 'AB''1' and still matches; the first matching row is returned, or null when none
			// matches.
			DataRow[] rows = tbl.Select("refno = '" + lookup.GetCode.Replace("'", "''") + "'");
			return rows.Length > 0 ? rows[0] : null;
		}

		private static string Str(DataRow dr, string col)
		{
			// A column the listing lacks yields "" instead of throwing, and the value is trimmed
			// so that surrounding spaces never reach the screen's codes.
			return dr.Table.Columns.Contains(col) ? dr[col].ToString().Trim() : "";
		}

		private static bool Bit(DataRow dr, string col)
		{
			// Returns false when the column is missing or DBNull; otherwise it uses
			// Convert.ToBoolean, so a bit value of 1 reads as true.
			return dr.Table.Columns.Contains(col) && dr[col] != DBNull.Value && Convert.ToBoolean(dr[col]);
		}

		private static DateTime Date(DataRow dr, string col)
		{
			// DateTime.MinValue marks a missing column or a null date; DocDate below formats that
			// value too when completedon is null.
			return dr.Table.Columns.Contains(col) && dr[col] != DBNull.Value ? Convert.ToDateTime(dr[col]) : DateTime.MinValue;
		}

		/// <summary>
		/// Fills what the voucher's caller gives an entry screen in EDIT mode.
		/// </summary>
		private static void FillVoucherInfo(UnstuffInfo info, DataRow hdr, DataTable extraHdr)
		{
			// Every field goes through Str, Bit or Date, so the same code serves the stuffing,
			// unstuffing and change-status listings even when a listing lacks one of these
			// columns.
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
			// Only the first ExtraHdr row is read; the change-status entry passes null, so
			// XtraMvmAccHolder is left untouched there.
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
			// The filter matches the picked voucher's scn and refno, with quotes doubled as in
			// PickVoucher; FillVoucherInfo then reads the first ExtraHdr row, if there is one.
			frm.sql.OpenExtraMovement(" where scn = '" + Str(dr, "scn").Replace("'", "''") + "' and stuffrefNo = '" + Str(dr, "refno").Replace("'", "''") + "'");
			FillVoucherInfo(frm.stuffxml, dr, frm.sql.dsUser.Tables["ExtraHdr"]);
			frm.stuffxml.Importer.code = Str(dr, "exporter");
			frm.stuffxml.bProcessed = Bit(dr, "stuffed");
			frm.stuffxml.ProcessOn = Date(dr, "stuffon");
			frm.stuffxml.vessel.code = Str(dr, "vesselID");
			frm.stuffxml.vessel.description = Str(dr, "vsl_name");
			// These screen properties are copied from stuffxml only after FillVoucherInfo and the
			// vessel fields are set, because they read the values just filled.
			frm.ShipCallNo = frm.stuffxml.SCN;
			frm.RefNo = frm.stuffxml.Refno;
			frm.VesselID = frm.stuffxml.vessel.code;
			frm.EditMode = "EDIT";
			ShowChild(frm);
		}

		private void mnuCancelStuff_Click(object sender, System.EventArgs e)
		{
			StuffSql stuffSql = new StuffSql();
			stuffSql.SetConnection = sql.GetConnection;
			// Only vouchers with stf.stuffed = 1 are offered, and the cancel screen takes refno,
			// scn and vesselID through its constructor instead of an info object.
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
			// Unlike the stuffing entry, this filter matches stuffrefNo alone, without the scn.
			frm.sql.OpenExtraMovement(" where stuffrefNo = '" + Str(dr, "refno").Replace("'", "''") + "'");
			FillVoucherInfo(frm.unstuffxml, dr, frm.sql.dsUser.Tables["ExtraHdr"]);
			frm.unstuffxml.Importer.code = Str(dr, "importer");
			frm.unstuffxml.bUnstuff = Bit(dr, "unstuffed");
			frm.unstuffxml.UnstuffedOn = Date(dr, "unstuffon");
			frm.unstuffxml.vessel.description = Str(dr, "vsl_name");
			frm.refsql.SetConnection = sql.GetConnection;
			// The vessel code comes from a separate VESSEL lookup by the voucher's SCN through
			// refsql, which needs the shared connection set first; when that lookup fails or finds
			// no row, the code is not assigned here.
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
			// There is no extra-movement table here, so null is passed; doc_no is then overwritten
			// from docRefNo, which works only because it follows FillVoucherInfo.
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

		/// <summary>
		/// Transfer to IPMS lists the vouchers that are completed and not yet transferred (the test
		/// UnstuffSql.checktransfer makes) through the alias a of the Sql class's header listing.
		/// </summary>
		private static string NotTransferred(string a)
		{
			// Example: NotTransferred("stf") gives " where stf.completedon is not null and
			// (stf.transfer_ipms = 0 or stf.transfer_ipms is null)", so a null flag counts as not
			// transferred; the alias must match the one the listing's SELECT uses.
			return " where " + a + ".completedon is not null and (" + a + ".transfer_ipms = 0 or " + a + ".transfer_ipms is null)";
		}

		//The document date of a *_TR header, for the GL period
		private static string DocDate(DataTable hdr)
		{
			// Only the first header row is read; with no rows the result is "", and a null
			// completedon formats DateTime.MinValue. The text goes to the GL period query.
			return hdr.Rows.Count > 0 ? Date(hdr.Rows[0], "completedon").ToString("yyyyMMdd HH:mm:ss") : "";
		}

		//Marks the *_TR header's vouchers transferred; the Sql class's Set...SqlCommand and UpdateTB save them
		private static void MarkTransferred(DataTable hdr)
		{
			// Every row in the table is marked, not only the picked voucher, with the logged-on
			// Windows user name as transferby.
			foreach (DataRow dr in hdr.Rows)
			{
				dr["transfer_ipms"] = true;
				dr["transferdate"] = DateTime.Now;
				dr["transferby"] = Environment.UserName;
			}
		}

		private void ShowTransfer(bool bDone, SqlBaseLib sqlCls, string sRefNo)
		{
			// On failure only the Sql object's error text is shown, which is why the IPMS failure
			// paths pass "" as the voucher number.
			if (bDone)
				MessageBox.Show(this, "Voucher " + sRefNo + " transferred to IPMS.", "Transfer to IPMS");
			else
				raMsgBox.GeneralError(sqlCls.GetErrorMsg, "Transfer to IPMS");
		}

		private void mnuTransferStuff_Click(object sender, System.EventArgs e)
		{
			StuffSql stuffSql = new StuffSql();
			stuffSql.SetConnection = sql.GetConnection;
			// Each Transfer entry follows four steps: pick an untransferred voucher, load its
			// header and item *_TR tables, write to IPMS, then mark and save the local header.
			DataRow dr = PickVoucher(stuffSql.OpenStuffHdr(NotTransferred("stf")), stuffSql, stuffSql.dsUser.Tables["STUFFHDR"]);
			// A failed *_TR load returns here without a message; PickVoucher has already reported
			// any listing failure.
			if (dr == null || !stuffSql.OpenStuffHdrTB(Str(dr, "scn"), Str(dr, "refno")) || !stuffSql.OpenstuffItemTB(Str(dr, "scn"), Str(dr, "refno")))
				return;
			DataTable hdr = stuffSql.dsUser.Tables["STUFFHDR_TR"];
			// The using block disposes util on every exit, including the early return on failure.
			using (UtilIPMS util = new UtilIPMS())
			{
				// The || chain stops at the first false and then shows util's error. The order is:
				// connect to IPMS; load the GL period for the voucher date and both BL_SHP_MISC
				// tables so rows can be added to them; add the rows; send the header before the
				// detail.
				if (!util.OpenConnectionIPMS() || !util.OpenGL_PERIOD_TABLETB(DocDate(hdr)) || !util.OpenBL_SHP_MISC_HDR_FILETB() || !util.OpenBL_SHP_MISC_DTL_FILETB()
					|| !util.AddBL_SHP_MISC_FILERows(hdr, stuffSql.dsUser.Tables["STUFFITEM_TR"])
					|| !util.UpdateIPMS_BL_SHP_MISC_HDR_FILE() || !util.UpdateTB("BL_SHP_MISC_HDR_FILE")
					|| !util.UpdateIPMS_BL_SHP_MISC_DTL_FILE() || !util.UpdateTB("BL_SHP_MISC_DTL_FILE"))
				{
					ShowTransfer(false, util, "");
					return;
				}
			}
			// Reached only when every IPMS step returned true, so the local voucher is marked only
			// after its IPMS rows were sent; SetstuffSqlCommand and UpdateTB then save the marks.
			MarkTransferred(hdr);
			stuffSql.SetstuffSqlCommand();
			ShowTransfer(stuffSql.UpdateTB("STUFFHDR_TR"), stuffSql, Str(dr, "refno"));
		}

		private void mnuTransferUnstuff_Click(object sender, System.EventArgs e)
		{
			UnstuffSql unstuffSql = new UnstuffSql();
			unstuffSql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(unstuffSql.OpenUnstuffHdr(NotTransferred("utf")), unstuffSql, unstuffSql.dsUser.Tables["UNSTUFFHDR"]);
			if (dr == null || !unstuffSql.OpenUnStuffHdrTB(Str(dr, "scn"), Str(dr, "refno")) || !unstuffSql.OpenunstuffItemTB(Str(dr, "scn"), Str(dr, "refno")))
				return;
			DataTable hdr = unstuffSql.dsUser.Tables["UNSTUFFHDR_TR"];
			// This is the same sequence as the stuffing transfer, here with reportUtilIPMS and the
			// UNSTUFF*_TR tables.
			using (reportUtilIPMS util = new reportUtilIPMS())
			{
				if (!util.OpenConnectionIPMS() || !util.OpenGL_PERIOD_TABLETB(DocDate(hdr)) || !util.OpenBL_SHP_MISC_HDR_FILETB() || !util.OpenBL_SHP_MISC_DTL_FILETB()
					|| !util.AddBL_SHP_MISC_FILERows(hdr, unstuffSql.dsUser.Tables["UNSTUFFITEM_TR"])
					|| !util.UpdateIPMS_BL_SHP_MISC_HDR_FILE() || !util.UpdateTB("BL_SHP_MISC_HDR_FILE")
					|| !util.UpdateIPMS_BL_SHP_MISC_DTL_FILE() || !util.UpdateTB("BL_SHP_MISC_DTL_FILE"))
				{
					ShowTransfer(false, util, "");
					return;
				}
			}
			MarkTransferred(hdr);
			unstuffSql.SetunstuffSqlCommand();
			ShowTransfer(unstuffSql.UpdateTB("UNSTUFFHDR_TR"), unstuffSql, Str(dr, "refno"));
		}

		private void mnuTransferChgStatus_Click(object sender, System.EventArgs e)
		{
			ChgStatusSql chgSql = new ChgStatusSql();
			chgSql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(chgSql.OpenChgStatusHdr(NotTransferred("chs")), chgSql, chgSql.dsUser.Tables["CHGSTATUSHDR"]);
			if (dr == null || !chgSql.OpenChgHdrTB(Str(dr, "scn"), Str(dr, "refno")) || !chgSql.OpenchgItemTB(Str(dr, "scn"), Str(dr, "refno")))
				return;
			DataTable hdr = chgSql.dsUser.Tables["CHGSTATUSHDR_TR"];
			using (ChgUtilIPMS util = new ChgUtilIPMS())
			{
				// ChgUtilIPMS names each step with a C suffix and connects through
				// OpenConnectionIPMSforCHG, but the steps keep the same order.
				if (!util.OpenConnectionIPMSforCHG() || !util.OpenGL_PERIOD_TABLETBC(DocDate(hdr)) || !util.OpenBL_SHP_MISC_HDR_FILETBC() || !util.OpenBL_SHP_MISC_DTL_FILETBC()
					|| !util.AddBL_SHP_MISC_FILERows(hdr, chgSql.dsUser.Tables["CHGSTATUSITEM_TR"])
					|| !util.UpdateCHG_IPMS_BL_SHP_MISC_HDR_FILE() || !util.UpdateTBC("BL_SHP_MISC_HDR_FILE")
					|| !util.UpdateCHG_IPMS_BL_SHP_MISC_DTL_FILE() || !util.UpdateTBC("BL_SHP_MISC_DTL_FILE"))
				{
					ShowTransfer(false, util, "");
					return;
				}
			}
			MarkTransferred(hdr);
			chgSql.SetchgSqlCommand();
			ShowTransfer(chgSql.UpdateTB("CHGSTATUSHDR_TR"), chgSql, Str(dr, "refno"));
		}

		private void mnuTransferExtra_Click(object sender, System.EventArgs e)
		{
			ExtraMoveSql extraSql = new ExtraMoveSql();
			extraSql.SetConnection = sql.GetConnection;
			DataRow dr = PickVoucher(extraSql.OpenExtraHdr(NotTransferred("ext")), extraSql, extraSql.dsUser.Tables["EXTRAHDR"]);
			if (dr == null || !extraSql.OpenExtraHdrTB(Str(dr, "scn"), Str(dr, "refno")) || !extraSql.OpenextraItemTB(Str(dr, "scn"), Str(dr, "refno")))
				return;
			DataTable hdr = extraSql.dsUser.Tables["EXTRAHDR_TR"];
			using (ExtraUtilIPMS util = new ExtraUtilIPMS())
			{
				if (!util.OpenConnectionIPMSforExtra() || !util.OpenGL_PERIOD_TABLETBX(DocDate(hdr)) || !util.OpenBL_SHP_MISC_HDR_FILETBX() || !util.OpenBL_SHP_MISC_DTL_FILETBX()
					|| !util.AddBL_SHP_MISC_FILERows(hdr, extraSql.dsUser.Tables["EXTRAITEM_TR"])
					|| !util.UpdatetoIPMS_BL_SHP_MISC_HDR_FILE() || !util.UpdateTBX("BL_SHP_MISC_HDR_FILE")
					|| !util.UpdateEXTRA_IPMS_BL_SHP_MISC_DTL_FILE() || !util.UpdateTBS("BL_SHP_MISC_DTL_FILE"))
				{
					ShowTransfer(false, util, "");
					return;
				}
			}
			MarkTransferred(hdr);
			extraSql.SetextraSqlCommand();
			ShowTransfer(extraSql.UpdateTB("EXTRAHDR_TR"), extraSql, Str(dr, "refno"));
		}
	}
}
