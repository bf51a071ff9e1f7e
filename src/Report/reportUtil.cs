// Stands in for reportUtil of the report engine (a report renderer that is not rebuilt here).
// callReport shows the report's data in a plain preview window - for "miscvoucher" the header
// (table MISCHDR1) and its lines (table MISCITEM1) - which prints through PrintDocument.
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace SolvoRio.SyriTia.Report
{
	/// <summary>
	/// callReport builds one PrintDocument and one preview window over the same header row and item
	/// table, and the local nNext carries the next item line from one PrintPage call to the next,
	/// so a print can run over several pages.
	/// </summary>
	public class reportUtil
	{
		//Header fields and line columns of the voucher: column, caption (columns the data lacks are left out)
		private static readonly string[,] HdrFields = { {"VoucherNo","Voucher No"}, {"RefNo","Reference No"}, {"scn","Ship Call No"},
			{"vesselName","Vessel"}, {"voyNo","Voyage"}, {"Service","Service"}, {"Consignor","Consignor"}, {"SA","Consignor Name"},
			{"AcctHolder","Account Holder"}, {"ah_name","Account Holder Name"}, {"WharfNo","Wharf No"}, {"CreatedOn","Created On"},
			{"ConfirmedOn","Confirmed On"}, {"Remark","Remark"}, {"Amount","Amount"} };
		/// <summary>
		/// Column order here is the print order; PrintPage pads each value to 26 characters for
		/// TariffDesc and 13 for the others, while the preview grid uses widths of 200, 100 and 70
		/// pixels instead.
		/// </summary>
		private static readonly string[,] ItemCols = { {"containerno","Container No"}, {"size","Size"}, {"type","Type"},
			{"contstatus","Status"}, {"DocRefNo","ISD No"}, {"TariffCode","Tariff Code"}, {"TariffDesc","Description"}, {"Rate","Rate"} };

		/// <summary>
		/// Shows the report ReportName over ds in a preview window owned by owner; its Print button
		/// prints it. Every caller passes false for bPrint.
		/// </summary>
		public void callReport(string ReportName, bool bPrint, Form owner, ref DataSet ds)
		{
			DataTable dtHdr = ds.Tables["MISCHDR1"];
			DataTable dtItem = ds.Tables["MISCITEM1"];
			// Only the "miscvoucher" report is drawn; an empty MISCITEM1 still passes and shows a
			// header with no lines, but a missing or empty MISCHDR1 stops here.
			if (ReportName != "miscvoucher" || dtHdr == null || dtHdr.Rows.Count == 0 || dtItem == null)
			{
				MessageBox.Show("No data for report " + ReportName + "!");
				return;
			}
			DataRow hdr = dtHdr.Rows[0];
			PrintDocument doc = new PrintDocument();
			doc.DocumentName = ReportName;
			int nNext = 0;
			// Without this reset a second Print from the same preview would start at the line
			// count left by the first run, draw no header (nFirst is not 0) and no lines.
			doc.BeginPrint += delegate { nNext = 0; };
			// Each page starts at nNext, and PrintPage's result becomes the start of the following
			// page.
			doc.PrintPage += delegate(object sender, PrintPageEventArgs e) { nNext = PrintPage(e, hdr, dtItem, nNext); };
			Form frm = new Form();
			frm.Text = "Preview - " + ReportName;
			frm.ClientSize = new Size(720, 480);
			frm.StartPosition = FormStartPosition.CenterParent;
			Label lblHdr = new Label();
			lblHdr.Dock = DockStyle.Top;
			// 14 pixels per two-field line plus 34 for the title and blank line: 15 fields give
			// (15+1)/2 = 8 lines, so 14*8+34 = 146.
			lblHdr.Height = 14 * ((HdrFields.GetLength(0) + 1) / 2) + 34;
			lblHdr.Font = new Font(FontFamily.GenericMonospace, 9F);
			lblHdr.Text = "MISCELLANEOUS VOUCHER\n\n" + HeaderText(hdr, true);
			DataGridView grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.ReadOnly = true;
			grid.AllowUserToAddRows = false;
			grid.AutoGenerateColumns = false;
			grid.RowHeadersVisible = false;
			for (int i = 0; i < ItemCols.GetLength(0); i++)
			{
				if (!dtItem.Columns.Contains(ItemCols[i, 0]))
					continue;
				DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
				col.DataPropertyName = ItemCols[i, 0];
				col.HeaderText = ItemCols[i, 1];
				// TariffDesc gets 200, containerno 100, every other column 70.
				col.Width = ItemCols[i, 0] == "TariffDesc" ? 200 : ItemCols[i, 0] == "containerno" ? 100 : 70;
				if (ItemCols[i, 0] == "Rate")
					col.DefaultCellStyle.Format = "#,##0.00";
				grid.Columns.Add(col);
			}
			grid.DataSource = dtItem;
			Panel pnl = new Panel();
			pnl.Dock = DockStyle.Bottom;
			pnl.Height = 36;
			Button btnPrint = new Button();
			btnPrint.Text = "Print";
			btnPrint.Location = new Point(8, 6);
			// Printing reuses doc, so BeginPrint resets the line counter on each press.
			btnPrint.Click += delegate { Print(doc); };
			Button btnClose = new Button();
			btnClose.Text = "Close";
			btnClose.Location = new Point(90, 6);
			btnClose.Click += delegate { frm.Close(); };
			pnl.Controls.Add(btnPrint);
			pnl.Controls.Add(btnClose);
			frm.Controls.Add(grid);
			// The Fill grid goes in before the Top label and Bottom panel so that it takes only
			// the space they leave.
			frm.Controls.Add(lblHdr);
			frm.Controls.Add(pnl);
			// ShowDialog blocks until the window closes, after which the form and its controls are
			// disposed.
			frm.ShowDialog(owner);
			frm.Dispose();
		}

		private static void Print(PrintDocument doc)
		{
			try
			{
				PrintDialog dlg = new PrintDialog();
				dlg.Document = doc;
				// Printing starts only when the user confirms the dialog; a printing failure is
				// shown in a message box instead of reaching the caller.
				if (dlg.ShowDialog() == DialogResult.OK)
					doc.Print();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Print");
			}
		}

		//Header fields as "Caption: value", two a line when bTwoCols
		private static string HeaderText(DataRow hdr, bool bTwoCols)
		{
			// n counts only the fields shown, so skipping a missing column keeps the pairing: with
			// bTwoCols an even n is padded to 48 with no line break and an odd n ends the line.
			string sText = "";
			int n = 0;
			for (int i = 0; i < HdrFields.GetLength(0); i++)
			{
				if (!hdr.Table.Columns.Contains(HdrFields[i, 0]))
					continue;
				// Caption and colon are padded to 21 characters, so "Vessel:" plus 14 spaces comes
				// before the value.
				string sField = (HdrFields[i, 1] + ":").PadRight(21) + CellText(hdr[HdrFields[i, 0]]);
				if (bTwoCols && n % 2 == 0)
					sText += sField.PadRight(48);
				else
					sText += sField + "\n";
				n++;
			}
			return sText;
		}

		private static string CellText(object oValue)
		{
			// DBNull gives "" through ToString; dates become dd/MM/yyyy HH:mm; 1234.5 becomes
			// "1,234.50"; whole-number types keep their plain text.
			if (oValue is DateTime)
				return ((DateTime)oValue).ToString("dd/MM/yyyy HH:mm");
			if (oValue is double || oValue is decimal || oValue is float)
				return Convert.ToDouble(oValue).ToString("#,##0.00");
			return oValue.ToString();
		}

		//Draws the header (first page) and the lines from nFirst on; returns the next line to print
		private static int PrintPage(PrintPageEventArgs e, DataRow hdr, DataTable dtItem, int nFirst)
		{
			Font font = new Font(FontFamily.GenericMonospace, 9F);
			// Drawing starts at the top-left margin, and h is the line height of the 9-point
			// monospace font.
			float x = e.MarginBounds.Left, y = e.MarginBounds.Top, h = font.GetHeight(e.Graphics);
			if (nFirst == 0)
			{
				e.Graphics.DrawString("MISCELLANEOUS VOUCHER\n\n" + HeaderText(hdr, false), font, Brushes.Black, x, y);
				// Room is reserved for every HdrFields entry plus the title, blank and spacing
				// lines, even when some columns are absent.
				y += h * (HdrFields.GetLength(0) + 4);
			}
			string sLine = "";
			for (int c = 0; c < ItemCols.GetLength(0); c++)
				if (dtItem.Columns.Contains(ItemCols[c, 0]))
					sLine += ItemCols[c, 1].PadRight(ItemCols[c, 0] == "TariffDesc" ? 26 : 13);
			e.Graphics.DrawString(sLine, font, Brushes.Black, x, y);
			y += h * 1.5f;
			int i = nFirst;
			// Lines stop when the next one would pass the bottom margin; rows marked deleted are
			// not drawn.
			for (; i < dtItem.Rows.Count && y + h <= e.MarginBounds.Bottom; i++, y += h)
			{
				if (dtItem.Rows[i].RowState == DataRowState.Deleted)
					continue;
				sLine = "";
				for (int c = 0; c < ItemCols.GetLength(0); c++)
					if (dtItem.Columns.Contains(ItemCols[c, 0]))
						sLine += CellText(dtItem.Rows[i][ItemCols[c, 0]]).PadRight(ItemCols[c, 0] == "TariffDesc" ? 26 : 13);
				e.Graphics.DrawString(sLine, font, Brushes.Black, x, y);
			}
			e.HasMorePages = i < dtItem.Rows.Count;
			// The font is created and disposed on each page.
			font.Dispose();
			return i;
		}
	}
}
