/*
 * Declares ContListOnChangeDeleg, a delegate type that takes no arguments and returns nothing.
 */
using System;

namespace SolvoRio.SyriTia.Operations.ChangeStatus
{
	public delegate void ContListOnChangeDeleg();
}
