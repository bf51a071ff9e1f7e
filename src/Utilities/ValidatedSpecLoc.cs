using System;
using System.Configuration;
using System.Data;
using SolvoRio.SyriTia.Sql;

namespace SolvoRio.SyriTia.Utilities
{
	/// <summary>
	/// Special locations (CFS and the like) where a container goes without a yard slot, from
	/// Ref_Special_Location of the reference database (the RefDatabase setting). refsql gets
	/// the caller's connection before OpenSpecLocation.
	/// </summary>
	public class ValidatedSpecLoc
	{
		public RefTableSql refsql = new RefTableSql();
		private DataSet dsSpecLoc = new DataSet();

		public string GetErrorMsg
		{
			get { return refsql.GetErrorMsg; }
		}

		public bool OpenSpecLocation()
		{
			return refsql.OpenTable("SPECLOC", "SELECT code FROM " + ConfigurationManager.AppSettings["RefDatabase"] + ".dbo.Ref_Special_Location", ref dsSpecLoc);
		}

		//The location is a special location's code
		public bool IsSpecialLocation(string loc)
		{
			return Find(loc, false);
		}

		//The location starts with a special location's code ("CFS1" for CFS)
		public bool IsSpecialLocation_Like(string loc)
		{
			return Find(loc, true);
		}

		private bool Find(string loc, bool bPrefix)
		{
			if (!dsSpecLoc.Tables.Contains("SPECLOC"))
				return false;
			loc = (loc ?? "").Trim().ToUpper();
			foreach (DataRow dr in dsSpecLoc.Tables["SPECLOC"].Rows)
			{
				string code = dr["code"].ToString().Trim().ToUpper();
				if (code != "" && (bPrefix ? loc.StartsWith(code) : loc == code))
					return true;
			}
			return false;
		}
	}
}
