// Stands in for the Infragistics WinForms controls (Infragistics.Win): appearance and the
// layout enums the designer code sets, which are accepted and mostly do nothing, and the
// UIElement that tells the grid row under a point.
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum UIElementBorderStyle { Default, None, Dotted }
	public enum UIElementButtonStyle { Default, WindowsXPCommandButton, WindowsVista }
	public enum EmbeddableElementDisplayStyle { Default, Office2000, Office2007 }
	public enum HAlign { Default, Left }

	public class FontData
	{
		public DefaultableBoolean Bold;
		public string BoldAsString;
	}

	public class Appearance
	{
		public Color BackColor, BackColor2, ForeColor, BackColorDisabled;
		public HAlign TextHAlign;
		public FontData FontData = new FontData();
	}

	/// <summary>
	/// A spot of a grid: ElementFromPoint gives the spot under a client point, GetContext the
	/// row, cell, column or band there (null where there is none).
	/// </summary>
	public class UIElement
	{
		readonly UltraWinGrid.UltraGridBase grid;
		readonly object[] context;

		internal UIElement(UltraWinGrid.UltraGridBase grid, params object[] context)
		{
			this.grid = grid;
			this.context = context;
		}

		public UIElement ElementFromPoint(Point point)
		{
			return grid.ElementAt(point);
		}

		public object GetContext(Type type)
		{
			foreach (object o in context)
				if (o != null && type.IsInstanceOfType(o))
					return o;
			return null;
		}
	}
}

namespace Infragistics.Win.Layout
{
	// The screens only name this namespace in a using directive.
	internal class NamespaceHolder { }
}
