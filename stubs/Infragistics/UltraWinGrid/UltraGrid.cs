// Stands in for the Infragistics WinForms controls (Infragistics.Win.UltraWinGrid.UltraGrid):
// a grid drawn on a plain Control - caption, the headers of band 0, its rows with the rows of
// the child bands under an expanded row (+/- at the left), the summary footer - with the
// active row and cell, a TextBox for editing a cell, keyboard moves and PerformAction.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Paints rows, headers and a summary footer itself and edits every cell through one TextBox.
	/// Entering edit mode here raises no BeforeEnterEditMode or AfterEnterEditMode, and activating
	/// a row raises no AfterRowActivate. The Infragistics UltraGrid raises all three.
	/// </summary>
	public class UltraGrid : UltraGridBase
	{
		struct Line
		{
			public UltraGridBand Band;
			public UltraGridRow Row;    // null: the headers of Band
		}

		class Hit
		{
			public UltraGridRow Row;
			public UltraGridColumn Col;
			public UltraGridBand Band;
			public bool Header, Strip, Glyph;
		}

		List<Line> lines = new List<Line>();
		int top, captionH, headerH, bodyTop, bodyBottom, footerH;
		bool strip, thumbDrag;
		UltraGridCell activeCell, editCell;
		TextBox editor;

		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event EventHandler AfterExitEditMode;

		public UltraGrid()
		{
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;
		}

		public UltraGridRow ActiveRow
		{
			get { EnsureRows(); return active; }
			set { EnsureRows(); Activate(value); }
		}

		public UltraGridCell ActiveCell
		{
			get { EnsureRows(); return activeCell; }
			set
			{
				if (editCell != null && editCell != value)
					ExitEdit(true, true);
				if (value != null)
					Activate(value.Row);
				activeCell = value;
				Invalidate();
			}
		}

		/// <summary>Does one of the grid's actions on the active row or cell; false when it could not.</summary>
		public bool PerformAction(UltraGridAction action, bool shiftKeyDown, bool ctlKeyDown)
		{
			EnsureRows();
			switch (action)
			{
				case UltraGridAction.EnterEditMode:
					return EnterEdit();
				case UltraGridAction.ExitEditMode:
					if (editCell == null)
						return false;
					ExitEdit(true, true);
					return true;
				case UltraGridAction.FirstRowInBand:
				case UltraGridAction.LastRowInBand:
					if (active == null)
						return false;
					List<UltraGridRow> sib = Siblings(active).Where(r => !r.filteredOut).ToList();
					return sib.Count > 0 && MoveTo(action == UltraGridAction.FirstRowInBand ? sib[0] : sib[sib.Count - 1]);
				case UltraGridAction.AboveCell:
					return Step(-1);
				case UltraGridAction.BelowCell:
					return Step(1);
				case UltraGridAction.NextCellByTab:
					if (active == null)
						return false;
					Place();
					List<UltraGridColumn> cols = active.band.slots.Select(s => s.Col).ToList();
					int i = activeCell == null ? -1 : cols.IndexOf(activeCell.Column);
					if (i + 1 < cols.Count)
					{
						ActiveCell = active.Cells[cols[i + 1].Index];
						return true;
					}
					if (!Step(1))
						return false;
					Place();
					if (active.band.slots.Count > 0)
						ActiveCell = active.Cells[active.band.slots[0].Col.Index];
					return true;
			}
			// Any other action returns false here and does nothing. The Infragistics UltraGrid
			// carries out every UltraGridAction that fits the grid's current state.
			return false;
		}

		List<UltraGridRow> Siblings(UltraGridRow r)
		{
			if (r.parent == null)
				return Rows.items;
			foreach (RowsCollection rc in r.parent.children)
				if (rc.items.Contains(r))
					return rc.items;
			return new List<UltraGridRow> { r };
		}

		void Activate(UltraGridRow row)
		{
			if (row == active)
				return;
			if (editCell != null)
				ExitEdit(true, true);
			if (activeCell != null && (row == null || activeCell.Column.Band != row.band))
				activeCell = null;
			else if (activeCell != null)
				activeCell = row.Cells[activeCell.Column.Index];
			active = row;
			for (UltraGridRow p = row == null ? null : row.parent; p != null; p = p.parent)
				p.expanded = true;
			if (row != null)
				ShowRow(row);
			Invalidate();
		}

		/// <summary>Activates a row as the user's choice: it is also selected, raising AfterSelectChange.</summary>
		bool MoveTo(UltraGridRow row)
		{
			if (row == null)
				return false;
			if (row != active)
			{
				Activate(row);
				if (AfterSelectChange != null)
					AfterSelectChange(this, new AfterSelectChangeEventArgs());
			}
			return true;
		}

		bool Step(int delta)
		{
			Place();
			List<UltraGridRow> shown = lines.Where(l => l.Row != null).Select(l => l.Row).ToList();
			if (shown.Count == 0)
				return false;
			int i = active == null ? (delta > 0 ? -1 : shown.Count) : shown.IndexOf(active);
			int j = Math.Max(0, Math.Min(shown.Count - 1, i + delta));
			return j != i && MoveTo(shown[j]);
		}

		bool EnterEdit()
		{
			UltraGridCell c = activeCell;
			if (c == null || c.Row != active)
				return false;
			if (editCell == c)
				return true;
			if (c.Column.CellActivation != Activation.AllowEdit || DisplayLayout.Override.AllowUpdate == DefaultableBoolean.False
				|| c.Row.band.Override.AllowUpdate == DefaultableBoolean.False)
				return false;
			ShowRow(c.Row);
			Rectangle r = CellRect(c);
			if (r.IsEmpty)
				return false;
			if (editor == null)
			{
				// Every column is edited as plain text in this one TextBox. A bool column, for
				// instance, gets no check box, unlike in the Infragistics UltraGrid.
				editor = new TextBox { Visible = false, BorderStyle = BorderStyle.FixedSingle };
				editor.KeyDown += EditorKeyDown;
				editor.Leave += delegate { ExitEdit(true, false); };
				Controls.Add(editor);
			}
			object v = c.Value;
			editor.Text = v == null || v is DBNull ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
			editor.Bounds = r;
			editCell = c;
			editor.Visible = true;
			editor.Focus();
			editor.SelectAll();
			return true;
		}

		/// <summary>Leaves edit mode, writing the text into the cell when asked, and raises AfterExitEditMode.</summary>
		void ExitEdit(bool commit, bool refocus)
		{
			UltraGridCell c = editCell;
			if (c == null)
				return;
			editCell = null;
			object old = c.Value;
			string text = editor.Text;
			if (commit && text != (old == null || old is DBNull ? "" : Convert.ToString(old, CultureInfo.CurrentCulture)))
			{
				DataColumn dc = c.Row.row.Table.Columns[c.Column.Key];
				// Text the column cannot convert is dropped without a message, and edit mode still
				// ends. Infragistics instead raises its CellDataError event, which by default
				// reports the error and keeps the cell in edit mode.
				try
				{
					if (text == "")
						c.Value = dc.AllowDBNull || dc.DataType != typeof(string) ? (object)DBNull.Value : "";
					else
						c.Value = dc.DataType == typeof(string) ? text : Convert.ChangeType(text, dc.DataType, CultureInfo.CurrentCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
				{
					// text the column cannot take leaves the cell as it was
				}
			}
			bool focused = editor.ContainsFocus;
			editor.Visible = false;
			if (refocus && focused)
				Focus();
			Invalidate();
			if (AfterExitEditMode != null)
				AfterExitEditMode(this, EventArgs.Empty);
		}

		void EditorKeyDown(object sender, KeyEventArgs e)
		{
			OnKeyDown(e);
			if (e.Handled)
				e.SuppressKeyPress = true;
		}

		internal override void RowsChanged()
		{
			if (active == null)
				activeCell = null;
			if (editCell != null && active != editCell.Row)
			{
				editCell = null;
				editor.Visible = false;
			}
		}

		// ---- layout, drawing and hit testing ----

		void Place()
		{
			EnsureRows();
			lines.Clear();
			if (DisplayLayout.Bands.Count == 0)
				return;
			foreach (UltraGridRow r in Rows)
				AddLines(r);
			bool multi = DisplayLayout.Bands.Count > 1;
			int sel = DisplayLayout.Override.RowSelectors == DefaultableBoolean.False ? 0 : 14;
			captionH = Text != "" ? RowH + 2 : 0;
			headerH = LineH(DisplayLayout.Bands[0]);
			bodyTop = captionH + headerH;
			// Only the summaries of the root rows get a footer here. Child bands show no summary
			// footer, unlike in the Infragistics UltraGrid.
			int n = Rows.SummaryValues.Count;
			footerH = n == 0 ? 0 : RowH * n + 2;
			bodyBottom = Math.Max(bodyTop, ClientSize.Height - footerH);
			int total = lines.Sum(l => LineH(l.Band));
			strip = total > bodyBottom - bodyTop;
			int width = ClientSize.Width - (strip ? StripW : 0) - 1;
			foreach (UltraGridBand b in DisplayLayout.Bands)
			{
				int x0 = (multi ? (b.depth + 1) * Indent : 0) + sel;
				Arrange(b, x0, DisplayLayout.AutoFitStyle == AutoFitStyle.ResizeAllColumns ? width - x0 : 0);
			}
			top = Math.Max(0, Math.Min(top, MaxTop()));
		}

		void AddLines(UltraGridRow r)
		{
			if (r.filteredOut)
				return;
			lines.Add(new Line { Band = r.band, Row = r });
			if (!r.expanded)
				return;
			foreach (RowsCollection rc in r.children)
				if (rc.items.Exists(c => !c.filteredOut))
				{
					lines.Add(new Line { Band = rc.items[0].band });
					foreach (UltraGridRow c in rc.items)
						AddLines(c);
				}
		}

		int MaxTop()
		{
			int h = bodyBottom - bodyTop, i = lines.Count;
			while (i > 0 && h - LineH(lines[i - 1].Band) >= 0)
				h -= LineH(lines[--i].Band);
			return i;
		}

		int VisibleLines()
		{
			int h = bodyBottom - bodyTop, n = 0;
			for (int i = top; i < lines.Count && h >= LineH(lines[i].Band); i++, n++)
				h -= LineH(lines[i].Band);
			return Math.Max(1, n);
		}

		void ShowRow(UltraGridRow row)
		{
			Place();
			int i = lines.FindIndex(l => l.Row == row);
			if (i < 0)
				return;
			if (i < top)
				top = i;
			while (top < i && i >= top + VisibleLines())
				top++;
			Invalidate();
		}

		Rectangle CellRect(UltraGridCell c)
		{
			Place();
			int y = bodyTop;
			for (int i = top; i < lines.Count && y < bodyBottom; i++)
			{
				if (lines[i].Row == c.Row)
					return CellBounds(c.Row.band, c.Column, y);
				y += LineH(lines[i].Band);
			}
			return Rectangle.Empty;
		}

		Hit HitTest(Point p)
		{
			Place();
			Hit h = new Hit();
			if (DisplayLayout.Bands.Count == 0)
				return h;
			if (strip && p.X >= ClientSize.Width - StripW && p.Y >= bodyTop && p.Y < bodyBottom)
				h.Strip = true;
			else if (p.Y >= captionH && p.Y < bodyTop)
			{
				h.Header = true;
				h.Band = DisplayLayout.Bands[0];
				h.Col = ColumnAt(h.Band, p.X, p.Y - captionH);
			}
			else if (p.Y >= bodyTop && p.Y < bodyBottom)
				for (int i = top, y = bodyTop; i < lines.Count && y < bodyBottom; y += LineH(lines[i].Band), i++)
					if (p.Y < y + LineH(lines[i].Band))
					{
						h.Band = lines[i].Band;
						h.Row = lines[i].Row;
						h.Header = h.Row == null;
						h.Col = ColumnAt(h.Band, p.X, p.Y - y);
						h.Glyph = h.Row != null && DisplayLayout.Bands.Count > 1 && p.X >= h.Band.depth * Indent && p.X < (h.Band.depth + 1) * Indent;
						break;
					}
			return h;
		}

		internal override UIElement ElementAt(Point point)
		{
			Hit h = HitTest(point);
			return new UIElement(this, h.Row, h.Row != null && h.Col != null ? h.Row.Cells[h.Col.Index] : null, h.Col, h.Band);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Place();
			Graphics g = e.Graphics;
			Color back = DisplayLayout.Appearance.BackColor.IsEmpty ? SystemColors.Window : DisplayLayout.Appearance.BackColor;
			g.Clear(back);
			int w = ClientSize.Width;
			if (captionH > 0)
			{
				Rectangle cap = new Rectangle(0, 0, w, captionH);
				Color cb = DisplayLayout.CaptionAppearance.BackColor.IsEmpty ? SystemColors.ActiveCaption : DisplayLayout.CaptionAppearance.BackColor;
				Color cf = DisplayLayout.CaptionAppearance.ForeColor.IsEmpty ? SystemColors.ActiveCaptionText : DisplayLayout.CaptionAppearance.ForeColor;
				using (Brush br = new SolidBrush(cb))
					g.FillRectangle(br, cap);
				TextRenderer.DrawText(g, Text, Font, cap, cf, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
			}
			if (DisplayLayout.Bands.Count > 0)
			{
				g.FillRectangle(SystemBrushes.Control, 0, captionH, w, headerH);
				DrawHeader(g, DisplayLayout.Bands[0], captionH);
				GraphicsState state = g.Save();
				g.IntersectClip(new Rectangle(0, bodyTop, w, bodyBottom - bodyTop));
				for (int i = top, y = bodyTop; i < lines.Count && y < bodyBottom; y += LineH(lines[i].Band), i++)
				{
					Line l = lines[i];
					if (l.Row == null)
					{
						DrawHeader(g, l.Band, y);
						continue;
					}
					DrawRow(g, l.Row, y, l.Row == active);
					int lh = LineH(l.Band);
					if (DisplayLayout.Override.RowSelectors != DefaultableBoolean.False)
					{
						Rectangle rs = new Rectangle(l.Band.x0 - 14, y, 14, lh);
						g.FillRectangle(SystemBrushes.Control, rs);
						ControlPaint.DrawBorder3D(g, rs, Border3DStyle.RaisedInner);
						if (l.Row == active)
							TextRenderer.DrawText(g, "\u25BA", Font, rs, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
					}
					if (l.Row.HasChildren)
					{
						Rectangle gl = new Rectangle(l.Band.depth * Indent + 3, y + (lh - 9) / 2, 9, 9);
						g.FillRectangle(Brushes.White, gl);
						g.DrawRectangle(Pens.Gray, gl);
						g.DrawLine(Pens.Black, gl.Left + 2, gl.Top + 4, gl.Right - 2, gl.Top + 4);
						if (!l.Row.expanded)
							g.DrawLine(Pens.Black, gl.Left + 4, gl.Top + 2, gl.Left + 4, gl.Bottom - 2);
					}
				}
				g.Restore(state);
				if (strip)
					DrawStrip(g, new Rectangle(w - StripW, bodyTop, StripW, bodyBottom - bodyTop), top, lines.Count, VisibleLines());
				if (footerH > 0)
				{
					UltraGridBand b = DisplayLayout.Bands[0];
					Color fb = b.Override.SummaryFooterAppearance.BackColor.IsEmpty ? Color.Ivory : b.Override.SummaryFooterAppearance.BackColor;
					using (Brush br = new SolidBrush(fb))
						g.FillRectangle(br, 0, bodyBottom, w, footerH);
					int y = bodyBottom + 1;
					foreach (SummaryValue sv in Rows.SummaryValues)
					{
						Appearance a = sv.SummarySettings.Appearance;
						Rectangle r = new Rectangle(2, y, w - 4, RowH);
						// Only SummaryPosition.Right is right-aligned here, and every other
						// position, Center included, is drawn at the left after the footer
						// caption. Infragistics honours Center and can also place a summary under
						// its column.
						TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix
							| (sv.SummarySettings.SummaryPosition == SummaryPosition.Right ? TextFormatFlags.Right : TextFormatFlags.Left);
						TextRenderer.DrawText(g, b.SummaryFooterCaption, Font, r, SystemColors.GrayText, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
						Size ts = TextRenderer.MeasureText(sv.SummaryText, Font);
						Rectangle tr = f.HasFlag(TextFormatFlags.Right) ? new Rectangle(r.Right - ts.Width - 4, y, ts.Width + 4, RowH)
							: new Rectangle(r.Left + TextRenderer.MeasureText(b.SummaryFooterCaption + "  ", Font).Width, y, ts.Width + 4, RowH);
						if (!a.BackColor.IsEmpty)
							using (Brush br = new SolidBrush(a.BackColor))
								g.FillRectangle(br, tr);
						TextRenderer.DrawText(g, sv.SummaryText, Font, tr, a.ForeColor.IsEmpty ? ForeColor : a.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
						y += RowH;
					}
				}
			}
			ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		// ---- mouse and keyboard ----

		/// <summary>
		/// A click leaves edit mode, activates the row and cell under it (a header click sorts,
		/// the +/- opens the row's child rows), then raises MouseDown; with CellClickAction.Edit
		/// the cell goes into edit mode unless the handler already chose one.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			ExitEdit(true, false);
			if (CanFocus && !ContainsFocus)
				Focus();
			Hit h = HitTest(e.Location);
			if (h.Strip)
			{
				thumbDrag = true;
				top = StripPos(new Rectangle(0, bodyTop, 0, bodyBottom - bodyTop), e.Y, lines.Count, VisibleLines());
				Invalidate();
			}
			else if (h.Header && h.Col != null && e.Button == MouseButtons.Left
				&& (DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortSingle || DisplayLayout.Override.HeaderClickAction == HeaderClickAction.SortMulti))
			{
				// SortMulti acts like SortSingle here: one sort column per band, so a new header
				// click replaces the old sort. In Infragistics, SortMulti lets Ctrl-clicks add
				// further sort columns.
				h.Band.sortDown = h.Band.sortColumn == h.Col && !h.Band.sortDown;
				h.Band.sortColumn = h.Col;
				DataChanged();
			}
			else if (h.Row != null)
			{
				if (h.Glyph && e.Clicks == 1)
					h.Row.expanded = !h.Row.expanded;
				MoveTo(h.Row);
				if (h.Col != null && h.Col.CellActivation != Activation.Disabled)
					activeCell = h.Row.Cells[h.Col.Index];
				Invalidate();
			}
			base.OnMouseDown(e);
			if (h.Row != null && h.Col != null && editCell == null && e.Button == MouseButtons.Left && activeCell != null
				&& activeCell.Row == h.Row && activeCell.Column == h.Col && DisplayLayout.Override.CellClickAction == CellClickAction.Edit)
				EnterEdit();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (thumbDrag && e.Button == MouseButtons.Left)
			{
				top = StripPos(new Rectangle(0, bodyTop, 0, bodyBottom - bodyTop), e.Y, lines.Count, VisibleLines());
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			thumbDrag = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			ExitEdit(true, true);
			top = Math.Max(0, Math.Min(MaxTop(), top - e.Delta / 40));
			Invalidate();
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.Left: case Keys.Right:
				case Keys.Enter: case Keys.PageUp: case Keys.PageDown: case Keys.Escape:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Raises KeyDown (also for keys typed in the cell editor); keys left unhandled move and edit.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled)
				return;
			bool editing = editCell != null;
			switch (e.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
					ExitEdit(true, true);
					int n = e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : e.KeyCode == Keys.PageUp ? -VisibleLines() : VisibleLines();
					Step(n);
					if (editing && DisplayLayout.Override.CellClickAction == CellClickAction.Edit)
						EnterEdit();
					break;
				case Keys.Enter:
				case Keys.F2:
					if (editing)
						ExitEdit(true, true);
					else
						EnterEdit();
					break;
				case Keys.Escape:
					ExitEdit(false, true);
					break;
				case Keys.Left:
				case Keys.Right:
					if (editing || active == null || !active.HasChildren)
						return;
					active.expanded = e.KeyCode == Keys.Right;
					Invalidate();
					break;
				default:
					return;
			}
			e.Handled = true;
		}
	}
}
