/*
 * Drives the non-chargeable shifting screen from the main window's menu and checks contCurrentCY,
 * SHIFTING and the screen's own ContCurrentCY listing after each move. Container plants an empty
 * export container and clears its shift history. A test types or looks up a container, enters a
 * new location and saves through Save with the button or Enter. A successful save moves the yard
 * row, adds one SHIFTING row, updates the listing and clears the entry, while a refused save
 * leaves all of them and the typed entry as they were.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SolvoRio.SyriTia.Operations;
using SolvoRio.SyriTia.Operations.Shifting;
using SolvoRio.SyriTia.Utilities;
using Xunit;

namespace Operations.Tests
{
	/// <summary>
	/// Non-chargeable shifting, opened from the main window, on the tests' own containers (block N).
	/// </summary>
	public class ShiftingTests
	{
		static void Container(string cont, int size, string loc, string right, string left)
		{
			// The right and left neighbour slots are what a 40-foot container occupies beside its
			// location; 20-foot containers get empty strings.
			Assert.True(Desk.Sql.ExecuteNonQuery("DELETE FROM contCurrentCY WHERE containerno = '" + cont + "'; DELETE FROM SHIFTING WHERE containerno = '" + cont + "'; INSERT INTO contCurrentCY (containerno, cycleno, scn, [size], type, status, location, phyLocationRight, phyLocationLeft, operator, contAgent, shipAgent, mode) VALUES ('"
				+ cont + "', 'C" + cont.Substring(4) + "', 'SCN0001', " + size + ", 'GP', 'MT', '" + loc + "', '" + right + "', '" + left + "', 'BOX1', 'CA001', 'SA001', 'EXP')"), Desk.Sql.GetErrorMsg);
		}

		static string Yard(string cont)
		{
			// Empty neighbour columns leave trailing spaces, so a 20-foot container at N03021
			// reads "N03021  ".
			return string.Join(" ", Desk.Rows("SELECT location, phyLocationRight, phyLocationLeft FROM contCurrentCY WHERE containerno = '" + cont + "'").Rows[0].ItemArray);
		}

		static string Shifts(string cont)
		{
			// Each SHIFTING row as old, new, activity, size and remark joined by spaces, with rows
			// separated by "|".
			return string.Join("|", Desk.Rows("SELECT oldLocation, location, activity, [size], remark FROM SHIFTING WHERE containerno = '" + cont + "'")
				.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
		}

		static T Ctl<T>(object frm, string name) { return Desk.Field<T>(frm, name); }

		static frmXChrgShifting Open(out MainForm main)
		{
			MainForm m = main = new MainForm();
			// Pump after the menu click lets the shifting form load before ActiveMdiChild is read.
			Assert.Empty(Desk.Closing(() => { m.Show(); Desk.Pump(); Desk.Call(m, "mnuShifting_Click", null, EventArgs.Empty); Desk.Pump(); }));
			return (frmXChrgShifting)main.ActiveMdiChild;
		}

		/// <summary>Gives the shown container its new location and clicks Save, or presses Enter.</summary>
		static List<string> Save(frmXChrgShifting frm, string loc, bool enter = false)
		{
			// With enter true, Return goes to the new-location key handler; otherwise Save is
			// clicked. Either way the message box texts are returned.
			TextBox txt = Ctl<TextBox>(frm, "txtNewLoc");
			txt.Text = loc;
			return Desk.Closing(() =>
			{
				if (enter)
					Desk.Call(frm, "txtNewLoc_KeyDown", txt, new KeyEventArgs(Keys.Return));
				else
					Desk.Call(frm, "btnSave_Click", null, EventArgs.Empty);
			});
		}

		static string Listed(frmXChrgShifting frm, string cont)
		{
			// Find looks the container up by the listing's primary key and returns the location
			// shown in its Loc column.
			return frm.sql.dsUser.Tables["ContCurrentCY"].Rows.Find(cont)["Loc"].ToString();
		}

		[Fact]
		public void TwentyAndFortyFootContainersMoveToNewYardSlotsAndTheShiftIsRecorded()
		{
			Container("SHFT2000011", 20, "N01011", "", "");
			Container("SHFT4000022", 40, "N06011", "N05011", "N07011");
			MainForm main;
			frmXChrgShifting frm = Open(out main);
			// typed
			Ctl<TextBox>(frm, "txtSCContNo").Text = "SHFT2000011";
			// Typing the container number is enough to fill the old location and size.
			Assert.Equal("N01011 20", Ctl<TextBox>(frm, "txtOldLoc").Text + " " + Ctl<TextBox>(frm, "txtCDContSize").Text);
			Assert.Equal(new[] { "Save Successfully." }, Save(frm, "N03021"));
			Assert.Equal("N03021  ", Yard("SHFT2000011"));
			// One record: old location, new location, activity 12, size 20, and a remark built
			// from the old location.
			Assert.Equal("N01011 N03021 12 20 N01011 - Non-Chargeable Shifting", Shifts("SHFT2000011"));
			Assert.Equal("N03021", Listed(frm, "SHFT2000011"));
			Assert.Equal("", Ctl<TextBox>(frm, "txtCDContNo").Text);
			// picked from the lookup
			Timer timer = new Timer { Interval = 50 };
			// Picks the lookup row whose first cell is the 40-foot container and presses OK.
			timer.Tick += delegate
			{
				foreach (LookUpFrm f in Application.OpenForms.OfType<LookUpFrm>().ToList())
				{
					DataGridView g = Ctl<DataGridView>(f, "dbGrid");
					g.CurrentCell = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "SHFT4000022").Cells[0];
					Desk.Call(f, "btnOK_Click", null, EventArgs.Empty);
				}
			};
			timer.Start();
			try { Assert.Empty(Desk.Closing(() => Desk.Call(frm, "btnLookSCContNo_Click", null, EventArgs.Empty))); }
			finally { timer.Dispose(); }
			Assert.Equal("SHFT4000022 N06011", Ctl<TextBox>(frm, "txtCDContNo").Text + " " + Ctl<TextBox>(frm, "txtOldLoc").Text);
			Assert.Equal(new[] { "Save Successfully." }, Save(frm, "N02031"));
			// Moving a 40-foot container to N02031 sets its neighbours to N01031 and N03031.
			Assert.Equal("N02031 N01031 N03031", Yard("SHFT4000022"));
			Assert.Equal("N06011 N02031 12 40 N06011 - Non-Chargeable Shifting", Shifts("SHFT4000022"));
			Assert.Equal("N02031", Listed(frm, "SHFT4000022"));
			main.Close();
		}

		[Fact]
		public void ShiftToCfsSavedWithEnterIsListedAndAnUnreadableLocationIsRefused()
		{
			Container("SHFT2000033", 20, "N09011", "", "");
			Container("SHFT4000044", 40, "N10011", "N09021", "N11021");
			MainForm main;
			frmXChrgShifting frm = Open(out main);
			Ctl<TextBox>(frm, "txtSCContNo").Text = "SHFT2000033";
			// CFS is accepted as a location with no neighbour slots.
			Assert.Equal(new[] { "Save Successfully." }, Save(frm, "CFS", true));
			Assert.Equal("CFS  ", Yard("SHFT2000033"));
			Assert.Equal("N09011 CFS 12 20 N09011 - Non-Chargeable Shifting", Shifts("SHFT2000033"));
			Assert.Equal("CFS", Listed(frm, "SHFT2000033"));
			// a text that is no slot code, and a 40-foot container given an odd (20-foot) bay
			Ctl<TextBox>(frm, "txtSCContNo").Text = "SHFT4000044";
			// ZZ9 is no slot code, and N11031 is an odd bay for a 40-foot container; both are
			// refused with the same message.
			Assert.Equal(new[] { "Invalid Yard Location" }, Save(frm, "ZZ9"));
			Assert.Equal(new[] { "Invalid Yard Location" }, Save(frm, "N11031"));
			Assert.Equal("N10011 N09021 N11021", Yard("SHFT4000044"));
			Assert.Equal("", Shifts("SHFT4000044"));
			// The refused entry stays on screen so it can be corrected.
			Assert.Equal("SHFT4000044 N11031", Ctl<TextBox>(frm, "txtCDContNo").Text + " " + Ctl<TextBox>(frm, "txtNewLoc").Text);
			main.Close();
		}

		[Fact]
		public void FailedShiftToSpecialLocationKeepsTheEntryOnScreen()
		{
			Container("SHFT2000055", 20, "N13011", "", "");
			MainForm main;
			frmXChrgShifting frm = Open(out main);
			// gone from the yard after the listing was loaded
			Assert.True(Desk.Sql.ExecuteNonQuery("DELETE FROM contCurrentCY WHERE containerno = 'SHFT2000055'"), Desk.Sql.GetErrorMsg);
			Ctl<TextBox>(frm, "txtSCContNo").Text = "SHFT2000055";
			Assert.Equal(new[] { "InValid Yard No." }, Save(frm, "CFS"));
			Assert.Equal("SHFT2000055 CFS", Ctl<TextBox>(frm, "txtCDContNo").Text + " " + Ctl<TextBox>(frm, "txtNewLoc").Text);
			// The listing keeps the old location, and no SHIFTING row is written.
			Assert.Equal("N13011", Listed(frm, "SHFT2000055"));
			Assert.Equal("", Shifts("SHFT2000055"));
			main.Close();
		}
	}
}
