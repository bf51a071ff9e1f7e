using System;

namespace SolvoRio.SyriTia.Utilities
{
	/// <summary>
	/// Cell and editor values (object, DBNull or null) as typed values: null, DBNull and empty or
	/// unreadable text give "", 0, 0 and DateTime.MinValue.
	/// </summary>
	public class InfraCellValueUtil
	{
		public static string GetStringVal(object val)
		{
			return (val == null || val == DBNull.Value) ? "" : val.ToString();
		}

		public static int GetIntVal(object val)
		{
			return (int)GetDoubleVal(val);
		}

		public static double GetDoubleVal(object val)
		{
			double d;
			return double.TryParse(GetStringVal(val), out d) ? d : 0;
		}

		public static DateTime GetDateVal(object val)
		{
			if (val is DateTime)
				return (DateTime)val;
			DateTime dt;
			return DateTime.TryParse(GetStringVal(val), out dt) ? dt : DateTime.MinValue;
		}
	}
}
