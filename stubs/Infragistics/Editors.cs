// Stands in for the Infragistics WinForms controls: UltraButton (Infragistics.Win.Misc),
// UltraNumericEditor (Infragistics.Win.UltraWinEditors) and UltraMaskedEdit
// (Infragistics.Win.UltraWinMaskedEdit), each on the plain WinForms control it resembles.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		public Appearance Appearance = new Appearance(), HotTrackAppearance = new Appearance();
		public UIElementButtonStyle ButtonStyle;
		public bool HotTracking;
	}
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
	public enum MaskMode { Raw }

	public class UltraMaskedEdit : TextBox, ISupportInitialize
	{
		public bool Nullable = true;

		/// <summary>The text; DBNull when it is empty and the editor is Nullable.</summary>
		public object Value
		{
			get { return Text == "" && Nullable ? (object)DBNull.Value : Text; }
			set { Text = value == null || value is DBNull ? "" : value.ToString(); }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public enum NumericType { Double }

	public class UltraNumericEditor : TextBox, ISupportInitialize
	{
		public Appearance Appearance = new Appearance(), ButtonAppearance = new Appearance();
		public UltraWinMaskedEdit.MaskMode MaskDisplayMode;
		public string MaskInput = "";
		public bool Nullable;
		public NumericType NumericType;

		public UltraNumericEditor()
		{
			TextAlign = HorizontalAlignment.Right;
			Text = "0";
		}

		/// <summary>
		/// The number typed, as a double (every editor of the screens is NumericType.Double); an
		/// empty box gives DBNull when Nullable, else 0.
		/// </summary>
		public object Value
		{
			get
			{
				double d;
				if (Text.Trim() == "")
				{
					if (Nullable)
						return DBNull.Value;
					d = 0;
				}
				else if (!double.TryParse(Text, NumberStyles.Any, CultureInfo.CurrentCulture, out d))
					d = 0;
				return d;
			}
			set { Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture); }
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && ".,-".IndexOf(e.KeyChar) < 0)
				e.Handled = true;
			base.OnKeyPress(e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
