// Stands in for the Infragistics WinForms controls (Infragistics.Win.UltraWinGrid.UltraCombo):
// a text box with a drop-down button whose list shows the bound rows (band 0, with its column
// filters, widths and captions); Value is the ValueMember of the chosen row, Text its
// DisplayMember.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Shows a plain TextBox with a painted drop-down button. Its row list is a child control added
	/// to the form, so the list is clipped to the form's client area. This differs from the
	/// Infragistics UltraCombo, which paints its own editor and opens its list as a separate popup
	/// window that can reach past the form.
	/// </summary>
	public class UltraCombo : UltraGridBase
	{
		const int ButtonW = 17;
		readonly TextBox box;
		readonly DropList list;
		UltraGridRow selected;
		object value = DBNull.Value;
		bool setting;

		/// <summary>
		/// Appearance and DisplayStyle are only stored here and nothing reads them, so they change
		/// nothing on screen. In Infragistics they set the combo's colors and look.
		/// </summary>
		public Appearance Appearance = new Appearance();
		public EmbeddableElementDisplayStyle DisplayStyle;
		public string DisplayMember = "", ValueMember = "";

		public UltraCombo()
		{
			box = new TextBox { BorderStyle = BorderStyle.Fixed3D, TabStop = false, AutoSize = false };
			box.TextChanged += delegate(object s, EventArgs e)
			{
				if (!setting)
					FromText();
				OnTextChanged(e);
			};
			box.KeyDown += BoxKeyDown;
			box.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
			box.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
			box.Leave += delegate { CloseUp(); };
			Controls.Add(box);
			list = new DropList(this);
			SetStyle(ControlStyles.Selectable, true);
			TabStop = true;
			Size = new Size(100, 21);
		}

		public TextBox Textbox { get { return box; } }

		public bool ReadOnly
		{
			get { return box.ReadOnly; }
			set { box.ReadOnly = value; }
		}

		public override string Text
		{
			get { return box == null ? base.Text : box.Text; }
			set { if (box == null) base.Text = value; else box.Text = value ?? ""; }
		}

		/// <summary>The chosen row, found by Value or by the text typed; null when none matches.</summary>
		public UltraGridRow SelectedRow
		{
			get { EnsureRows(); return selected; }
		}

		/// <summary>
		/// The ValueMember of the chosen row; otherwise what was set or typed (DBNull when empty).
		/// Setting it chooses the row of that value and shows its DisplayMember.
		/// </summary>
		public object Value
		{
			get { EnsureRows(); return selected != null ? selected.Cells[Member(ValueMember)].Value : value; }
			set
			{
				this.value = value ?? DBNull.Value;
				UltraGridRow row = RowOf(this.value);
				Show(row, row == null ? Convert.ToString(this.value) : row.Cells[Member(DisplayMember)].Text);
			}
		}

		string Member(string name)
		{
			UltraGridBand b = DisplayLayout.Bands[0];
			if (b.Columns.Find(name) != null)
				return name;
			if (b.Columns.Find(ValueMember) != null)
				return ValueMember;
			return b.Columns[0].Key;
		}

		UltraGridRow RowOf(object v)
		{
			return Convert.ToString(v).Trim() == "" ? null : Rows.items.FirstOrDefault(r => UltraGridBand.Same(r.Cells[Member(ValueMember)].Value, v));
		}

		bool Bound { get { return DisplayLayout.Bands.Count > 0 && DisplayLayout.Bands[0].Columns.Count > 0; } }

		void Show(UltraGridRow row, string text)
		{
			setting = true;
			try
			{
				selected = row;
				box.Text = text;
			}
			finally { setting = false; }
		}

		void FromText()
		{
			string t = box.Text.Trim();
			selected = t == "" || !Bound ? null : Rows.items.FirstOrDefault(r => string.Equals(r.Cells[Member(DisplayMember)].Text.Trim(), t, StringComparison.OrdinalIgnoreCase));
			value = selected != null ? selected.Cells[Member(ValueMember)].Value : t == "" ? (object)DBNull.Value : box.Text;
			if (list.Parent != null && t != "")
			{
				list.hot = list.items.FindIndex(r => r.Cells[Member(DisplayMember)].Text.StartsWith(t, StringComparison.OrdinalIgnoreCase));
				list.Reveal();
			}
		}

		internal override void OnBound()
		{
			if (Bound && !(value is DBNull))
				Value = value;
		}

		internal override void RowsChanged()
		{
			if (selected != null && !Rows.items.Contains(selected))
				selected = RowOf(value);
		}

		void Choose(UltraGridRow row)
		{
			value = row.Cells[Member(ValueMember)].Value;
			Show(row, row.Cells[Member(DisplayMember)].Text);
			box.SelectAll();
		}

		void BoxKeyDown(object sender, KeyEventArgs e)
		{
			bool open = list.Parent != null;
			if (e.KeyCode == Keys.F4 || e.Alt && e.KeyCode == Keys.Down)
			{
				if (open) CloseUp(); else DropDown();
				e.Handled = true;
			}
			else if (open && e.KeyCode == Keys.Escape)
			{
				CloseUp();
				e.Handled = true;
			}
			else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && !ReadOnly && Bound)
			{
				List<UltraGridRow> items = open ? list.items : Rows.items.Where(r => !r.filteredOut).ToList();
				int i = open ? list.hot : items.IndexOf(selected);
				i = Math.Max(0, Math.Min(items.Count - 1, i + (e.KeyCode == Keys.Up ? -1 : 1)));
				if (open)
				{
					list.hot = i;
					list.Reveal();
				}
				else if (items.Count > 0)
					Choose(items[i]);
				e.Handled = true;
			}
			else
			{
				if (open && e.KeyCode == Keys.Enter)
				{
					if (list.hot >= 0 && list.hot < list.items.Count)
						Choose(list.items[list.hot]);
					CloseUp();
				}
				OnKeyDown(e);
			}
			if (e.Handled)
				e.SuppressKeyPress = true;
		}

		/// <summary>Opens the list of rows under the combo, on top of the form's controls.</summary>
		void DropDown()
		{
			Form f = FindForm();
			if (f == null || ReadOnly || !Enabled || !Bound)
				return;
			UltraGridBand b = DisplayLayout.Bands[0];
			list.items = Rows.items.Where(r => !r.filteredOut).ToList();
			Arrange(b, 1, 0);
			// The list always shows at most eight rows here. The Infragistics UltraCombo takes
			// that count from its MaxDropDownItems property.
			int shown = Math.Max(1, Math.Min(8, list.items.Count));
			int w = Math.Max(Width, SlotsWidth(b) + 2 + (list.items.Count > shown ? StripW : 0));
			int h = RowH * (shown + 1) + 2;
			Point p = f.PointToClient(PointToScreen(new Point(0, Height)));
			if (p.Y + h > f.ClientSize.Height && p.Y - Height - h >= 0)
				p.Y -= Height + h;
			p.X = Math.Max(0, Math.Min(p.X, f.ClientSize.Width - w));
			list.Bounds = new Rectangle(p, new Size(w, h));
			list.shown = shown;
			list.hot = list.items.IndexOf(selected);
			list.top = 0;
			f.Controls.Add(list);
			list.BringToFront();
			list.Reveal();
			box.Focus();
		}

		void CloseUp()
		{
			if (list.Parent != null)
				list.Parent.Controls.Remove(list);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			box.Focus();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			box.SetBounds(0, 0, Math.Max(1, Width - ButtonW), Height);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.X >= Width - ButtonW)
			{
				if (list.Parent != null) CloseUp(); else DropDown();
			}
			box.Focus();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle btn = new Rectangle(Width - ButtonW, 0, ButtonW, Height);
			ControlPaint.DrawComboButton(e.Graphics, btn, Enabled && !ReadOnly ? ButtonState.Normal : ButtonState.Inactive);
		}

		/// <summary>The dropped-down list: headers, rows, the highlighted row, a scroll strip.</summary>
		internal class DropList : Control
		{
			readonly UltraCombo combo;
			internal List<UltraGridRow> items = new List<UltraGridRow>();
			internal int top, hot = -1, shown = 1;

			internal DropList(UltraCombo combo)
			{
				this.combo = combo;
				SetStyle(ControlStyles.Selectable, false);
				SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
				TabStop = false;
			}

			bool Strip { get { return items.Count > shown; } }

			internal void Reveal()
			{
				if (hot >= 0 && hot < top)
					top = hot;
				if (hot >= top + shown)
					top = hot - shown + 1;
				top = Math.Max(0, Math.Min(top, items.Count - shown));
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				g.Clear(SystemColors.Window);
				UltraGridBand b = combo.DisplayLayout.Bands[0];
				int rh = combo.RowH;
				combo.DrawHeader(g, b, 1);
				for (int i = top, y = 1 + rh; i < items.Count && i < top + shown; i++, y += rh)
					combo.DrawRow(g, items[i], y, i == hot);
				if (Strip)
					combo.DrawStrip(g, new Rectangle(Width - StripW - 1, 1 + rh, StripW, Height - rh - 2), top, items.Count, shown);
				ControlPaint.DrawBorder(g, ClientRectangle, Color.Black, ButtonBorderStyle.Solid);
			}

			int RowAt(int y)
			{
				int i = top + (y - 1 - combo.RowH) / combo.RowH;
				return y > 1 + combo.RowH && i < items.Count ? i : -1;
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				if (Strip && e.X >= Width - StripW - 1)
				{
					top = StripPos(new Rectangle(0, 1 + combo.RowH, 0, Height - combo.RowH - 2), e.Y, items.Count, shown);
					Invalidate();
					return;
				}
				int i = RowAt(e.Y);
				if (i < 0)
					return;
				combo.Choose(items[i]);
				combo.CloseUp();
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				if (Strip && e.X >= Width - StripW - 1)
				{
					if (e.Button == MouseButtons.Left)
						OnMouseDown(e);
					return;
				}
				int i = RowAt(e.Y);
				if (i >= 0 && i != hot)
				{
					hot = i;
					Invalidate();
				}
			}

			protected override void OnMouseWheel(MouseEventArgs e)
			{
				top = Math.Max(0, Math.Min(items.Count - shown, top - e.Delta / 40));
				Invalidate();
			}
		}
	}
}
