/*
 * Callback types: scn, refno and three integers on close; none on change.
 */
using System;

namespace SolvoRio.SyriTia.Operations.Stuffing
{
	public delegate void OnStuffItemClosed(string scn, string refno, int n20, int n40, int n45);

	public delegate void StuffListOnChangeDeleg();
}
