/*
 * Callback types: refno and three integers on close; none on change.
 */
using System;

namespace SolvoRio.SyriTia.Operations.Unstuffing
{
	public delegate void OnStuffItemClosed(string refno, int n20, int n40, int n45);

	public delegate void StuffListOnChangeDeleg();
}
