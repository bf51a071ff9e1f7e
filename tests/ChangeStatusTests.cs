/*
 * Drives the change-container-status screen through its private handlers, as a user at the main
 * window would, and checks the rows it writes to CHGSTATUSHDR, CHGSTATUSITEM and contCurrentCY.
 * Each test plants its own yard containers with Container, opens a fresh MainForm, then reaches a
 * voucher through Open and either NewVoucher or a refno lookup. Click, Enter and Picking wrap each
 * handler call in timers that answer message boxes and lookup forms, so the lists they return are
 * the texts the screen showed. All tests share the one connection in Desk and run one at a time,
 * and each resets its containers before use rather than cleaning up afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia.Operations;
using SolvoRio.SyriTia.Operations.ChangeStatus;
using SolvoRio.SyriTia.Utilities;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Change container status, opened from the main window, on the tests' own containers
	/// (block H, which no yard block lists).
	/// </summary>
	public class ChangeStatusTests
	{
		/// <summary>
		/// Replaces any yard row for cont with a fresh import row on ship call SCN0002 under agent
		/// SA002. The cycle number is C plus the text after the fourth character, so HCSU2000011
		/// gets C2000011. Deleting first lets a rerun start from one clean row for the container.
		/// </summary>
		static void Container(string cont, int size, string status, string loc)
		{
			Assert.True(Desk.Sql.ExecuteNonQuery("DELETE FROM contCurrentCY WHERE containerno = '" + cont + "'; INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, shipAgent, mode) VALUES ('"
				+ cont + "', 'C" + cont.Substring(4) + "', 'SCN0002', " + size + ", 'GP', '" + status + "', '" + loc + "', '', '', 'BOX2', 'SA002', 'IMP')"), Desk.Sql.GetErrorMsg);
		}

		/// <summary>
		/// Returns null when no yard row holds the container, because Desk.Scalar returns null on
		/// an empty result.
		/// </summary>
		static string Status(string cont)
		{
			return (string)Desk.Scalar("SELECT status FROM contCurrentCY WHERE containerno = '" + cont + "'");
		}

		/// <summary>
		/// Throws when no header exists for refno. The column order matters: tests read docRefNo,
		/// scn and AcctHolder with Take(3), and oldstatus, newstatus and completed with
		/// Skip(3).Take(3).
		/// </summary>
		static DataRow Hdr(string refno)
		{
			return Desk.Rows("SELECT docRefNo, scn, AcctHolder, oldstatus, newstatus, completed, completedon FROM CHGSTATUSHDR WHERE refno = '" + refno + "'").Rows[0];
		}

		static string Items(string refno)
		{
			// Each item becomes "container/status/size/newstatus" in container order. A null new
			// status joins as an empty string, so an unconfirmed item reads "HCSU4000022/FCL/40/",
			// and a voucher without items gives "".
			return string.Join(" ", Desk.Rows("SELECT containerno, contStatus, [size], newcontStatus FROM CHGSTATUSITEM WHERE refno = '" + refno + "' ORDER BY containerno")
				.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray)));
		}

		static T Ctl<T>(object frm, string name) { return Desk.Field<T>(frm, name); }

		static List<string> Click(object frm, string handler)
		{
			// Message boxes are answered Yes so that delete and process confirmations go through;
			// the list holds their texts in the order they appeared.
			return Desk.Answering(DialogResult.Yes, () => Desk.Call(frm, handler, null, EventArgs.Empty));
		}

		/// <summary>Runs the action while the LookUpFrm it opens is answered with the row holding value.</summary>
		static List<string> Picking(string value, Action action)
		{
			// The timer only fires while the action pumps messages, as a modal lookup does. Each
			// tick answers every open LookUpFrm by making current the first row with any trimmed
			// cell equal to value and pressing OK. If no row matches, First throws inside the
			// tick.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (LookUpFrm f in Application.OpenForms.OfType<LookUpFrm>().ToList())
				{
					DataGridView g = Ctl<DataGridView>(f, "dbGrid");
					g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value.ToString().Trim() == value)).Cells[0];
					Desk.Call(f, "btnOK_Click", null, EventArgs.Empty);
				}
			};
			timer.Start();
			// Desk.Closing answers any other message box with OK and returns its text; the finally
			// disposes the lookup timer even when the action throws.
			try { return Desk.Closing(action); }
			finally { timer.Dispose(); }
		}

		/// <summary>The main window's Change container status entry: New, or Open picking refno.</summary>
		static ChangeStatusEntry Open(MainForm main, string refno)
		{
			// A null refno chooses New, and any other value chooses Open with the lookup answered
			// by refno. Pump lets the child form load before ActiveMdiChild is read, and
			// Assert.Empty requires that no message box appeared.
			Assert.Empty(Picking(refno, () => { Desk.Call(main, refno == null ? "mnuChgStatusNew_Click" : "mnuChgStatusOpen_Click", null, EventArgs.Empty); Desk.Pump(); }));
			return (ChangeStatusEntry)main.ActiveMdiChild;
		}

		static MainForm Main()
		{
			MainForm main = new MainForm();
			// Show plus Pump runs the main window's startup; any box it shows fails the test.
			Assert.Empty(Desk.Closing(() => { main.Show(); Desk.Pump(); }));
			return main;
		}

		static string NewVoucher(ChangeStatusEntry frm, string doc)
		{
			// Clears the screen for a new header, then fills the reference, ship call and account
			// holder that the first test shows are each needed before the save succeeds. The
			// voucher number the screen generated is returned.
			Assert.Empty(Click(frm, "btnNewHdr_Click"));
			Ctl<TextBox>(frm, "txtRefNo").Text = doc;
			Assert.Empty(Picking("SCN0002", () => Desk.Call(frm, "btnSCN_Click", null, EventArgs.Empty)));
			Ctl<UltraCombo>(frm, "uCmbAcct").Value = "SA002";
			Assert.Equal(new[] { "Save Successful" }, Click(frm, "btnSaveHdr_Click"));
			return Ctl<TextBox>(frm, "txtVoucherno").Text;
		}

		static List<string> Enter(ChangeStatusEntry frm, string cont)
		{
			TextBox txt = Ctl<TextBox>(frm, "txtContainerNo");
			txt.Text = cont;
			// Sends Return to the container box's key handler, the route by which the screen
			// validates and saves a typed container.
			return Desk.Closing(() => Desk.Call(frm, "SaveContainerEnterKeyDown", txt, new KeyEventArgs(Keys.Return)));
		}

		static void SelectRow(ChangeStatusEntry frm, int i)
		{
			// The selection handler is called directly after ActiveRow is set, so the screen acts
			// on row i as if the user had selected it; its event args are null.
			UltraGrid g = Ctl<UltraGrid>(frm, "dbGrid");
			g.ActiveRow = g.Rows[i];
			Desk.Call(frm, "dbGrid_AfterSelectChange", g, null);
		}

		[Fact]
		public void NewVoucherNeedsReferenceAndAccountHolderAndTakesTheShipCallFromItsLookup()
		{
			MainForm main = Main();
			ChangeStatusEntry frm = Open(main, null);
			Assert.Empty(Click(frm, "btnNewHdr_Click"));
			string refno = Ctl<TextBox>(frm, "txtVoucherno").Text;
			// The voucher number is SV plus the SERV running number padded to six digits, so a
			// LastNo of 42 gives SV000042.
			Assert.Equal("SV" + Convert.ToInt32(Desk.Scalar("SELECT LastNo FROM RunningNo WHERE Code = 'SERV'")).ToString("000000"), refno);
			Assert.Equal(new[] { "Reference number is mandatory." }, Click(frm, "btnSaveHdr_Click"));
			Ctl<TextBox>(frm, "txtRefNo").Text = "CHG-HDR-" + refno;
			Assert.Equal(new[] { "Account Holder is Mandatory!!" }, Click(frm, "btnSaveHdr_Click"));
			Assert.Empty(Picking("SCN0002", () => Desk.Call(frm, "btnSCN_Click", null, EventArgs.Empty)));
			Assert.Equal("SCN0002", Ctl<TextBox>(frm, "txtSCN").Text);
			// Picking the ship call also fills the shipping agent combo from that call.
			Assert.Equal("SA002", Ctl<UltraCombo>(frm, "uCmbSA").Value);
			Ctl<UltraCombo>(frm, "uCmbAcct").Value = "SA002";
			Assert.Equal(new[] { "Save Successful" }, Click(frm, "btnSaveHdr_Click"));
			Assert.Equal("CHG-HDR-" + refno + " SCN0002 SA002", string.Join(" ", Hdr(refno).ItemArray.Take(3)));
			// a doc no that matched and then stops matching leaves EDIT mode; the next header is still saved
			Ctl<TextBox>(frm, "txtDocNo").Text = "CHG-HDR-" + refno;
			Ctl<TextBox>(frm, "txtDocNo").Text = "CHG-NONE";
			Ctl<TextBox>(frm, "txtRefNo").Text = "CHG-LOST";
			Ctl<UltraCombo>(frm, "uCmbAcct").Value = "SA002";
			Assert.Equal(new[] { "Save Successful" }, Click(frm, "btnSaveHdr_Click"));
			// Exactly one header under CHG-LOST shows the save inserted a new voucher instead of
			// rewriting the earlier one.
			Assert.Equal(1, Convert.ToInt32(Desk.Scalar("SELECT COUNT(*) FROM CHGSTATUSHDR WHERE docRefNo = 'CHG-LOST'")));
			main.Close();
		}

		[Fact]
		public void ItemsAreOfOneOldStatusAndDeleteStopsAtConfirmation()
		{
			// Two FCL containers of different sizes and one MT container: items on a voucher must
			// share one old status, so the MT one is refused later.
			Container("HCSU2000011", 20, "FCL", "H01011");
			Container("HCSU4000022", 40, "FCL", "H02021");
			Container("HCSU2000033", 20, "MT", "H01031");
			MainForm main = Main();
			ChangeStatusEntry frm = Open(main, null);
			string refno = NewVoucher(frm, "CHG-ITM");
			// The container lookup and the item save run inside one Picking, so the lookup is
			// answered before the save button is pressed.
			Assert.Equal(new[] { "Record saved..." }, Picking("HCSU2000011", () => { Desk.Call(frm, "btnCont_Click", null, EventArgs.Empty); Desk.Call(frm, "btnSaveItem_Click", null, EventArgs.Empty); }));
			// an item whose save fails is not reported saved and can be saved again
			System.Data.SqlClient.SqlConnection conn = frm.sql.GetConnection;
			frm.sql.SetConnection = null;
			Assert.DoesNotContain("Record saved...", Enter(frm, "HCSU4000022"));
			frm.sql.SetConnection = conn;
			Assert.Equal(new[] { "Record saved..." }, Enter(frm, "HCSU4000022"));
			// typed and saved with the button, without Enter: still checked against the yard
			Ctl<TextBox>(frm, "txtContainerNo").Text = "HCSU2000033";
			// The MT container is refused because the voucher already holds FCL items.
			Assert.Equal(new[] { "Invalid Container Status..." }, Click(frm, "btnSaveItem_Click"));
			Assert.Equal("HCSU2000011/FCL/20/ HCSU4000022/FCL/40/", Items(refno));
			// A 40-foot container stores the slots beside its bay: location H02021 gives H01021
			// and H03021.
			Assert.Equal("H01021 H03021", string.Join(" ", Desk.Rows("SELECT phyLocationRight, phyLocationLeft FROM CHGSTATUSITEM WHERE containerno = 'HCSU4000022'").Rows[0].ItemArray));
			SelectRow(frm, 0);
			// The Yes answer lets the delete go through, so the first item, HCSU2000011, is gone
			// afterwards.
			Assert.Equal(new[] { "Are you sure you want to delete?" }, Click(frm, "btnDelItem_Click"));
			Assert.Equal("HCSU4000022/FCL/40/", Items(refno));
			// Processing confirms the remaining item with new status LCL, after which its deletion
			// is refused.
			Assert.Contains("Process update on", Click(frm, "btnProcess_Click").Last());
			SelectRow(frm, 0);
			Assert.Equal(new[] { "Not allow to delete beacause this record is already confirmed." }, Click(frm, "btnDelItem_Click"));
			Assert.Equal("HCSU4000022/FCL/40/LCL", Items(refno));
			// the item table's own update and delete
			DataRow item = frm.sql.dsUser.Tables["CHGSTATUSITEM"].Rows[0];
			item["location"] = "H09021";
			Assert.True(frm.sql.UpdateDB("CHGSTATUSITEM"), frm.sql.GetErrorMsg);
			Assert.Equal("H09021", Desk.Scalar("SELECT location FROM CHGSTATUSITEM WHERE refno = '" + refno + "'"));
			item.Delete();
			Assert.True(frm.sql.UpdateDB("CHGSTATUSITEM"), frm.sql.GetErrorMsg);
			Assert.Equal("", Items(refno));
			main.Close();
		}

		[Fact]
		public void ConfirmTurnsTheVouchersFclContainersIntoLclOnceAndExitTellsTheListing()
		{
			// Two FCL containers to convert, one MT container that entry refuses, and one LCL
			// container used later for a second voucher.
			Container("HCSU2000044", 20, "FCL", "H03011");
			Container("HCSU4000055", 40, "FCL", "H06011");
			Container("HCSU2000066", 20, "MT", "H03021");
			Container("HCSU2000088", 20, "LCL", "H03031");
			MainForm main = Main();
			ChangeStatusEntry frm = Open(main, null);
			string refno = NewVoucher(frm, "CHG-FCL");
			Enter(frm, "HCSU2000044");
			Enter(frm, "HCSU4000055");
			Assert.Equal(new[] { "Invalid Container Status..." }, Enter(frm, "HCSU2000066"));
			// a failed status change marks nothing, and the voucher can be confirmed again
			frm.sql.GetConnection.Close();
			Assert.StartsWith("Error", Click(frm, "btnProcess_Click").Last());
			frm.sql.GetConnection.Open();
			Assert.Equal("False", Hdr(refno)["completed"].ToString());
			Assert.Contains("Process update on", Click(frm, "btnProcess_Click").Last());
			// Only the FCL items became LCL; the MT container was never added, so it keeps its
			// status.
			Assert.Equal("LCL LCL MT", Status("HCSU2000044") + " " + Status("HCSU4000055") + " " + Status("HCSU2000066"));
			DataRow hdr = Hdr(refno);
			Assert.Equal("FCL LCL True", hdr["oldstatus"] + " " + hdr["newstatus"] + " " + hdr["completed"]);
			Assert.NotEqual(DBNull.Value, hdr["completedon"]);
			Assert.Equal("LCL", Ctl<Label>(frm, "cmbStatusNew").Text);
			Assert.NotEqual("", Ctl<Label>(frm, "lblProcessOn").Text);
			// looking at an item and leaving the remarks keeps the voucher confirmed
			SelectRow(frm, 0);
			// Leaving the remarks box may save the header, which is why the whole header row is
			// compared afterwards.
			Desk.Closing(() => Desk.Call(frm, "txtRemark_Leave", null, EventArgs.Empty));
			Assert.Equal(new[] { "Task is confirmed. Access Denied." }, Click(frm, "btnProcess_Click"));
			Assert.Equal(hdr.ItemArray, Hdr(refno).ItemArray);
			// the next voucher on the same screen is not confirmed by its header save
			string next = NewVoucher(frm, "CHG-NEXT");
			Assert.Equal("False", Hdr(next)["completed"].ToString());
			// nor is one of LCL containers, which no status change takes
			Enter(frm, "HCSU2000088");
			Click(frm, "btnProcess_Click");
			Assert.Equal("False " + DBNull.Value, Hdr(next)["completed"] + " " + Hdr(next)["completedon"]);
			bool told = false;
			// Exit must raise the screen's onContListChange event, which the handler records.
			frm.onContListChange += () => told = true;
			Click(frm, "btnExit_Click");
			Assert.True(told);
			main.Close();
		}

		[Fact]
		public void OpenedVoucherConfirmsItsMtContainerIntoFclAndLookupAndSearchLoadIt()
		{
			Container("HCSU2000077", 20, "MT", "H05011");
			MainForm main = Main();
			ChangeStatusEntry frm = Open(main, null);
			string refno = NewVoucher(frm, "CHG-MT-A");
			Enter(frm, "HCSU2000077");
			Click(frm, "btnExit_Click");
			// the header was saved before its item, so its old status is blank
			frm = Open(main, refno);
			Assert.Equal("", Ctl<Label>(frm, "cmbStatusOld").Text);
			// Processing an MT voucher turns the container into FCL and fills the header's old
			// status only now.
			Assert.Contains("Process update on", Click(frm, "btnProcess_Click").Last());
			Assert.Equal("FCL", Status("HCSU2000077"));
			Assert.Equal("MT FCL True", string.Join(" ", Hdr(refno).ItemArray.Skip(3).Take(3)));
			Click(frm, "btnExit_Click");
			frm = Open(main, null);
			Click(frm, "btnNewHdr_Click");
			// A lookup by document reference followed by Search reloads the voucher's number,
			// statuses, item grid and process time.
			Assert.Empty(Picking("CHG-MT-A", () => Desk.Call(frm, "btnRefNo_Click", null, EventArgs.Empty)));
			Assert.Empty(Click(frm, "btnSearch_Click"));
			Assert.Equal(refno + " CHG-MT-A MT FCL", Ctl<TextBox>(frm, "txtVoucherno").Text + " " + Ctl<TextBox>(frm, "txtRefNo").Text + " "
				+ Ctl<Label>(frm, "cmbStatusOld").Text + " " + Ctl<Label>(frm, "cmbStatusNew").Text);
			Assert.Equal("HCSU2000077", Ctl<UltraGrid>(frm, "dbGrid").Rows[0].Cells["containerno"].Value);
			Assert.NotEqual("", Ctl<Label>(frm, "lblProcessOn").Text);
			main.Close();
		}
	}
}
