/*
 * Callback type through which UtraSummary hands over its per-size container counts.
 */
using System;

namespace SolvoRio.SyriTia.Operation
{
	public delegate void GridSummary(GridSummaryValue summ);
}
