using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Sql
{
    /// <summary>
    /// Yard blocks (LOCATIONBLK: block, bay, row, tier, maxslots) and the check that a yard slot
    /// can take a container. A slot code is block + 2-digit odd bay + 2-digit row + tier
    /// ("A01021"); a 40-foot container stands at the even bay between its two slots ("A02021"
    /// holds A01021 and A03021).
    /// </summary>
    public class LocationSql : SqlBaseLib
    {
        public DataSet dsUser = new DataSet("LocationCY");

        public bool OpenLocationBlock()
        {
            return OpenTable("LOCATIONBLK", "SELECT [block], bay, [row], tier, maxslots FROM LocationBlock ORDER BY [block]", ref dsUser);
        }

        public bool CheckValidLocationForLoad20(string Location, string Block, string Row, string BookRef)
        {
            return CheckSlots(new string[] { Location });
        }

        //Location and NearLocation are the two slots of the 40-foot box
        public bool CheckValidLocationForLoad40(string Location, string Tier, string Block, string Row, string NearLocation, string BookRef)
        {
            return CheckSlots(new string[] { Location, NearLocation });
        }

        //Each slot lies in its block's bays, rows and tiers and above tier 1 stands on a container;
        //whether another container holds it is UDF_CheckValidCYLoc's check (StuffSql.CheckValidCYLocSqlCmd)
        private bool CheckSlots(string[] slots)
        {
            string blk;
            int bay, row, tier;
            try
            {
                if (!SplitLoc(slots[0], out blk, out bay, out row, out tier))
                    return Refuse(slots[0]);
                DataTable dtBlk = Query("SELECT bay, [row], tier FROM LocationBlock WHERE [block] = @blk", blk);
                if (dtBlk.Rows.Count == 0)
                    return Refuse(slots[0]);
                int nBay = Convert.ToInt32(dtBlk.Rows[0]["bay"]), nRow = Convert.ToInt32(dtBlk.Rows[0]["row"]), nTier = Convert.ToInt32(dtBlk.Rows[0]["tier"]);

                HashSet<string> taken = new HashSet<string>();
                foreach (DataRow dr in Query("SELECT location FROM contCurrentCY WHERE location LIKE @blk", blk + "%").Rows)
                {
                    string b;
                    int y, r, t;
                    if (!SplitLoc(dr["location"].ToString(), out b, out y, out r, out t) || b != blk)
                        continue;
                    if (y % 2 == 0)
                    {
                        taken.Add(Slot(b, y - 1, r, t));
                        taken.Add(Slot(b, y + 1, r, t));
                    }
                    else
                        taken.Add(Slot(b, y, r, t));
                }

                foreach (string slot in slots)
                {
                    string b;
                    if (!SplitLoc(slot, out b, out bay, out row, out tier) || b != blk || bay % 2 == 0
                        || bay < 1 || bay > nBay || row < 1 || row > nRow || tier < 1 || tier > nTier
                        || (tier > 1 && !taken.Contains(Slot(b, bay, row, tier - 1))))
                        return Refuse(slot);
                }
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        private bool Refuse(string slot)
        {
            SetErrorMsg = "Invalid Yard Location " + slot;
            return false;
        }

        private DataTable Query(string sql, string blk)
        {
            SqlCommand cmd = new SqlCommand(sql, GetConnection);
            cmd.Parameters.Add(new SqlParameter("@blk", SqlDbType.NVarChar, 10)).Value = blk;
            DataTable dt = new DataTable();
            new SqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        private static string Slot(string blk, int bay, int row, int tier)
        {
            return blk + bay.ToString("00") + row.ToString("00") + tier.ToString();
        }

        private static bool SplitLoc(string loc, out string blk, out int bay, out int row, out int tier)
        {
            loc = (loc ?? "").Trim().ToUpper();
            blk = loc.Length > 5 ? loc.Substring(0, loc.Length - 5) : "";
            bay = row = tier = 0;
            return blk != "" && int.TryParse(loc.Substring(loc.Length - 5, 2), out bay)
                && int.TryParse(loc.Substring(loc.Length - 3, 2), out row) && int.TryParse(loc.Substring(loc.Length - 1), out tier);
        }
    }
}
