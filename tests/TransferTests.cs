/*
 * Tests the main window's Transfer to IPMS entries. Completed vouchers are seeded straight into
 * the stuffing, unstuffing, change status and extra movement tables, the menu handler is run, and
 * the IPMS header and detail tables are read back. Transfer answers the voucher lookup from a
 * timer because the lookup opens while the handler is running. Transfers then runs again without a
 * pick to show that the voucher has left the list. Two more tests call ExtraMoveSql and the IPMS
 * util classes directly to check their saves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolvoRio.MSSqlConnect;
using SolvoRio.SyriTia.Operations;
using SolvoRio.SyriTia.Operations.ChangeStatus;
using SolvoRio.SyriTia.Operations.ExtraMovement;
using SolvoRio.SyriTia.Operations.Shifting;
using SolvoRio.SyriTia.Operations.Stuffing;
using SolvoRio.SyriTia.Operations.Unstuffing;
using SolvoRio.SyriTia.Utilities;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Transfer to IPMS from the main window, on the tests' own completed vouchers (refno TR...,
	/// rows as the screens leave them on Complete): their charges land in the IPMS billing tables
	/// at the tariffs' rates (sample Ref_Tariff_Code) and the voucher is marked transferred.
	/// </summary>
	public class TransferTests
	{
		/// <summary>
		/// Runs the statements in order, and the first one that fails stops the test with the
		/// connection's error.
		/// </summary>
		static void Exec(params string[] sql)
		{
			foreach (string s in sql)
				Assert.True(Desk.Sql.ExecuteNonQuery(s), Desk.Sql.GetErrorMsg);
		}

		static string Rows(string sql)
		{
			// Values are trimmed and joined by spaces, and rows are joined by " | ", so padded
			// char columns compare without padding; no rows gives an empty string.
			return string.Join(" | ", Desk.Rows(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v.ToString().Trim()))));
		}

		/// <summary>
		/// Runs the main window's Transfer to IPMS entry, picking refno in its LookUpFrm (cancelled when
		/// not listed); listed gets the vouchers the pick list showed. Returns the message boxes' texts.
		/// </summary>
		static List<string> Transfer(string entry, string refno, List<string> listed = null)
		{
			MainForm main = new MainForm();
			// The timer checks every 50 ms for open LookUpFrm windows and answers each one it
			// finds.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (LookUpFrm f in Application.OpenForms.OfType<LookUpFrm>().ToList())
				{
					DataGridView g = Desk.Field<DataGridView>(f, "dbGrid");
					List<DataGridViewRow> rows = g.Rows.Cast<DataGridViewRow>().ToList();
					if (listed != null)
						listed.AddRange(rows.Select(r => r.Cells[0].Value.ToString()));
					DataGridViewRow row = rows.FirstOrDefault(r => r.Cells[0].Value.ToString() == refno);
					// A null refno matches no row, so the lookup is closed and nothing is picked.
					if (row == null)
						f.Close();
					else
					{
						// Making the row's cell current selects that voucher for btnOK_Click.
						g.CurrentCell = row.Cells[0];
						Desk.Call(f, "btnOK_Click", null, EventArgs.Empty);
					}
				}
			};
			timer.Start();
			// The handler runs between Show and Close inside Closing, which collects the message
			// texts; the timer is disposed even when the run throws.
			try { return Desk.Closing(() => { main.Show(); Desk.Pump(); Desk.Call(main, entry, null, EventArgs.Empty); main.Close(); }); }
			finally { timer.Dispose(); }
		}

		/// <summary>Transfers the voucher and checks what IPMS got, its mark, and that it is no longer listed.</summary>
		static void Transfers(string entry, string table, string refno, string ipmsHdr, string ipmsLines)
		{
			Assert.Equal(new[] { "Voucher " + refno + " transferred to IPMS." }, Transfer(entry, refno));
			DateTime now = DateTime.Now;
			// Company KP and bank CASH are fixed, followed by the expected account holder, voyage
			// (the ship call), vessel, work point and total, the current year and month, and the
			// current Windows user.
			Assert.Equal("KP CASH " + ipmsHdr + " " + now.Year + " " + now.Month + " " + Environment.UserName, Rows("SELECT COMPANY_CODE, BANK_CODE, AH_CODE, VOYAGE_CODE, VESSEL_CODE, WKPT_CODE, TOTAL_AMT, YEAR_NO, PERIOD_NO, ENTRY_ID FROM IPMS.dbo.BL_SHP_MISC_HDR_FILE WHERE DOC_NO = '" + refno + "'"));
			// Detail lines are compared in LINE_NO order.
			Assert.Equal(ipmsLines, Rows("SELECT COMPANY_CODE, AH_CODE, CC_CODE, TRF_CODE, TRF_RATE, AMT FROM IPMS.dbo.BL_SHP_MISC_DTL_FILE WHERE DOC_NO = '" + refno + "' ORDER BY LINE_NO"));
			// Matches only when transferdate is set, so an empty result means the voucher was not
			// marked.
			Assert.Equal("True " + Environment.UserName, Rows("SELECT transfer_ipms, transferby FROM " + table + " WHERE refno = '" + refno + "' AND transferdate IS NOT NULL"));
			List<string> listed = new List<string>();
			// The second run picks nothing, so it must show no message and must not list the
			// voucher.
			Assert.Empty(Transfer(entry, null, listed));
			Assert.DoesNotContain(refno, listed);
		}

		[Fact]
		public void CompletedStuffingVoucherGoesToIpmsAtItsCargoTariffs()
		{
			Exec("INSERT INTO STUFFHDR (refno, vesselID, scn, shipAgent, AcctHolder, stuffon, completedon, stuffed, completed, transfer_ipms) VALUES ('TRS01', 'V0001', 'SCN0001', 'SA001', 'SA001', GETDATE(), GETDATE(), 1, 1, 0)",
				"INSERT INTO STUFFITEM (refno, vesselID, scn, containerno, cycleno, [size], cargotype) VALUES ('TRS01', 'V0001', 'SCN0001', 'TRSU1000011', 'T1', 20, 'GEN')",
				"INSERT INTO STUFFITEM (refno, vesselID, scn, containerno, cycleno, [size], cargotype) VALUES ('TRS01', 'V0001', 'SCN0001', 'TRSU4000012', 'T2', 40, 'DG')");
			// The 20-foot GEN item gives cost centre 201, tariff 5101, 150.00, and the 40-foot DG
			// item gives 401, 5102, 360.00; the header total is their sum, 510.00.
			Transfers("mnuTransferStuff_Click", "STUFFHDR", "TRS01", "AH0001 SCN0001 V0001 W01 510.00", "KP AH0001 201 5101 150.00 150.00 | KP AH0001 401 5102 360.00 360.00");
		}

		[Fact]
		public void CompletedUnstuffingVoucherGoesToIpmsAtItsCargoTariffs()
		{
			Exec("INSERT INTO UNSTUFFHDR (refno, scn, shipAgent, AcctHolder, unstuffon, completedon, unstuffed, completed, transfer_ipms) VALUES ('TRU01', 'SCN0002', 'SA002', 'SA002', GETDATE(), GETDATE(), 1, 1, 0)",
				"INSERT INTO UNSTUFFITEM (refno, scn, cycleno, containerno, [size], cargotype) VALUES ('TRU01', 'SCN0002', 'T3', 'TRSU2000021', 20, 'GEN')",
				"INSERT INTO UNSTUFFITEM (refno, scn, cycleno, containerno, [size], cargotype) VALUES ('TRU01', 'SCN0002', 'T4', 'TRSU2000022', 20, 'GEN')");
			// The two 20-foot GEN items give a single line at rate 150.00 with amount 300.00, rate
			// times two, and the header total matches.
			Transfers("mnuTransferUnstuff_Click", "UNSTUFFHDR", "TRU01", "AH0002 SCN0002 V0002 W02 300.00", "KP AH0002 201 5101 150.00 300.00");
		}

		[Fact]
		public void CompletedChangeStatusVoucherGoesToIpmsAtTheFclTariffs()
		{
			Exec("INSERT INTO CHGSTATUSHDR (refno, scn, shipAgent, AcctHolder, completedon, completed, oldstatus, newstatus, chargeable, transfer_ipms) VALUES ('TRC01', 'SCN0002', 'SA002', 'SA002', GETDATE(), 1, 'FCL', 'LCL', 1, 0)",
				"INSERT INTO CHGSTATUSITEM (refno, scn, cycleno, containerno, contStatus, [size], newcontStatus) VALUES ('TRC01', 'SCN0002', 'T5', 'TRSU2000031', 'FCL', 20, 'LCL')",
				"INSERT INTO CHGSTATUSITEM (refno, scn, cycleno, containerno, contStatus, [size], newcontStatus) VALUES ('TRC01', 'SCN0002', 'T6', 'TRSU4000032', 'FCL', 40, 'LCL')");
			// Both sizes use tariff 5103, at 60.00 for 20 foot and 90.00 for 40 foot, for a total
			// of 150.00.
			Transfers("mnuTransferChgStatus_Click", "CHGSTATUSHDR", "TRC01", "AH0002 SCN0002 V0002 W02 150.00", "KP AH0002 201 5103 60.00 60.00 | KP AH0002 401 5103 90.00 90.00");
		}

		[Fact]
		public void CompletedExtraMovementVoucherGoesToIpmsAtTheExtraMovementTariffs()
		{
			Exec("INSERT INTO EXTRAHDR (refno, scn, vesselID, type, stuffRefNo, shipAgent, AcctHolder, processon, completedon, processed, completed, transfer_ipms) VALUES ('TRX01', 'SCN0001', 'V0001', 'SU', 'TRS00', 'SA001', 'TR001', GETDATE(), GETDATE(), 1, 1, 0)",
				"INSERT INTO EXTRAITEM (refno, scn, type, containerno, [size]) VALUES ('TRX01', 'SCN0001', 'SU', 'TRSU4000041', 40)");
			// One 40-foot item at tariff 5104, 65.00; the header total equals it.
			Transfers("mnuTransferExtra_Click", "EXTRAHDR", "TRX01", "AH0003 SCN0001 V0001 W01 65.00", "KP AH0003 401 5104 65.00 65.00");
		}

		/// <summary>
		/// ExtraMoveSql set up as the stuffing and unstuffing screens set it up (header, then item
		/// commands): a header saved through UpdateDB leaves the item adapter saving items.
		/// </summary>
		[Fact]
		public void ExtraMovementItemIsSavedAfterItsHeaderWentThroughUpdateDB()
		{
			ExtraMoveSql ex = new ExtraMoveSql();
			ex.SetConnection = Desk.Sql.GetConnection;
			ex.SetExtraHdrSqlCommand();
			ex.SetExtraItemSqlCommand();
			// No header has refno '##', so the header table opens empty but ready for a new row,
			// and the item table opens for TRX02.
			Assert.True(ex.OpenExtraHdr(" where ext.refno = '##'") && ex.OpenExtraItem("TRX02", "SCN0001", "SU"), ex.GetErrorMsg);
			DataRow dr = ex.dsUser.Tables["EXTRAHDR"].Rows.Add();
			dr["refno"] = "TRX02"; dr["scn"] = "SCN0001"; dr["type"] = "SU";
			// The header is saved through UpdateDB first; the item added afterwards must still
			// reach EXTRAITEM through UpdateTable.
			Assert.True(ex.UpdateDB("EXTRAHDR"), ex.GetErrorMsg);
			dr = ex.dsUser.Tables["EXTRAITEM"].Rows.Add();
			dr["refno"] = "TRX02"; dr["scn"] = "SCN0001"; dr["type"] = "SU"; dr["containerno"] = "TRSU1000061"; dr["size"] = 20;
			Assert.True(ex.UpdateTable("EXTRAITEM", "item"), ex.GetErrorMsg);
			Assert.Equal("TRX02 SU", Rows("SELECT refno, type FROM EXTRAHDR WHERE refno = 'TRX02'"));
			Assert.Equal("TRX02 SU TRSU1000061 20", Rows("SELECT refno, type, containerno, [size] FROM EXTRAITEM WHERE refno = 'TRX02'"));
		}

		/// <summary>
		/// Each module's IPMS util saves an edited BL_SHP_MISC header or detail row over that row
		/// alone (its company, document and line).
		/// </summary>
		[Fact]
		public void IpmsUtilsSaveAnEditedRowOverThatRowAlone()
		{
			Exec("INSERT INTO IPMS.dbo.BL_SHP_MISC_HDR_FILE (COMPANY_CODE, DOC_NO, AH_CODE) VALUES ('KP', 'UPD01', 'A')",
				"INSERT INTO IPMS.dbo.BL_SHP_MISC_HDR_FILE (COMPANY_CODE, DOC_NO, AH_CODE) VALUES ('KP', 'UPD02', 'A')",
				"INSERT INTO IPMS.dbo.BL_SHP_MISC_DTL_FILE (COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO) VALUES ('KP', 'UPD01', 'A', 1)",
				"INSERT INTO IPMS.dbo.BL_SHP_MISC_DTL_FILE (COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO) VALUES ('KP', 'UPD01', 'A', 2)",
				"INSERT INTO IPMS.dbo.BL_SHP_MISC_DTL_FILE (COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO) VALUES ('KP', 'UPD02', 'A', 1)");
			// Each entry names the util, its open-connection method, then for the header and the
			// detail the method called after the edit and the method that saves with the table
			// name.
			object[][] utils = {
				new object[] { new UtilIPMS(), "OpenConnectionIPMS", "UpdateIPMS_BL_SHP_MISC_HDR_FILE", "UpdateTB", "UpdateIPMS_BL_SHP_MISC_DTL_FILE", "UpdateTB" },
				new object[] { new reportUtilIPMS(), "OpenConnectionIPMS", "UpdateIPMS_BL_SHP_MISC_HDR_FILE", "UpdateTB", "UpdateIPMS_BL_SHP_MISC_DTL_FILE", "UpdateTB" },
				new object[] { new ChgUtilIPMS(), "OpenConnectionIPMSforCHG", "UpdateCHG_IPMS_BL_SHP_MISC_HDR_FILE", "UpdateTBC", "UpdateCHG_IPMS_BL_SHP_MISC_DTL_FILE", "UpdateTBC" },
				new object[] { new ExtraUtilIPMS(), "OpenConnectionIPMSforExtra", "UpdatetoIPMS_BL_SHP_MISC_HDR_FILE", "UpdateTBX", "UpdateEXTRA_IPMS_BL_SHP_MISC_DTL_FILE", "UpdateTBS" },
				new object[] { new ShiftUtilIPMS(), "OpenConnectionIPMSforShift", "UpdateIPMS_BL_SHP_MISC_HDR_FILE", "UpdateTB", "Update_IPMS_BL_SHP_MISC_DTL_FILE", "UpdateTB" } };
			foreach (object[] u in utils)
			{
				SqlBaseLib util = (SqlBaseLib)u[0];
				// The first four letters of the class name mark its edit, e.g. "Util" or "Shif",
				// so each pass overwrites the previous mark and only the current one is expected.
				string mark = util.GetType().Name.Substring(0, 4);
				// OpenTable fills the util's own dsSet, and the row is edited there in place.
				DataSet ds = Desk.Field<DataSet>(util, "dsSet");
				Assert.True((bool)Desk.Call(util, (string)u[1]), util.GetErrorMsg);
				for (int i = 0; i < 2; i++)
				{
					string table = i == 0 ? "BL_SHP_MISC_HDR_FILE" : "BL_SHP_MISC_DTL_FILE";
					Assert.True(util.OpenTable(table, "SELECT * FROM " + table + " WHERE DOC_NO = 'UPD01'" + (i == 0 ? "" : " AND LINE_NO = 1"), ref ds), util.GetErrorMsg);
					ds.Tables[table].Rows[0]["AH_CODE"] = mark;
					// Only the save method's return value is checked, not this one's.
					Desk.Call(util, (string)u[2 + 2 * i]);
					Assert.True((bool)Desk.Call(util, (string)u[3 + 2 * i], table), util.GetErrorMsg);
				}
				util.Dispose();
				Assert.Equal("UPD01 " + mark + " | UPD02 A", Rows("SELECT DOC_NO, AH_CODE FROM IPMS.dbo.BL_SHP_MISC_HDR_FILE WHERE DOC_NO LIKE 'UPD%' ORDER BY DOC_NO"));
				Assert.Equal("UPD01 1 " + mark + " | UPD01 2 A | UPD02 1 A", Rows("SELECT DOC_NO, LINE_NO, AH_CODE FROM IPMS.dbo.BL_SHP_MISC_DTL_FILE WHERE DOC_NO LIKE 'UPD%' ORDER BY DOC_NO, LINE_NO"));
			}
		}

		[Fact]
		public void VoucherOutsideEveryGlPeriodStaysUntransferredAndNotCompletedOnesAreNotListed()
		{
			// TRS02 was completed 400 days ago, a date the test expects no GL period to cover;
			// TRS03 is stuffed but not completed.
			Exec("INSERT INTO STUFFHDR (refno, vesselID, scn, shipAgent, AcctHolder, stuffon, completedon, stuffed, completed, transfer_ipms) VALUES ('TRS02', 'V0001', 'SCN0001', 'SA001', 'SA001', GETDATE(), DATEADD(day, -400, GETDATE()), 1, 1, 0)",
				"INSERT INTO STUFFITEM (refno, vesselID, scn, containerno, cycleno, [size], cargotype) VALUES ('TRS02', 'V0001', 'SCN0001', 'TRSU1000051', 'T7', 20, 'GEN')",
				"INSERT INTO STUFFHDR (refno, vesselID, scn, shipAgent, AcctHolder, stuffon, stuffed, completed, transfer_ipms) VALUES ('TRS03', 'V0001', 'SCN0001', 'SA001', 'SA001', GETDATE(), 1, 0, 0)");
			Assert.Equal(new[] { "No GL period covers the document date." }, Transfer("mnuTransferStuff_Click", "TRS02"));
			// The refused transfer wrote no IPMS detail lines.
			Assert.Equal("0", Desk.Scalar("SELECT COUNT(*) FROM IPMS.dbo.BL_SHP_MISC_DTL_FILE WHERE DOC_NO = 'TRS02'").ToString());
			List<string> listed = new List<string>();
			Transfer("mnuTransferStuff_Click", null, listed);
			// The refused voucher stays on the list, while the uncompleted one never appears.
			Assert.Contains("TRS02", listed);
			Assert.DoesNotContain("TRS03", listed);
		}
	}
}
