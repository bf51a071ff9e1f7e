// Stands in for the Infragistics WinForms controls (Infragistics.Win.UltraWinGrid): the layout
// object model of UltraGrid and UltraCombo - bands, columns, groups, column filters, rows,
// cells and summaries - over the DataTable rows the control is bound to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Imitates the UltraGrid layout model over the rows of bound DataTables; bands, columns,
	/// filters and summaries are kept as plain lists and fields, and adding a filter condition or a
	/// summary calls the owning grid's DataChanged when the band has a grid.
	/// </summary>
	public enum AutoFitStyle { None, ResizeAllColumns }
	public enum AllowAddNew { Default, No, Yes }
	public enum CellClickAction { Default, Edit, RowSelect }
	public enum ShowExpansionIndicator { Default, Never, CheckOnExpand }
	public enum HeaderClickAction { Default, SortSingle, SortMulti }
	public enum RowLayoutSizing { None, Both }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows }
	public enum Activation { AllowEdit, NoEdit, Disabled }
	public enum UltraGridAction { EnterEditMode, ExitEditMode, FirstRowInBand, LastRowInBand, NextCellByTab, AboveCell, BelowCell }
	public enum SummaryType { Custom }
	public enum SummaryPosition { Default, Left, Right, UseSummaryPositionColumn }
	public enum FilterComparisionOperator { Equals, NotEquals }

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
		public UltraGridLayout Layout { get; private set; }
	}

	public class AfterSelectChangeEventArgs : EventArgs { }

	public interface ICustomSummaryCalculator
	{
		void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);
		void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
		object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
	}

	public class UltraGridOverride
	{
		public AllowAddNew AllowAddNew;
		public DefaultableBoolean AllowDelete, AllowUpdate, RowSelectors, AllowRowFiltering;
		public UIElementBorderStyle BorderStyleCell, BorderStyleRow, BorderStyleRowSelector, BorderStyleSummaryValue;
		public CellClickAction CellClickAction;
		public ShowExpansionIndicator ExpansionIndicator;
		public HeaderClickAction HeaderClickAction;
		public RowLayoutSizing AllowRowLayoutCellSizing;
		public ColumnAutoSizeMode ColumnAutoSizeMode;
		public Appearance HeaderAppearance = new Appearance(), RowAppearance = new Appearance(),
			RowAlternateAppearance = new Appearance(), SummaryFooterAppearance = new Appearance(),
			SummaryFooterCaptionAppearance = new Appearance();
	}

	public class UltraGridLayout
	{
		internal readonly UltraGridBase grid;
		public Appearance Appearance = new Appearance(), CaptionAppearance = new Appearance();
		public AutoFitStyle AutoFitStyle;
		public int MaxColScrollRegions;
		public bool UseFixedHeaders;
		public UltraGridOverride Override = new UltraGridOverride();

		internal UltraGridLayout(UltraGridBase grid)
		{
			this.grid = grid;
			Bands = new BandsCollection();
		}

		public BandsCollection Bands { get; private set; }
		public BandsCollection BandsSerializer { get { return Bands; } }
		public UIElement UIElement { get { return new UIElement(grid); } }
	}

	/// <summary>A list of layout objects found by index or, ignoring case, by key.</summary>
	public class KeyedItems<T> : IEnumerable<T> where T : class
	{
		internal List<T> items = new List<T>();
		readonly Func<T, string> key;

		internal KeyedItems(Func<T, string> key) { this.key = key; }

		public int Count { get { return items.Count; } }
		public T this[int index] { get { return items[index]; } }

		public T this[string key]
		{
			get
			{
				T t = Find(key);
				if (t == null)
					throw new ArgumentException("Key not found: " + key, "key");
				return t;
			}
		}

		internal T Find(string k)
		{
			return items.Find(t => string.Equals(key(t), k, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class BandsCollection : KeyedItems<UltraGridBand>
	{
		internal BandsCollection() : base(b => b.Key) { }
		public void Add(UltraGridBand band) { items.Add(band); }
	}

	public class UltraGridBand
	{
		internal DataTable table;
		internal DataRelation relation;
		internal UltraGridBand parent;
		internal List<UltraGridBand> kids = new List<UltraGridBand>();
		internal UltraGridBase grid;
		internal int index, depth, x0;
		internal List<Slot> slots = new List<Slot>();
		internal UltraGridColumn sortColumn;
		internal bool sortDown;

		public int ColHeaderLines = 1, LevelCount = 1;
		public bool GroupHeadersVisible = true;
		public string SummaryFooterCaption = "";
		public UltraGridOverride Override = new UltraGridOverride();

		/// <summary>
		/// The parentIndex argument is ignored in this stub, unlike Infragistics, where it names
		/// the parent band; here parent links live in internal fields set elsewhere.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			Columns = new ColumnsCollection();
			Groups = new GroupsCollection(this);
			Summaries = new SummarySettingsCollection(this);
			ColumnFilters = new ColumnFiltersCollection(this);
		}

		public string Key { get; internal set; }
		public int Index { get { return index; } }
		public ColumnsCollection Columns { get; private set; }
		public GroupsCollection Groups { get; private set; }
		public SummarySettingsCollection Summaries { get; private set; }
		public ColumnFiltersCollection ColumnFilters { get; private set; }

		internal bool Grouped { get { return LevelCount > 1 && Groups.Count > 0; } }

		/// <summary>Makes the columns follow the table's, keeping the settings of those it had.</summary>
		internal void SyncColumns()
		{
			var cols = new List<UltraGridColumn>();
			foreach (DataColumn dc in table.Columns)
			{
				UltraGridColumn c = Columns.Find(dc.ColumnName) ?? new UltraGridColumn(this, cols.Count);
				c.Key = dc.ColumnName;
				c.index = cols.Count;
				cols.Add(c);
			}
			Columns.items = cols;
		}

		internal bool Passes(UltraGridRow row)
		{
			foreach (ColumnFilter f in ColumnFilters)
			{
				UltraGridColumn c = Columns.Find(f.key);
				if (c == null)
					continue;
				object v = row.Cells[c.Index].Value;
				foreach (FilterCondition fc in f.FilterConditions)
					if (Same(v, fc.value) != (fc.op == FilterComparisionOperator.Equals))
						return false;
			}
			return true;
		}

		/// <summary>Loose equality: DBNull only equals DBNull, bits match 1/0/true/false, text ignores case and padding.</summary>
		internal static bool Same(object a, object b)
		{
			bool na = a == null || a is DBNull, nb = b == null || b is DBNull;
			if (na || nb)
				return na == nb;
			if (a is bool || b is bool)
			{
				bool x = (bool)(a is bool ? a : b);
				string s = Convert.ToString(a is bool ? b : a, CultureInfo.InvariantCulture).Trim().ToLowerInvariant();
				return s == "1" || s == "true" ? x : (s == "0" || s == "false") && !x;
			}
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture).Trim(),
				Convert.ToString(b, CultureInfo.InvariantCulture).Trim(), StringComparison.OrdinalIgnoreCase);
		}
	}

	internal class Slot
	{
		public UltraGridColumn Col;
		public int X, W, Level;
	}

	public class ColumnsCollection : KeyedItems<UltraGridColumn>
	{
		internal ColumnsCollection() : base(c => c.Key) { }
	}

	public class ColumnHeader
	{
		public string Caption;
		public int VisiblePosition;
	}

	public class UltraGridColumn
	{
		internal int index, groupPos = -1, level;
		readonly UltraGridBand band;

		public bool Hidden;
		public int Width;
		public string Format = "";
		public Activation CellActivation;

		internal UltraGridColumn(UltraGridBand band, int index)
		{
			this.band = band;
			this.index = index;
			Header = new ColumnHeader { VisiblePosition = index };
		}

		public string Key { get; internal set; }
		public int Index { get { return index; } }
		public UltraGridBand Band { get { return band; } }
		public ColumnHeader Header { get; private set; }
	}

	public class GroupsCollection : KeyedItems<UltraGridGroup>
	{
		readonly UltraGridBand band;

		internal GroupsCollection(UltraGridBand band) : base(g => g.Key) { this.band = band; }

		/// <summary>
		/// The caption argument is ignored in this stub, unlike Infragistics, where it becomes the
		/// text of the group's header.
		/// </summary>
		public UltraGridGroup Add(string key, string caption)
		{
			UltraGridGroup g = new UltraGridGroup(key);
			items.Add(g);
			return g;
		}

		public void Clear()
		{
			items.Clear();
			foreach (UltraGridColumn c in band.Columns)
				c.groupPos = -1;
		}
	}

	public class UltraGridGroup
	{
		internal UltraGridGroup(string key)
		{
			Key = key;
			Columns = new GroupColumnsCollection();
		}

		public string Key { get; private set; }
		public GroupColumnsCollection Columns { get; private set; }
	}

	/// <summary>Places columns in a group: a position within a row level.</summary>
	public class GroupColumnsCollection
	{
		/// <summary>
		/// This stub keeps no list of a group's columns and only records the position and level on
		/// the column itself, unlike Infragistics, where the column joins the group's Columns
		/// collection.
		/// </summary>
		public void Add(UltraGridColumn column, int visiblePosition, int level)
		{
			column.groupPos = visiblePosition;
			column.level = level;
		}
	}

	public class ColumnFiltersCollection : KeyedItems<ColumnFilter>
	{
		readonly UltraGridBand band;

		internal ColumnFiltersCollection(UltraGridBand band) : base(f => f.key) { this.band = band; }

		public new ColumnFilter this[string key]
		{
			get
			{
				if (band.Columns.Find(key) == null)
					throw new ArgumentException("Key not found: " + key, "key");
				ColumnFilter f = Find(key);
				if (f == null)
					items.Add(f = new ColumnFilter(band, key));
				return f;
			}
		}
	}

	public class ColumnFilter
	{
		internal readonly string key;

		internal ColumnFilter(UltraGridBand band, string key)
		{
			this.key = key;
			FilterConditions = new FilterConditionsCollection(band);
		}

		public FilterConditionsCollection FilterConditions { get; private set; }
	}

	public class FilterConditionsCollection : IEnumerable<FilterCondition>
	{
		readonly UltraGridBand band;
		readonly List<FilterCondition> items = new List<FilterCondition>();

		internal FilterConditionsCollection(UltraGridBand band) { this.band = band; }

		public FilterCondition Add(FilterComparisionOperator comparisionOperator, object compareValue)
		{
			FilterCondition fc = new FilterCondition { op = comparisionOperator, value = compareValue };
			items.Add(fc);
			if (band.grid != null)
				band.grid.DataChanged();
			return fc;
		}

		public IEnumerator<FilterCondition> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class FilterCondition
	{
		internal FilterComparisionOperator op;
		internal object value;
	}

	public class SummarySettingsCollection : IEnumerable<SummarySettings>
	{
		readonly UltraGridBand band;
		readonly List<SummarySettings> items = new List<SummarySettings>();

		internal SummarySettingsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return items.Count; } }

		/// <summary>
		/// The summaryPositionColumn argument is ignored in this stub, unlike Infragistics, which
		/// shows the summary under that column when the position is UseSummaryPositionColumn.
		/// </summary>
		public SummarySettings Add(SummaryType summaryType, ICustomSummaryCalculator customSummaryCalculator,
			UltraGridColumn sourceColumn, SummaryPosition summaryPosition, UltraGridColumn summaryPositionColumn)
		{
			SummarySettings s = new SummarySettings
			{
				CustomSummaryCalculator = customSummaryCalculator,
				SourceColumn = sourceColumn,
				SummaryPosition = summaryPosition
			};
			items.Add(s);
			if (band.grid != null)
				band.grid.DataChanged();
			return s;
		}

		public IEnumerator<SummarySettings> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class SummarySettings
	{
		public ICustomSummaryCalculator CustomSummaryCalculator;
		public UltraGridColumn SourceColumn;
		public SummaryPosition SummaryPosition;
		public string DisplayFormat = "{0}";
		public Appearance Appearance = new Appearance();
	}

	public class SummaryValue
	{
		internal SummaryValue(SummarySettings settings, string text)
		{
			SummarySettings = settings;
			SummaryText = text;
		}

		public SummarySettings SummarySettings { get; private set; }
		public string SummaryText { get; private set; }
	}

	public class SummaryValuesCollection : IEnumerable<SummaryValue>
	{
		internal readonly List<SummaryValue> items = new List<SummaryValue>();
		public int Count { get { return items.Count; } }
		public IEnumerator<SummaryValue> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		internal readonly List<UltraGridRow> items;

		internal RowsCollection(List<UltraGridRow> items)
		{
			this.items = items;
			SummaryValues = new SummaryValuesCollection();
		}

		public int Count { get { return items.Count; } }
		public UltraGridRow this[int index] { get { return items[index]; } }
		public SummaryValuesCollection SummaryValues { get; private set; }
		public IEnumerator<UltraGridRow> GetEnumerator() { return items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
	}

	public class UltraGridRow
	{
		internal readonly DataRow row;
		internal readonly UltraGridBand band;
		internal object[] snap;
		internal UltraGridRow parent;
		internal List<RowsCollection> children = new List<RowsCollection>();
		internal bool expanded, filteredOut;
		internal int index;

		internal UltraGridRow(UltraGridBand band, DataRow row)
		{
			this.band = band;
			this.row = row;
			Cells = new CellsCollection(this);
		}

		public UltraGridBand Band { get { return band; } }
		public CellsCollection Cells { get; private set; }

		internal bool HasChildren
		{
			get { return children.Exists(rc => rc.items.Exists(r => !r.filteredOut)); }
		}
	}

	public class CellsCollection
	{
		readonly UltraGridRow row;
		readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row) { this.row = row; }

		public UltraGridCell this[int index] { get { return Cell(row.band.Columns[index]); } }
		public UltraGridCell this[string key] { get { return Cell(row.band.Columns[key]); } }

		UltraGridCell Cell(UltraGridColumn c)
		{
			UltraGridCell cell;
			if (!cells.TryGetValue(c, out cell))
				cells[c] = cell = new UltraGridCell(row, c);
			return cell;
		}
	}

	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}

		public UltraGridRow Row { get; private set; }
		public UltraGridColumn Column { get; private set; }

		/// <summary>The row's field; a row taken out of its table keeps the values it showed last.</summary>
		public object Value
		{
			get
			{
				DataRow dr = Row.row;
				if (dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Deleted)
					return Row.snap != null && Column.Index < Row.snap.Length ? Row.snap[Column.Index] : DBNull.Value;
				return dr[Column.Key];
			}
			set { Row.row[Column.Key] = value ?? DBNull.Value; }
		}

		/// <summary>The value as shown, with the column's Format.</summary>
		public string Text
		{
			get
			{
				object v = Value;
				if (v == null || v is DBNull)
					return "";
				IFormattable f = v as IFormattable;
				if (f != null && !string.IsNullOrEmpty(Column.Format))
					try { return f.ToString(Column.Format, CultureInfo.CurrentCulture); }
					catch (FormatException) { }
				return Convert.ToString(v, CultureInfo.CurrentCulture);
			}
		}
	}
}
