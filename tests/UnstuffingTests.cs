using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia.Operations.Unstuffing;
using SolvoRio.SyriTia.Yard;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Unstuffing and cancel unstuffing, on the tests' own yard block U (bays 01-07, rows 01-02,
	/// tiers 1-2) and LCL containers of ship call SCN0002.
	/// </summary>
	public class UnstuffingTests
	{
		static void Exec(string sql)
		{
			Assert.True(Desk.Sql.ExecuteNonQuery(sql), Desk.Sql.GetErrorMsg);
		}

		static void Container(string cont, int size, string loc, string right, string left)
		{
			Exec("INSERT INTO LocationBlock ([block], bay, [row], tier, maxslots) SELECT 'U', 7, 2, 2, 16 WHERE NOT EXISTS (SELECT 1 FROM LocationBlock WHERE [block] = 'U')");
			Exec("INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, shipAgent, mode) VALUES ('"
				+ cont + "', 'U" + cont.Substring(4) + "', 'SCN0002', " + size + ", 'GP', 'LCL', '" + loc + "', '" + right + "', '" + left + "', 'BOX2', 'SA002', 'IMP')");
		}

		static string Row(string sql)
		{
			return string.Join(" ", Desk.Rows(sql).Rows[0].ItemArray);
		}

		static string Cont(string cont)
		{
			return Row("SELECT status, location, phyLocationRight, phyLocationLeft FROM contCurrentCY WHERE containerno = '" + cont + "'");
		}

		static T Ctl<T>(object frm, string name) { return Desk.Field<T>(frm, name); }

		static void Click(object frm, string handler, params string[] shown)
		{
			Assert.Equal(shown, Desk.Answering(DialogResult.Yes, () => Desk.Call(frm, handler, null, EventArgs.Empty)).ToArray());
		}

		static frmUnStuffEntry OpenEntry()
		{
			frmUnStuffEntry frm = new frmUnStuffEntry();
			frm.sql.SetConnection = Desk.Sql.GetConnection;
			frm.EditMode = "NEW";
			Assert.Empty(Desk.Closing(() => { frm.Show(); Desk.Pump(); }));
			return frm;
		}

		// New voucher, header typed (not saved) and the containers saved as its items
		static string NewVoucher(frmUnStuffEntry frm, params string[] conts)
		{
			Click(frm, "btnNew_Click");
			string refno = Ctl<TextBox>(frm, "txtVouNo").Text;
			Ctl<TextBox>(frm, "txtUSHRefNo").Text = "UNS-" + refno;
			Ctl<TextBox>(frm, "txtSCNNo").Text = "SCN0002";
			Ctl<UltraCombo>(frm, "uCmbUSAcctHdr").Value = "SA002";
			Ctl<UltraCombo>(frm, "uCmbImporter").Value = "TR002";
			Ctl<UltraCombo>(frm, "uCmbContractor").Value = "CT001";
			foreach (string cont in conts)
			{
				Ctl<TextBox>(frm, "txtCDContNo").Text = cont;
				Desk.Call(frm, "txtCDContNo_Validated", null, EventArgs.Empty);
				Ctl<TextBox>(frm, "txtCargoType").Text = "GEN";
				Click(frm, "btnItmSave_Click", "Record saved...");
			}
			return refno;
		}

		// Opens the voucher by picking its reference in the lookup and pressing Search.
		static frmUnStuffEntry Search(string refno)
		{
			frmUnStuffEntry frm = OpenEntry();
			Desk.Pick("UNS-" + refno, () => Desk.Call(frm, "btnLookSCRef_Click", null, EventArgs.Empty));
			Click(frm, "btnSearch_Click");
			Assert.Equal(refno, Ctl<TextBox>(frm, "txtVouNo").Text);
			return frm;
		}

		// A processed voucher of the containers; its header is first saved by Close.
		static string ProcessedVoucher(params string[] conts)
		{
			frmUnStuffEntry frm = OpenEntry();
			string refno = NewVoucher(frm, conts);
			Assert.Equal(new[] { "Save before Exit?", "Record is save now." }, Desk.Answering(DialogResult.Yes, frm.Close).ToArray());
			Assert.Equal(conts.Length + " False", Row("SELECT no20 + no40, unstuffed FROM UNSTUFFHDR WHERE refno = '" + refno + "'"));
			frm = Search(refno);
			Assert.StartsWith("Process update on ", Desk.Closing(() => Desk.Call(frm, "btnProccess_Click", null, EventArgs.Empty)).Single());
			Desk.Answering(DialogResult.No, frm.Close);
			return refno;
		}

		static cancelUnStuff OpenCancel(string refno, out UltraGrid grid)
		{
			cancelUnStuff frm = new cancelUnStuff(refno, "SCN0002");
			frm.sql.SetConnection = Desk.Sql.GetConnection;
			Assert.Empty(Desk.Closing(() => { frm.Show(); Desk.Pump(); }));
			grid = Ctl<UltraGrid>(frm, "dbGrid");
			return frm;
		}

		// Clicks the row's location cell, types the location and leaves the cell.
		static string[] TypeLocation(cancelUnStuff frm, UltraGrid grid, int row, string loc)
		{
			int y = Enumerable.Range(0, grid.Height).First(i => grid.DisplayLayout.UIElement.ElementFromPoint(new Point(40, i)).GetContext(typeof(UltraGridRow)) == grid.Rows[row]);
			return Desk.Closing(() =>
			{
				Desk.Call(frm, "dbGrid_MouseDown", grid, new MouseEventArgs(MouseButtons.Left, 1, 40, y, 0));
				grid.Controls.OfType<TextBox>().Single(t => t.Visible).Text = loc;
				grid.PerformAction(UltraGridAction.ExitEditMode, false, false);
			}).ToArray();
		}

		// Drops the yard map's slot label on the row, as a drag from the map does.
		static string[] Drop(cancelUnStuff frm, UltraGrid grid, int row, Label slot)
		{
			grid.ActiveRow = grid.Rows[row];
			DataObject data = new DataObject(DataFormats.StringFormat, slot.Handle.ToInt32().ToString());
			return Desk.Closing(() => Desk.Call(frm, "bGrid_DragDrop", grid, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy))).ToArray();
		}

		[Fact]
		public void VoucherGoesNewHeaderItemsProcessCompleteCloseAndSearchReopensIt()
		{
			Container("UUNS2000010", 20, "U01011", "", "");
			Container("UUNS4000020", 40, "U04011", "U03011", "U05011");
			frmUnStuffEntry frm = OpenEntry();
			string refno = NewVoucher(frm, "UUNS2000010", "UUNS4000020");
			Assert.StartsWith("SV", refno);
			Ctl<TextBox>(frm, "txtUSHRefNo").Text = "";
			Click(frm, "btnSave_Click", "Ref. No. is Mandatory!!");
			Ctl<TextBox>(frm, "txtUSHRefNo").Text = "UNS-" + refno;
			Click(frm, "btnSave_Click", "Record is save now.");
			Assert.Equal("SCN0002 SA002 SA002 TR002 CT001", Row("SELECT scn, shipAgent, AcctHolder, importer, contractor FROM UNSTUFFHDR WHERE refno = '" + refno + "'"));
			Assert.Equal("1 1", Ctl<Label>(frm, "hdr20").Text + " " + Ctl<Label>(frm, "hdr40").Text);
			// The items keep the container's slot and status; newlocation waits for the process.
			Assert.Equal("U01011  LCL |U04011  LCL U03011", string.Join("|", Desk.Rows("SELECT location, newlocation, contStatus, phyLocationRight FROM UNSTUFFITEM WHERE refno = '" + refno + "' ORDER BY [size]").Select().Select(r => string.Join(" ", r.ItemArray))));

			// Delete the item of the chosen row: the grid shows what is left.
			frmUnStuffEntry other = Search(refno);
			UltraGrid grid = Ctl<UltraGrid>(frm, "dbGrid");
			grid.ActiveRow = grid.Rows.First(r => r.Cells["containerno"].Value.Equals("UUNS2000010"));
			Desk.Call(frm, "dbGrid_AfterSelectChange", grid, null);
			Click(frm, "btnDelete_Click", "Are you sure you want to delete?");
			Assert.Equal("UUNS4000020", grid.Rows.Single().Cells["containerno"].Value);
			Assert.Equal("UUNS4000020", Desk.Scalar("SELECT containerno FROM UNSTUFFITEM WHERE refno = '" + refno + "'"));
			// A second desk still showing the deleted item cannot save it, and says so.
			UltraGrid og = Ctl<UltraGrid>(other, "dbGrid");
			og.ActiveRow = og.Rows.First(r => r.Cells["containerno"].Value.Equals("UUNS2000010"));
			Desk.Call(other, "dbGrid_AfterSelectChange", og, null);
			Assert.Equal("Container Already Exist!", Desk.Answering(DialogResult.Yes, () => Desk.Call(other, "btnItmSave_Click", null, EventArgs.Empty)).Last());
			Assert.Equal("UUNS2000010", Ctl<TextBox>(other, "txtCDContNo").Text);
			Desk.Answering(DialogResult.No, other.Close);
			Ctl<TextBox>(frm, "txtCDContNo").Text = "UUNS2000010";
			Desk.Call(frm, "txtCDContNo_Validated", null, EventArgs.Empty);
			Ctl<TextBox>(frm, "txtCargoType").Text = "GEN";
			Click(frm, "btnItmSave_Click", "Record saved...");
			// An item picked in the grid is saved with its own location and slots.
			grid.ActiveRow = grid.Rows.First(r => r.Cells["containerno"].Value.Equals("UUNS4000020"));
			Desk.Call(frm, "dbGrid_AfterSelectChange", grid, null);
			Click(frm, "btnItmSave_Click", "Record saved...");
			Assert.Equal("U04011 U03011 U05011 LCL", Row("SELECT location, phyLocationRight, phyLocationLeft, contStatus FROM UNSTUFFITEM WHERE containerno = 'UUNS4000020'"));

			// Process: the extra movement US takes both containers from their slots to the CFS;
			// saving again keeps one movement line a container.
			Assert.StartsWith("Process update on ", Desk.Closing(() => Desk.Call(frm, "btnProccess_Click", null, EventArgs.Empty)).Single());
			Click(frm, "btnSave_Click", "Record is save now.");
			DataRow hdr = Desk.Rows("SELECT unstuffed, unstuffon FROM UNSTUFFHDR WHERE refno = '" + refno + "'").Rows[0];
			DataRow xh = Desk.Rows("SELECT refno, processed, processon, submiton FROM EXTRAHDR WHERE type = 'US' AND stuffRefNo = '" + refno + "'").Rows[0];
			Assert.True((bool)hdr["unstuffed"] && (bool)xh["processed"]);
			Assert.Equal(hdr["unstuffon"], xh["processon"]);
			Assert.NotEqual(DBNull.Value, xh["submiton"]);
			Assert.Equal("U01011 CFS|U04011 CFS", string.Join("|", Desk.Rows("SELECT location, newlocation FROM EXTRAITEM WHERE refno = '" + xh["refno"] + "' ORDER BY [size]").Select().Select(r => r[0] + " " + r[1])));
			Assert.Equal("LCL CFS  ", Cont("UUNS4000020"));
			Assert.Equal("CFS", Desk.Scalar("SELECT MIN(newlocation) FROM UNSTUFFITEM WHERE refno = '" + refno + "'"));

			// Complete: the containers are unstuffed (MT), activity 07.
			Assert.StartsWith("Task is Completed on ", Desk.Closing(() => Desk.Call(frm, "btnComplete_Click", null, EventArgs.Empty)).Single());
			Assert.Equal("MT CFS  ", Cont("UUNS2000010"));
			DataRow done = Desk.Rows("SELECT h.completedon, x.completedon FROM UNSTUFFHDR h INNER JOIN EXTRAHDR x ON x.stuffRefNo = h.refno AND x.type = 'US' WHERE h.refno = '" + refno + "'").Rows[0];
			Assert.NotEqual(DBNull.Value, done[1]);
			Assert.Equal(done[0], done[1]);
			Assert.Equal(2L, Convert.ToInt64(Desk.Scalar("SELECT COUNT(*) FROM contActivities WHERE activity = '07' AND refno = '" + refno + "'")));
			Assert.True(frm.sql.LoadUrgentCharge(" where s.refno = '" + refno + "'"), frm.sql.GetErrorMsg);

			// Close writes the counts and tells the listing.
			string closed = "";
			frm.OnStuffItmClosed += (r, n20, n40, n45) => closed = r + " " + n20 + n40 + n45;
			Assert.Equal(new[] { "Save before Exit?" }, Desk.Answering(DialogResult.No, frm.Close).ToArray());
			Assert.Equal(refno + " 110", closed);
			Assert.Equal("1 1 True True", Row("SELECT no20, no40, unstuffed, completed FROM UNSTUFFHDR WHERE refno = '" + refno + "'"));

			// Search reopens it processed and completed; saving it keeps it so.
			frm = Search(refno);
			Assert.Equal(2, Ctl<UltraGrid>(frm, "dbGrid").Rows.Count);
			Click(frm, "btnComplete_Click", "Task is completed. Access Denied.");
			Click(frm, "btnSave_Click", "Record is save now.");
			Assert.Equal("True True", Row("SELECT unstuffed, completed FROM UNSTUFFHDR WHERE refno = '" + refno + "'"));
			Desk.Answering(DialogResult.No, frm.Close);
		}

		[Fact]
		public void CancelPutsContainersBackInFreeSlotsAndRefusesBadOnes()
		{
			Container("UUNS2000030", 20, "U01021", "", "");
			Container("UUNS4000040", 40, "U04021", "U03021", "U05021");
			Container("UUNS2000035", 20, "U01022", "", "");
			string refno = ProcessedVoucher("UUNS2000030", "UUNS4000040", "UUNS2000035");
			Container("UUNS2000050", 20, "U07011", "", "");
			UltraGrid grid;
			cancelUnStuff frm = OpenCancel(refno, out grid);
			Assert.Equal("U01021|U04021|U01022", string.Join("|", grid.Rows.Select(r => r.Cells["location"].Value)));

			// An occupied slot is refused and the cell shows the voucher's slot again.
			Assert.Equal(new[] { "Invalid Yard Location" }, TypeLocation(frm, grid, 0, "U07011"));
			Assert.Equal(new[] { "Invalid Yard Location" }, TypeLocation(frm, grid, 1, "U06011"));
			Assert.Equal("U04021", grid.Rows[1].Cells["location"].Value);
			Assert.Equal("LCL CFS  ", Cont("UUNS4000040"));
			// A slot left as it was is kept; Save checks each row against its own slot.
			Assert.Empty(TypeLocation(frm, grid, 0, "U01021"));

			// Save sends every container back to its slot with its status before the job.
			Assert.Empty(Desk.Closing(() => Desk.Call(frm, "uBtnClose_Click", null, EventArgs.Empty)));
			Assert.Equal("LCL U01021  ", Cont("UUNS2000030"));
			Assert.Equal("LCL U04021 U03021 U05021", Cont("UUNS4000040"));
			Assert.Equal("LCL U01022  ", Cont("UUNS2000035"));
			frm.Close();
		}

		[Fact]
		public void DragFromTheYardMapPlacesAContainerWithoutASlot()
		{
			Container("UUNS2000060", 20, "U01012", "", "");
			Container("UUNS4000070", 40, "U06012", "U05012", "U07012");
			string refno = ProcessedVoucher("UUNS2000060", "UUNS4000070");
			// The voucher holds no slot for the containers, so their rows wait for one.
			Exec("UPDATE UNSTUFFITEM SET location = NULL WHERE refno = '" + refno + "'");
			UltraGrid grid;
			cancelUnStuff frm = OpenCancel(refno, out grid);
			Ctl<UltraCombo>(frm, "uCmbBlock").Text = "U";
			Label slot = null;
			string[] shown = null;
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				Form yard = Application.OpenForms.OfType<ContainerYardFrm>().FirstOrDefault();
				if (yard == null || slot != null)
					return;
				try
				{
					slot = yard.Controls.Find("U07021", true).OfType<Label>().Single();
					Assert.Empty(Drop(frm, grid, 0, slot));
					// After a click on the placed row, the 40-foot row dropped on the last bay is
					// refused: its row stays empty and the map slot keeps what it showed.
					Assert.Empty(TypeLocation(frm, grid, 0, "U07021"));
					Label bay7 = yard.Controls.Find("U07011", true).OfType<Label>().Single();
					string was = bay7.Text;
					shown = Drop(frm, grid, 1, bay7).Concat(new[] { bay7.Text == was ? "kept" : bay7.Text, grid.Rows[1].Cells["location"].Value.ToString() }).ToArray();
				}
				finally { yard.Close(); }
			};
			timer.Start();
			Desk.Call(frm, "uBtnViewLoc_Click", null, EventArgs.Empty);
			timer.Dispose();
			Assert.Equal("UUNS2000060", slot.Text);
			Assert.Equal(new[] { "Invalid Yard Location", "kept", "" }, shown);
			Assert.Equal("LCL U07021  ", Cont("UUNS2000060"));
			Assert.Equal("U07021", Desk.Scalar("SELECT location FROM UNSTUFFITEM WHERE containerno = 'UUNS2000060' AND refno = '" + refno + "'"));
			frm.Close();
		}
	}
}
