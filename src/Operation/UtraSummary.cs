using System;
using Infragistics.Win.UltraWinGrid;
using SolvoRio.SyriTia.Utilities;

namespace SolvoRio.SyriTia.Operation
{
	/// <summary>
	/// Custom summary over a grid's SIZE column: counts the 20, 40 and 45 foot rows, raises
	/// OnSummary with the counts and gives the total as the summary's value.
	/// </summary>
	public class UtraSummary : ICustomSummaryCalculator
	{
		public event GridSummary OnSummary;
		private GridSummaryValue summ = new GridSummaryValue();

		public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
		{
			summ = new GridSummaryValue();
		}

		public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
		{
			switch (InfraCellValueUtil.GetIntVal(row.Cells[summarySettings.SourceColumn.Key].Value))
			{
				case 20: summ.n20++; break;
				case 40: summ.n40++; break;
				case 45: summ.n45++; break;
			}
		}

		public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
		{
			if (OnSummary != null)
				OnSummary(summ);
			return summ.n20 + summ.n40 + summ.n45;
		}
	}
}
