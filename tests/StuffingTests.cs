/*
 * Drives the stuffing entry and cancel stuffing screens through their private handlers by name,
 * seeds rows with direct SQL and reads the database back after each step. Container adds the test
 * block S once plus a container row, and Header, AddItem and Click enter data as a user would.
 * Click answers every message box Yes and compares the texts shown. The cancel tests locate grid
 * rows by screen coordinates (At), so mouse and drag events reach the intended row. Every test
 * uses its own container numbers on the shared Desk.Sql connection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia.Operations;
using SolvoRio.SyriTia.Operations.Stuffing;
using SolvoRio.SyriTia.Yard;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Stuffing and cancel stuffing, on the tests' own yard block S (bays 01-09, rows 01-02,
	/// tiers 1-2) and containers.
	/// </summary>
	public class StuffingTests
	{
		/// <summary>
		/// Fails the test with the connection's error message when the statement does not succeed.
		/// </summary>
		static void Exec(string sql)
		{
			Assert.True(Desk.Sql.ExecuteNonQuery(sql), Desk.Sql.GetErrorMsg);
		}

		static void Container(string cont, int size, string status, string loc, string right, string left)
		{
			// Block S is inserted only while no row for it exists, so every call after the first
			// leaves it alone.
			Exec("INSERT INTO LocationBlock ([block], bay, [row], tier, maxslots) SELECT 'S', 9, 2, 2, 20 WHERE NOT EXISTS (SELECT 1 FROM LocationBlock WHERE [block] = 'S')");
			// The cycle number is 'C' plus the container number from its fifth character, so
			// SSTU2000010 gives C2000010, which the item and activity checks later expect.
			Exec("INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, shipAgent, mode) VALUES ('"
				+ cont + "', 'C" + cont.Substring(4) + "', 'SCN0001', " + size + ", 'GP', '" + status + "', '" + loc + "', '" + right + "', '" + left + "', 'BOX1', 'SA001', 'EXP')");
		}

		static string Cont(string cont)
		{
			// Values are joined by single spaces, so empty physical slots leave trailing spaces: a
			// container at CFS with no slots reads "MT CFS  ".
			DataRow r = Desk.Rows("SELECT status, location, phyLocationRight, phyLocationLeft FROM contCurrentCY WHERE containerno = '" + cont + "'").Rows[0];
			return r[0] + " " + r[1] + " " + r[2] + " " + r[3];
		}

		/// <summary>
		/// Reads a private control of the form by its field name.
		/// </summary>
		static T Ctl<T>(object frm, string name) { return Desk.Field<T>(frm, name); }

		static void Click(object frm, string handler, params string[] shown)
		{
			// Runs the handler with a null sender, answers every box Yes and requires exactly the
			// given texts in order; with none given, no box may appear.
			Assert.Equal(shown, Desk.Answering(DialogResult.Yes, () => Desk.Call(frm, handler, null, EventArgs.Empty)).ToArray());
		}

		static StuffingEntriesForm OpenStuffing()
		{
			StuffingEntriesForm frm = new StuffingEntriesForm();
			// The form's own sql object is pointed at the test connection before Show, so the
			// queries that run on load use the test database.
			frm.sql.SetConnection = Desk.Sql.GetConnection;
			frm.EditMode = "NEW";
			// Showing the empty form must raise no message box.
			Assert.Empty(Desk.Closing(() => { frm.Show(); Desk.Pump(); }));
			return frm;
		}

		static void Header(StuffingEntriesForm frm, string doc, string scn, string remark)
		{
			// Agent, contractor and exporter codes are fixed, and only document, ship call and
			// remark vary; each save must report "Record is save now.".
			Ctl<TextBox>(frm, "txtRefNo").Text = doc;
			Ctl<TextBox>(frm, "txtSCN").Text = scn;
			Ctl<UltraCombo>(frm, "uCmbAcct").Value = "SA001";
			Ctl<UltraCombo>(frm, "uCmbContrator").Value = "CT001";
			Ctl<UltraCombo>(frm, "uCmbExporter").Value = "TR001";
			Ctl<TextBox>(frm, "txtRemark").Text = remark;
			Click(frm, "btnSaveHdr_Click", "Record is save now.");
		}

		// Types the container and leaves the box with Enter or Tab, or picks it from the lookup.
		static void AddItem(StuffingEntriesForm frm, string cont, string how)
		{
			TextBox txt = Ctl<TextBox>(frm, "txtContainerNo1");
			// "lookup" goes through the container lookup button with Desk.Pick. The other ways
			// type the number, and "Enter" also sends KeyDown a Return before Validated, while
			// "Tab" runs Validated alone.
			if (how == "lookup")
				Desk.Pick(cont, () => Desk.Call(frm, "btnCont_Click", null, EventArgs.Empty));
			else
			{
				txt.Text = cont;
				if (how == "Enter")
					Desk.Call(frm, "txtContainerNo1_KeyDown", txt, new KeyEventArgs(Keys.Return));
				Desk.Call(frm, "txtContainerNo1_Validated", txt, EventArgs.Empty);
			}
			// Cargo type is set after the container is chosen, and the item save must then report
			// "Record saved...".
			Ctl<TextBox>(frm, "txtCargoType").Text = "GEN";
			Click(frm, "btnSaveItem2_Click", "Record saved...");
		}

		[Fact]
		public void VoucherGoesNewHeaderItemsProcessCompleteCloseAndSearchReopensIt()
		{
			Container("SSTU2000010", 20, "MT", "S01011", "", "");
			Container("SSTU4000020", 40, "MT", "S04011", "S03011", "S05011");
			StuffingEntriesForm frm = OpenStuffing();
			Click(frm, "btnNewHdr_Click");
			// The document number is derived from the voucher number, so Search later finds this
			// voucher by document alone.
			string refno = Ctl<TextBox>(frm, "txtVoucherno").Text, doc = "DOC-" + refno;
			Assert.StartsWith("SV", refno);

			// A saved header moved to another ship call (so another vessel) saves whole.
			Header(frm, doc, "SCN0002", "first");
			Header(frm, doc, "SCN0001", "second");
			// The stored row carries vessel V0001 and remark "second", so the second save's ship
			// call and remark are the ones kept.
			Assert.Equal("V0001 SA001 SA001 second", string.Join(" ", Desk.Rows("SELECT vesselID, shipAgent, AcctHolder, remark FROM STUFFHDR WHERE refno = '" + refno + "'").Rows[0].ItemArray));

			AddItem(frm, "SSTU2000010", "Enter");
			AddItem(frm, "SSTU4000020", "Tab");
			// The 20-foot, 40-foot and 45-foot counter labels read 1, 1 and 0.
			Assert.Equal("1 1 0", Ctl<Label>(frm, "hdr20").Text + " " + Ctl<Label>(frm, "hdr40").Text + " " + Ctl<Label>(frm, "hdr45").Text);
			// Ordered by size so the 20-foot row comes first; its right slot is empty, while the
			// 40-foot row copies S03011 from contCurrentCY.
			DataTable items = Desk.Rows("SELECT containerno, cycleno, [size], location, contStatus, phyLocationRight FROM STUFFITEM WHERE refno = '" + refno + "' ORDER BY [size]");
			Assert.Equal("SSTU2000010 C2000010 20 S01011 MT ", string.Join(" ", items.Rows[0].ItemArray));
			Assert.Equal("SSTU4000020 C4000020 40 S04011 MT S03011", string.Join(" ", items.Rows[1].ItemArray));

			// Process: the extra movement SU takes both containers from their slots to the CFS.
			Assert.StartsWith("Process update on ", Desk.Closing(() => Desk.Call(frm, "btnProcess_Click", null, EventArgs.Empty)).Single());
			DataRow hdr = Desk.Rows("SELECT stuffed, stuffon FROM STUFFHDR WHERE refno = '" + refno + "'").Rows[0];
			DataRow xh = Desk.Rows("SELECT refno, processed, processon, submiton FROM EXTRAHDR WHERE type = 'SU' AND stuffRefNo = '" + refno + "'").Rows[0];
			Assert.True((bool)hdr["stuffed"] && (bool)xh["processed"]);
			Assert.Equal(hdr["stuffon"], xh["processon"]);
			Assert.NotEqual(DBNull.Value, xh["submiton"]);
			// Lines are joined with '|' and a final '|' is appended, so the two movement lines
			// read "S01011 CFS|S04011 CFS|".
			Assert.Equal("S01011 CFS|S04011 CFS|", string.Join("|", Array.ConvertAll(Desk.Rows("SELECT location, newlocation FROM EXTRAITEM WHERE refno = '" + xh["refno"] + "' ORDER BY [size]").Select(), r => r[0] + " " + r[1])) + "|");
			// After processing, the status is still MT but the container sits at CFS with both
			// physical slots cleared.
			Assert.Equal("MT CFS  ", Cont("SSTU2000010"));
			Assert.Equal("MT CFS  ", Cont("SSTU4000020"));
			// Deleting an item once the voucher is processed is refused with this message.
			Click(frm, "btnDelItem3_Click", "This container already complete.Access Denied...");

			// Complete: the containers are stuffed (FCL), activity 06.
			Assert.StartsWith("Task is Completed on ", Desk.Closing(() => Desk.Call(frm, "btnComplete_Click", null, EventArgs.Empty))[0]);
			Assert.Equal("FCL CFS  ", Cont("SSTU2000010"));
			Assert.Equal("FCL CFS  ", Cont("SSTU4000020"));
			// Joins the header with its SU movement to show that both got the same completion
			// time.
			DataRow done = Desk.Rows("SELECT h.completedon, x.completedon FROM STUFFHDR h INNER JOIN EXTRAHDR x ON x.stuffRefNo = h.refno AND x.type = 'SU' WHERE h.refno = '" + refno + "'").Rows[0];
			Assert.NotEqual(DBNull.Value, done[1]);
			Assert.Equal(done[0], done[1]);
			// One activity 06 row per container, identified by its cycle number.
			Assert.Equal("C2000010|C4000020", string.Join("|", Desk.Rows("SELECT cycleno FROM contActivities WHERE activity = '06' AND refno = '" + refno + "' ORDER BY cycleno").Select().Select(r => r[0])));
			// Only the success of LoadUrgentCharge on the completed voucher is checked.
			Assert.True(frm.sql.LoadUrgentCharge(" where s.refno = '" + refno + "'"), frm.sql.GetErrorMsg);

			// Close writes the counts of the voucher on screen and tells the listing.
			string closed = "";
			// The counts are concatenated without spaces, so one 20-foot, one 40-foot and no
			// 45-foot item read "110".
			frm.OnStuffItmClosed += (scn, r, n20, n40, n45) => closed = scn + " " + r + " " + n20 + n40 + n45;
			// Answering No to the save prompt still writes no20 and no40, as the next query shows.
			Assert.Equal(new[] { "Save before Exit?" }, Desk.Answering(DialogResult.No, frm.Close).ToArray());
			Assert.Equal("SCN0001 " + refno + " 110", closed);
			Assert.Equal("1 1", string.Join(" ", Desk.Rows("SELECT no20, no40 FROM STUFFHDR WHERE refno = '" + refno + "'").Rows[0].ItemArray));

			// Search reopens it, processed and completed.
			frm = OpenStuffing();
			// Search is driven by the document number typed, not by the voucher number.
			Ctl<TextBox>(frm, "txtDocNo").Text = doc;
			Click(frm, "btnSearch_Click");
			Assert.Equal(refno, Ctl<TextBox>(frm, "txtVoucherno").Text);
			Assert.Equal(2, Ctl<UltraGrid>(frm, "dbGrid").Rows.Count);
			// Completing a second time is refused.
			Click(frm, "btnComplete_Click", "Task is completed. Access Denied.");
			Desk.Answering(DialogResult.No, frm.Close);

			// The start opens it in EDIT mode, picked from the voucher list.
			MainForm main = new MainForm();
			Assert.Empty(Desk.Closing(() => { main.Show(); Desk.Pump(); }));
			// Picking the voucher from the main window's open entry gives a single MDI child
			// showing its document and two rows, with Process disabled.
			Desk.Pick(refno, () => Desk.Call(main, "mnuStuffOpen_Click", main, EventArgs.Empty));
			frm = (StuffingEntriesForm)main.MdiChildren.Single();
			Assert.Equal(doc + " 2 False", Ctl<TextBox>(frm, "txtRefNo").Text + " " + Ctl<UltraGrid>(frm, "dbGrid").Rows.Count + " " + Ctl<Button>(frm, "btnProcess").Enabled);
			Desk.Answering(DialogResult.No, main.Close);
		}

		[Fact]
		public void ContainerPickedOrEnteredInEditModeIsStoredWithItsStatus()
		{
			Container("SSTU2000080", 20, "MT", "S09011", "", "");
			Container("SSTU2000090", 20, "MT", "S09012", "", "");
			StuffingEntriesForm frm = OpenStuffing();
			Click(frm, "btnNewHdr_Click");
			string refno = Ctl<TextBox>(frm, "txtVoucherno").Text;
			Header(frm, "DOC-" + refno, "SCN0001", "");
			// The first item comes from the lookup and the second is typed in the voucher reopened
			// from the main window; both rows must carry status MT and their own cycle.
			AddItem(frm, "SSTU2000080", "lookup");
			Desk.Answering(DialogResult.No, frm.Close);

			MainForm main = new MainForm();
			Assert.Empty(Desk.Closing(() => { main.Show(); Desk.Pump(); }));
			Desk.Pick(refno, () => Desk.Call(main, "mnuStuffOpen_Click", main, EventArgs.Empty));
			AddItem((StuffingEntriesForm)main.MdiChildren.Single(), "SSTU2000090", "Enter");
			Assert.Equal("MT C2000080|MT C2000090", string.Join("|", Desk.Rows("SELECT contStatus, cycleno FROM STUFFITEM WHERE refno = '" + refno + "' ORDER BY cycleno").Select().Select(r => r[0] + " " + r[1])));
			Desk.Answering(DialogResult.No, main.Close);
		}

		static Point At(UltraGrid grid, int i)
		{
			// Scans downwards at x 40 for the first y whose UI element belongs to row i; it throws
			// when the row is not on screen.
			for (int y = 0; y < grid.Height; y++)
				if (grid.DisplayLayout.UIElement.ElementFromPoint(new Point(40, y)).GetContext(typeof(UltraGridRow)) == grid.Rows[i])
					return new Point(40, y);
			throw new InvalidOperationException("row " + i + " not shown");
		}

		// Clicks the row and types the location into its cell.
		static string Type(cancelStuff frm, UltraGrid grid, int i, string loc)
		{
			Point p = At(grid, i);
			// A left mouse down at the row's point opens its cell for editing, and the test
			// expects exactly one editor TextBox in the grid.
			Desk.Call(frm, "dbGrid_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
			grid.Controls.OfType<TextBox>().Single().Text = loc;
			// Leaving edit mode runs the form's check. The result is the message texts joined by
			// '|', a space and the cell's location, e.g. "Invalid Yard Location S07011" when
			// refused and " S09021" when accepted.
			return string.Join("|", Desk.Closing(() => grid.PerformAction(UltraGridAction.ExitEditMode, false, false))) + " " + grid.Rows[i].Cells["location"].Value;
		}

		// Drops a slot label of the map onto the row, as a drag from the map does.
		static string Drop(cancelStuff frm, UltraGrid grid, Form map, int i, string slot)
		{
			// Finds the map's label for the slot by its control name, searching child controls
			// too.
			Label lbl = (Label)map.Controls.Find(slot, true).Single();
			Point p = grid.PointToScreen(At(grid, i));
			// The drag data is the label's window handle as a decimal string, and DragOver must
			// allow Copy before the drop is sent.
			DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.StringFormat, lbl.Handle.ToInt32().ToString()), 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.None);
			Desk.Call(frm, "dbGrid_DragOver", grid, e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			// An accepted drop returns " S07021 SSTU2000050" (no message, the new location, the
			// label now naming the container). A refused one returns "Invalid Yard Location
			// SSTU2000060", with the location empty and the label unchanged.
			return string.Join("|", Desk.Closing(() => Desk.Call(frm, "bGrid_DragDrop", grid, e))) + " " + grid.Rows[i].Cells["location"].Value + " " + lbl.Text;
		}

		[Fact]
		public void CancelPutsContainersBackInFreeSlotsAndRefusesBadOnes()
		{
			// A processed voucher: containers at the CFS, taken from S07011, S07012 (on top of it),
			// S02021 (40 ft) and from no slot (20 and 40 ft); S05021 is taken.
			Container("SSTU2000060", 20, "MT", "S05021", "", "");
			// Stuffed but not completed, the state a processed voucher's header has.
			Exec("INSERT INTO STUFFHDR (refno, vesselID, scn, doc_no, stuffed, completed) VALUES ('SVC00001', 'V0001', 'SCN0001', 'DOC-SVC00001', 1, 0)");
			foreach (string[] c in new[] { new[] { "SSTU2000030", "S07011" }, new[] { "SSTU2000031", "S07012" }, new[] { "SSTU4000040", "S02021" }, new[] { "SSTU2000050", "" }, new[] { "SSTU4000070", "" } })
			{
				// Size comes from the fifth character of the number: '4' gives 40 and anything
				// else 20; every container is FCL at CFS.
				Container(c[0], c[0][4] == '4' ? 40 : 20, "FCL", "CFS", "", "");
				// Each item keeps its old slot in location, which is blank for the last two, and
				// newlocation CFS with status MT.
				Exec("INSERT INTO STUFFITEM (refno, vesselID, scn, containerno, cycleno, [size], location, newlocation, contStatus) VALUES ('SVC00001', 'V0001', 'SCN0001', '"
					+ c[0] + "', 'C" + c[0].Substring(4) + "', " + (c[0][4] == '4' ? 40 : 20) + ", '" + c[1] + "', 'CFS', 'MT')");
			}
			cancelStuff frm = new cancelStuff("SVC00001", "SCN0001", "V0001");
			frm.sql.SetConnection = Desk.Sql.GetConnection;
			Assert.Empty(Desk.Closing(() => { frm.Show(); Desk.Pump(); }));
			UltraGrid grid = Ctl<UltraGrid>(frm, "dbGrid");
			// One grid row per seeded item.
			Assert.Equal(5, grid.Rows.Count);
			// A slot dragged in before any row is active.
			DragEventArgs enter = new DragEventArgs(new DataObject(DataFormats.StringFormat, "1"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
			Desk.Call(frm, "dbGrid_DragEnter", grid, enter);
			// The drag is accepted as Copy even with no active row.
			Assert.Equal(DragDropEffects.Copy, enter.Effect);

			// A taken slot (also under a 40-foot location) and one over an empty slot are refused;
			// the row keeps its location. A free slot typed is taken at once.
			Assert.Equal("Invalid Yard Location S07011", Type(frm, grid, 0, "S05021"));
			Assert.Equal("Invalid Yard Location S02021", Type(frm, grid, 2, "S06021"));
			Assert.Equal("Invalid Yard Location S07011", Type(frm, grid, 0, "S03012"));
			// A refused slot leaves the container's row in contCurrentCY unchanged.
			Assert.Equal("FCL CFS  ", Cont("SSTU2000030"));
			// Row 1 takes the free S09021 with no message.
			Assert.Equal(" S09021", Type(frm, grid, 1, "S09021"));

			// Save puts every row with a location back, whichever row was clicked last, the typed
			// one too; a second Save finds each in its own slot.
			Click(frm, "uBtnClose_Click");
			Click(frm, "uBtnClose_Click");
			Assert.Equal("MT S07011  ", Cont("SSTU2000030"));
			Assert.Equal("MT S09021  ", Cont("SSTU2000031"));
			// The 40-foot container gets back its neighbouring slots S01021 and S03021 around
			// S02021.
			Assert.Equal("MT S02021 S01021 S03021", Cont("SSTU4000040"));
			// S03021 is now held as the 40-foot container's left slot, so moving row 0 there is
			// refused and the cell keeps S07011.
			Assert.Equal("Invalid Yard Location S07011", Type(frm, grid, 0, "S03021"));
			// Putting a container back writes a user log naming its slot and container number.
			Assert.NotNull(Desk.Scalar("SELECT Description FROM UserLogs WHERE Description LIKE '%(S02021) for container no:SSTU4000040%'"));

			// View Location shows block S; its slots dragged onto the row without a location.
			string shown = "";
			// Block S must be chosen before View Location so that the map shows its slots.
			Ctl<UltraCombo>(frm, "uCmbBlock").Value = "S";
			// The map opens inside uBtnViewLoc_Click, so the drops run from a timer tick that
			// waits until a ContainerYardFrm is open, stops itself and closes the map when done.
			Timer t = new Timer { Interval = 100 };
			t.Tick += delegate
			{
				Form map = Application.OpenForms.OfType<ContainerYardFrm>().FirstOrDefault();
				if (map == null)
					return;
				t.Stop();
				// Row 3 (SSTU2000050) is refused S05021, held by SSTU2000060, and then takes
				// S07021; row 4 is refused S05021 as well.
				shown = Drop(frm, grid, map, 3, "S05021") + "," + Drop(frm, grid, map, 3, "S07021") + "," + Drop(frm, grid, map, 4, "S05021");
				map.Close();
			};
			t.Start();
			Desk.Call(frm, "uBtnViewLoc_Click", null, EventArgs.Empty);
			Assert.Equal("Invalid Yard Location  SSTU2000060, S07021 SSTU2000050,Invalid Yard Location  SSTU2000060", shown);
			// The accepted drop is written to the container at once.
			Assert.Equal("MT S07021  ", Cont("SSTU2000050"));
			frm.Close();
		}
	}
}
