using System;

namespace SolvoRio.SyriTia.Yard
{
	/// <summary>
	/// Yard location codes: block + 2-digit bay + 2-digit row + 1-digit tier, e.g. "A01021". A
	/// 20-foot slot has an odd bay; a 40-foot location has the even bay between its two slots
	/// ("A02021" covers A01021 and A03021).
	/// </summary>
	public class YardUtil
	{
		//The 40-foot location starting at a 20-foot slot: "A01021" -> "A02021"
		public static string Get40Location(string loc)
		{
			string blk, row, tier;
			int bay;
			if (!Split(loc, out blk, out bay, out row, out tier))
				return loc;
			return Code(blk, (bay % 2 == 1) ? bay + 1 : bay, row, tier);
		}

		//The two 20-foot slots of a 40-foot location: "A02021" -> "A01021", "A03021"
		public static void Get40PyhsicalLocation(string loc, ref string right, ref string left)
		{
			string blk, row, tier;
			int bay;
			if (!Split(loc, out blk, out bay, out row, out tier))
				return;
			right = Code(blk, bay - 1, row, tier);
			left = Code(blk, bay + 1, row, tier);
		}

		//Splits a 20-foot slot into its parts; near is the slot in the next odd bay (same row and tier)
		public static bool GetNearbyLocation(string loc, ref string blk, ref string bay, ref string row, ref string tier, ref string near)
		{
			string b, r, t;
			int y;
			if (!Split(loc, out b, out y, out r, out t) || y % 2 == 0)
				return false;
			blk = b;
			bay = y.ToString("00");
			row = r;
			tier = t;
			near = Code(b, y + 2, r, t);
			return true;
		}

		//newLoc is the slot right on top of oldLoc
		public static bool IsLocationJustAbove(string oldLoc, string newLoc)
		{
			string b1, r1, t1, b2, r2, t2;
			int y1, y2;
			return Split(oldLoc, out b1, out y1, out r1, out t1) && Split(newLoc, out b2, out y2, out r2, out t2)
				&& b1 == b2 && y1 == y2 && r1 == r2 && int.Parse(t2) == int.Parse(t1) + 1;
		}

		private static bool Split(string loc, out string blk, out int bay, out string row, out string tier)
		{
			loc = (loc ?? "").Trim().ToUpper();
			int n = loc.Length - 5;
			blk = n > 0 ? loc.Substring(0, n) : "";
			bay = 0;
			row = n > 0 ? loc.Substring(n + 2, 2) : "";
			tier = n > 0 ? loc.Substring(n + 4) : "";
			int i;
			return n > 0 && int.TryParse(loc.Substring(n, 2), out bay) && int.TryParse(row, out i) && int.TryParse(tier, out i);
		}

		private static string Code(string blk, int bay, string row, string tier)
		{
			return blk + bay.ToString("00") + row + tier;
		}
	}
}
