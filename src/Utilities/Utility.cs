using System;

namespace SolvoRio.SyriTia.Utilities
{
	public class Utility
	{
		//Text to a whole number; empty or non-numeric text gives 0
		public int Conv2Int(string s)
		{
			double d;
			return double.TryParse(s, out d) ? (int)d : 0;
		}
	}
}
