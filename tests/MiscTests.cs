/*
 * Drives the misc voucher list and entry screens from the main window and checks the MiscHdr and
 * MiscItem rows they write in the BrinenoVoucher database. GatePass gives each container a
 * Container row and an unchecked OUT gate pass. List opens the main window and its Misc list, and
 * NewVoucher goes through the list's New to the entry form, adds container and tariff lines and
 * saves. Select filters the list down to one voucher and makes it the active row that confirm,
 * cancel, delete, edit, preview and print then act on. Message boxes are answered Yes, and their
 * texts are asserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia.Operations;
using SolvoRio.SyriTia.Utilities;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Misc vouchers from the main window's list, on the tests' own containers (prefix MISC) with an
	/// out gate pass pending; tariffs 5105201 (35) and 5104201 (40) of the sample data.
	/// </summary>
	public class MiscTests
	{
		static void GatePass(params string[] conts)
		{
			// For each container, deletes then reinserts its Container row and a gate pass GP plus
			// the container number: size 20, status FCL, gateType OUT, checkedin 0, dated now.
			foreach (string c in conts)
				Assert.True(Desk.Sql.ExecuteNonQuery("DELETE FROM Container WHERE containerno = '" + c + "'; DELETE FROM gatepass WHERE containerno = '" + c
					+ "'; INSERT INTO Container (containerno, [size], type, operator) VALUES ('" + c + "', 20, 'GP', 'BOX2'); INSERT INTO gatepass (gatepassno, scn, containerno, [size], contType, contstatus, operator, iid_refno, gateType, checkedin, gateOn) VALUES ('GP"
					+ c + "', 'SCN0002', '" + c + "', 20, 'GP', 'FCL', 'SA002', 'IID" + c + "', 'OUT', 0, GETDATE())"), Desk.Sql.GetErrorMsg);
		}

		static string Hdr(string vou)
		{
			// Returns the header as RefNo/scn/ShipAgent/Amount/Confirmed/Cancel/VouPrinted, or
			// null when none exists; for example, lines at 35 and 40 give an Amount of 75.
			DataTable t = Desk.Rows("SELECT RefNo, scn, ShipAgent, Amount, Confirmed, Cancel, VouPrinted FROM BrinenoVoucher.dbo.MiscHdr WHERE VoucherNo = '" + vou + "'");
			return t.Rows.Count == 0 ? null : string.Join("/", t.Rows[0].ItemArray);
		}

		static string Items(string vou)
		{
			// Lines as container/tariff/rate in container order joined by spaces; a voucher
			// without lines gives "".
			return string.Join(" ", Desk.Rows("SELECT containerno, TariffCode, Rate FROM BrinenoVoucher.dbo.MiscItem WHERE VoucherNo = '" + vou + "' ORDER BY containerno")
				.Rows.Cast<DataRow>().Select(r => string.Join("/", r.ItemArray)));
		}

		static T Ctl<T>(object frm, string name) { return Desk.Field<T>(frm, name); }

		static List<string> Click(object frm, string handler)
		{
			// Unlike a bare call, Pump runs after the handler so any form it opened has loaded
			// before the caller reads it.
			return Desk.Answering(DialogResult.Yes, () => { Desk.Call(frm, handler, null, EventArgs.Empty); Desk.Pump(); });
		}

		/// <summary>Runs the action while its LookUpFrm is answered with the row holding value (cancelled when none does).</summary>
		static List<string> Picking(string value, Action action)
		{
			// Each tick answers every open LookUpFrm with the first row holding value after
			// trimming. A lookup with no such row is closed, which leaves its boxes unchanged.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (LookUpFrm f in Application.OpenForms.OfType<LookUpFrm>().ToList())
				{
					DataGridView g = Ctl<DataGridView>(f, "dbGrid");
					DataGridViewRow row = g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Cells.Cast<DataGridViewCell>().Any(c => c.Value.ToString().Trim() == value));
					if (row == null) { f.Close(); continue; }
					g.CurrentCell = row.Cells[0];
					Desk.Call(f, "btnOK_Click", null, EventArgs.Empty);
				}
			};
			timer.Start();
			try { return Desk.Closing(action); }
			finally { timer.Dispose(); }
		}

		/// <summary>The main window and its Misc vouchers list.</summary>
		static frmMiscVoucherList List(out MainForm main)
		{
			// Both m and main get the new form because a lambda cannot capture an out parameter.
			MainForm m = main = new MainForm();
			Assert.Empty(Desk.Closing(() => { m.Show(); Desk.Pump(); Desk.Call(m, "mnuMisc_Click", null, EventArgs.Empty); Desk.Pump(); }));
			// Single fails unless the menu opened exactly one list.
			return m.MdiChildren.OfType<frmMiscVoucherList>().Single();
		}

		static frmMiscEntry Entry(frmMiscVoucherList list)
		{
			// The entry form is a sibling MDI child of the list, and Single fails if several are
			// open, so every entry must be exited before the next one opens.
			return list.MdiParent.MdiChildren.OfType<frmMiscEntry>().Single();
		}

		/// <summary>New on the list: a voucher for SCN0002 with a line per container and tariff, saved and closed.</summary>
		static string NewVoucher(frmMiscVoucherList list, string doc, params string[] lines)
		{
			// Only a voucher number starting with SV is accepted from the New click.
			Assert.Empty(Click(list, "btnNew_Click"));
			frmMiscEntry frm = Entry(list);
			string vou = Ctl<TextBox>(frm, "txtVoucherNo").Text;
			Assert.StartsWith("SV", vou);
			Ctl<TextBox>(frm, "txtRefNo").Text = doc;
			Ctl<TextBox>(frm, "txtSCN").Text = "SCN0002";
			Ctl<TextBox>(frm, "txtShipAgent").Text = "SA002";
			// lines alternates container and tariff, so it is walked two at a time; an odd count
			// would index past its end.
			for (int i = 0; i < lines.Length; i += 2)
			{
				Ctl<UltraCombo>(frm, "uCmbContainer").Value = lines[i];
				Ctl<UltraCombo>(frm, "uCmbTariff").Value = lines[i + 1];
				Assert.Empty(Click(frm, "btnAddItem_Click"));
			}
			Assert.Equal(new[] { "Voucher " + vou + " saved." }, Click(frm, "btnSave_Click"));
			// Exiting closes the entry form so the next Entry call finds only one.
			Click(frm, "btnExit_Click");
			return vou;
		}

		/// <summary>Filter on the voucher no and make its header the active row.</summary>
		static void Select(frmMiscVoucherList list, string vou)
		{
			Ctl<TextBox>(list, "txtVoucherNo").Text = vou;
			Assert.Empty(Click(list, "btnFilter_Click"));
			UltraGrid g = Ctl<UltraGrid>(list, "dbGrid");
			// Single requires the filter to leave exactly this voucher in the grid.
			Assert.Equal(vou, g.Rows.Single().Cells["VoucherNo"].Value);
			g.ActiveRow = g.Rows[0];
		}

		[Fact]
		public void NewVoucherSavesHeaderAndLinesWithTheirTotalAndListsUnderItsFilters()
		{
			GatePass("MISC2000011", "MISC2000022");
			frmMiscVoucherList list = List(out MainForm main);
			string vou = NewVoucher(list, "MISC-NEW", "MISC2000011", "5105201", "MISC2000022", "5104201");
			Assert.Equal("MISC-NEW/SCN0002/SA002/75/False/False/False", Hdr(vou));
			Assert.Equal("MISC2000011/5105201/35 MISC2000022/5104201/40", Items(vou));
			Select(list, vou);
			// The list's DataSet links each header to its lines through the MiscRel relation; this
			// voucher has two.
			Assert.Equal(2, list.sql.dsUser.Tables["MISCHDR"].Rows[0].GetChildRows("MiscRel").Length);
			Assert.Equal("dd/MM/yyyy", Ctl<UltraGrid>(list, "dbGrid").DisplayLayout.Bands[0].Columns["CreatedOn"].Format);
			// SCN with document no, no voucher no
			Ctl<TextBox>(list, "txtVoucherNo").Text = "";
			Ctl<TextBox>(list, "txtSCN").Text = "SCN0002";
			Ctl<TextBox>(list, "txtDocNo").Text = "MISC-NEW";
			Assert.Empty(Click(list, "btnFilter_Click"));
			// A filter by ship call and document number alone, with the voucher box empty, still
			// returns exactly this voucher.
			Assert.Equal(new object[] { vou }, Ctl<UltraGrid>(list, "dbGrid").Rows.Select(r => r.Cells["VoucherNo"].Value).ToArray());
			main.Close();
		}

		[Fact]
		public void EditLoadsTheVoucherAndARemovedLineLowersItsAmount()
		{
			GatePass("MISC2000033", "MISC2000044");
			frmMiscVoucherList list = List(out MainForm main);
			string vou = NewVoucher(list, "MISC-EDIT", "MISC2000033", "5105201", "MISC2000044", "5104201");
			Select(list, vou);
			Assert.Empty(Click(list, "btnEdit_Click"));
			frmMiscEntry frm = Entry(list);
			Assert.Equal(vou + " MISC-EDIT SCN0002", Ctl<TextBox>(frm, "txtVoucherNo").Text + " " + Ctl<TextBox>(frm, "txtRefNo").Text + " " + Ctl<TextBox>(frm, "txtSCN").Text);
			UltraGrid g = Ctl<UltraGrid>(frm, "dbGrid");
			// Makes the 40-rate line active so the delete removes it.
			g.ActiveRow = g.Rows.Single(r => (string)r.Cells["containerno"].Value == "MISC2000044");
			Assert.Empty(Click(frm, "btnDelItem_Click"));
			// Removing the 40 line leaves 35, shown with two decimals.
			Assert.Equal("35.00", Ctl<Label>(frm, "lblAmount").Text);
			// Editing the remaining grid cell changes its container, and the save writes that
			// change.
			g.Rows.Single().Cells["containerno"].Value = "MISC2000034";
			Assert.Equal(new[] { "Voucher " + vou + " saved." }, Click(frm, "btnSave_Click"));
			Assert.Equal("MISC-EDIT/SCN0002/SA002/35/False/False/False", Hdr(vou));
			Assert.Equal("MISC2000034/5105201/35", Items(vou));
			main.Close();
		}

		[Fact]
		public void ConfirmedVoucherCannotBeCancelledOrDeletedAndACancelledOneIsDeletedWithItsLines()
		{
			GatePass("MISC2000055", "MISC2000066");
			frmMiscVoucherList list = List(out MainForm main);
			string a = NewVoucher(list, "MISC-CONF", "MISC2000055", "5105201");
			Select(list, a);
			// confirmed on a desk whose culture counts years in another calendar
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Thai culture counts Buddhist-era years; ConfirmedOn must still read back as today's
			// date. The finally restores the thread's culture even if the confirm fails.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("th-TH");
			try { Assert.Equal(new[] { "Confirm Task?" }, Click(list, "btnConfirm_Click")); }
			finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
			Assert.Equal("MISC-CONF/SCN0002/SA002/35/True/False/False", Hdr(a));
			Assert.Equal(DateTime.Today, ((DateTime)Desk.Scalar("SELECT ConfirmedOn FROM BrinenoVoucher.dbo.MiscHdr WHERE VoucherNo = '" + a + "'")).Date);
			// Selected again so the active row is this voucher's header for the next handlers.
			Select(list, a);
			// button1_Click is the cancel handler, going by its messages.
			Assert.Equal(new[] { "Cannot Cancel Confirmed Task!" }, Click(list, "button1_Click"));
			Assert.Equal(new[] { "Cannot Delete Confirmed Record!" }, Click(list, "btnDelete_Click"));
			Assert.Equal("MISC2000055/5105201/35", Items(a));

			string b = NewVoucher(list, "MISC-CANC", "MISC2000066", "5104201");
			Select(list, b);
			Assert.Equal(new[] { "Cancel Task?" }, Click(list, "button1_Click"));
			Assert.Equal("MISC-CANC/SCN0002/SA002/40/False/True/False", Hdr(b));
			Select(list, b);
			Assert.Equal(new[] { "Cannot Confirm Cancelled Task!" }, Click(list, "btnConfirm_Click"));
			// Answering Yes deletes the cancelled header and its lines, so neither can be read
			// back.
			Assert.Equal(new[] { "Are you sure you want to delete?" }, Click(list, "btnDelete_Click"));
			Assert.Null(Hdr(b));
			Assert.Equal("", Items(b));
			main.Close();
		}

		[Fact]
		public void PreviewNeedsConfirmationAndPrintShowsTheVoucherAndMarksItPrinted()
		{
			GatePass("MISC2000077", "MISC2000088");
			frmMiscVoucherList list = List(out MainForm main);
			string vou = NewVoucher(list, "MISC-PRN", "MISC2000077", "5105201", "MISC2000088", "5104201");
			Select(list, vou);
			// Preview is refused until the voucher is confirmed.
			Assert.Equal(new[] { "Task is not Complete Yet. Access Denied." }, Click(list, "Preview_menu_Click"));
			Click(list, "btnConfirm_Click");
			Select(list, vou);
			string shown = null;
			int lines = -1;
			// The timer finds the preview form by its caption, reads its only label and only grid,
			// then closes it.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Preview - miscvoucher").ToList())
				{
					shown = f.Controls.OfType<Label>().Single().Text;
					lines = f.Controls.OfType<DataGridView>().Single().Rows.Count;
					f.Close();
				}
			};
			timer.Start();
			try { Assert.Empty(Click(list, "Print_menu_Click")); }
			finally { timer.Dispose(); }
			Assert.Contains(vou, shown);
			Assert.Contains("MV SEA BREEZE", shown);
			Assert.Equal(2, lines);
			// Printing sets VouPrinted and leaves the rest of the header as it was.
			Assert.Equal("MISC-PRN/SCN0002/SA002/75/True/False/True", Hdr(vou));
			main.Close();
		}

		[Fact]
		public void ListLookupsFillTheirOwnBoxes()
		{
			frmMiscVoucherList list = List(out MainForm main);
			// The ship call lookup fills only the SCN box, while the agent lookup fills the agent
			// code and name and also the ship call.
			Assert.Empty(Picking("SCN0002", () => Desk.Call(list, "btnLookSCN_Click", null, EventArgs.Empty)));
			Assert.Equal("SCN0002", Ctl<TextBox>(list, "txtSCN").Text);
			Assert.Equal("", Ctl<TextBox>(list, "txtShipAgent").Text);
			Assert.Empty(Picking("SA001", () => Desk.Call(list, "btnLookShipRef_Click", null, EventArgs.Empty)));
			Assert.Equal("SA001 Harbour Shipping Agency SCN0002", Ctl<TextBox>(list, "txtShipAgent").Text + " "
				+ Ctl<Label>(list, "lbShipAgentName").Text + " " + Ctl<TextBox>(list, "txtSCN").Text);
			main.Close();
		}
	}
}
