using System;

namespace SolvoRio.SyriTia.Operation
{
	//Container counts per size, as UtraSummary hands them to OnSummary
	public class GridSummaryValue
	{
		public int n20 = 0;
		public int n40 = 0;
		public int n45 = 0;
	}
}
