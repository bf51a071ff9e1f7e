using System;
using Infragistics.Win.UltraWinGrid;

namespace SolvoRio.SyriTia.Utilities
{
	public class InfraComboxUtil
	{
		//Validated handler of an UltraCombo: a text that matches no row of its list is cleared
		public static void UtralCombo_Validated(object sender, System.EventArgs e)
		{
			UltraCombo cmb = sender as UltraCombo;
			if (cmb != null && cmb.SelectedRow == null && cmb.Text.Trim() != "")
				cmb.Value = null;
		}
	}
}
