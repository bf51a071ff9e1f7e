/*
 * Fills reference lists into the caller's DataSet, or into dsUser for VESSEL, through SqlBaseLib's
 * OpenTable and FillTable on the inherited connection, which must be opened or set first. Fixed
 * SQL text goes through Open, which swaps the literal database names KPCREFTABLE and KPCEGATEWAY
 * for the RefDatabase and GatewaySqlDatabase settings. Queries that need a parameter build a
 * SqlCommand and name the database directly, since FillTable skips that swap. The running number
 * and the user log run their own commands. Every method returns false on failure with the message
 * in GetErrorMsg.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Sql
{
    /// <summary>
    /// Reference lists for the screens' combos and lookups (traders, ship calls, vessels,
    /// containers in the yard, box operators, cargo, packages, ports), the voucher running number
    /// and the user log.
    /// </summary>
    public class RefTableSql : SqlBaseLib
    {
        public DataSet dsUser = new DataSet("REF");
        /// <summary>
        /// When a setting is absent, the literal name in the SQL text is kept.
        /// </summary>
        private string sRefDb = ConfigurationManager.AppSettings["RefDatabase"] ?? "KPCREFTABLE";
        private string sGateDb = ConfigurationManager.AppSettings["GatewaySqlDatabase"] ?? "KPCEGATEWAY";

        /// <summary>
        /// Ends with FROM so the caller appends the table; the aliases give VESSEL the columns SCN,
        /// VSL_ID, Name, SA, ETA and ETD.
        /// </summary>
        private const string SCN_COLS = "SELECT s.scn_no AS SCN, s.vsl_id AS VSL_ID, s.vsl_name AS Name, s.agent_code AS SA, s.eta AS ETA, s.etd AS ETD FROM ";
        private const string CONT_COLS = "SELECT d.containerno AS Code, d.location AS Location, d.[size], d.operator AS name, d.cycleno, d.status AS Status FROM contCurrentCY d ";

        private bool Open(string TableName, string sql, DataSet ds)
        {
            // The swap is plain text replacement, so it rewrites every occurrence of those names
            // in the text, including any inside a caller's filter or fields.
            return OpenTable(TableName, sql.Replace("KPCREFTABLE", sRefDb).Replace("KPCEGATEWAY", sGateDb), ref ds);
        }

        //Ship calls: SCN, vessel, agent, ETA/ETD
        public bool OpenShipMoveIn(DataSet ds)
        {
            return Open("SHIPMOVEIN", "SELECT s.scn_no AS Code, s.vsl_name AS Name, s.agent_code AS SA, s.vsl_id AS vessel_ID, s.eta AS ETA, s.etd AS ETD " +
                "FROM KPCEGATEWAY.dbo.master_scn s ORDER BY s.eta DESC", ds);
        }

        //dsUser VESSEL: the ship call scn, keyed on SCN
        public bool OpenVessel(string scn)
        {
            // sGateDb is inserted directly because FillTable does not apply Open's replacement.
            SqlCommand cmd = new SqlCommand(SCN_COLS + sGateDb + ".dbo.master_scn s WHERE s.scn_no = @scn");
            // A null scn is sent as DBNull; since NULL equals nothing in SQL, VESSEL then comes
            // back empty.
            cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10)).Value = (object)scn ?? DBNull.Value;
            // The key is set only when the fill succeeded, because && skips SetVesselKey after a
            // failure.
            return FillTable("VESSEL", cmd, dsUser) && SetVesselKey();
        }

        //dsUser VESSEL for a filter on its columns (e.g. "where scn = '...'")
        public bool OpenVessels(string Filter)
        {
            // The subquery lets Filter use the aliased names, such as SCN, instead of the
            // master_scn columns.
            return Open("VESSEL", "SELECT * FROM (" + SCN_COLS + "KPCEGATEWAY.dbo.master_scn s) v " + Filter, dsUser) && SetVesselKey();
        }

        private bool SetVesselKey()
        {
            DataTable dt = dsUser.Tables["VESSEL"];
            // With SCN as the primary key, callers can look up a ship call with Rows.Find.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["SCN"] };
            return true;
        }

        public bool OpenVesselIn(DataSet ds)
        {
            return Open("VesselIn", "SELECT vsl_id AS Code, vsl_name AS Name FROM KPCEGATEWAY.dbo.master_vessel ORDER BY vsl_name", ds);
        }

        //Containers in the yard; AndClause is the caller's condition on contCurrentCY d
        public bool OpenRefCurrentContainerTable(string AndClause, DataSet ds)
        {
            // AndClause follows an existing WHERE, so it must begin with AND, e.g. " AND d.status
            // = 'MT'".
            return Open("CONTAINER", CONT_COLS + "WHERE d.containerno <> '' " + AndClause + " ORDER BY d.containerno", ds);
        }

        //Empty containers in the yard for the ship call scn
        public bool OpenCurrentContainerTableMT_Export(string scn, DataSet ds)
        {
            SqlCommand cmd = new SqlCommand(CONT_COLS + "WHERE d.status = 'MT' AND d.scn = @scn ORDER BY d.containerno");
            cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10)).Value = (object)scn ?? DBNull.Value;
            return FillTable("CONTAINERCY", cmd, ds);
        }

        //Full containers in the yard, whatever their ship call
        public bool OpenCurrentContainerTableFLLWithoutSCN(DataSet ds)
        {
            return Open("CONTAINERCY", CONT_COLS + "WHERE d.status = 'FCL' ORDER BY d.containerno", ds);
        }

        public bool OpenBoxOperator(DataSet ds)
        {
            return Open("BOXOPERATOR", "SELECT code AS Code, boxoperator AS Name FROM KPCREFTABLE.dbo.BoxOperator ORDER BY code", ds);
        }

        public bool OpenPackageType(DataSet ds)
        {
            return Open("PACKAGETYPE", "SELECT code AS Code, description AS Name FROM KPCREFTABLE.dbo.Ref_PackageType ORDER BY code", ds);
        }

        public bool OpenOPRCargo(DataSet ds)
        {
            return Open("OPRCARGO", "SELECT code, description AS Name FROM KPCREFTABLE.dbo.OPR_Cargo ORDER BY code", ds);
        }

        public bool OpenCountryPort(DataSet ds)
        {
            return Open("COUNTRYPORT", "SELECT port_code AS Code, port_name AS Name, country FROM KPCREFTABLE.dbo.Ref_CountryPort ORDER BY port_code", ds);
        }

        //Reference numbers of the stuffing vouchers
        public bool OpenRefNoStuffing(DataSet ds)
        {
            // This and OpenRefChgContStatus both fill REFNO with doc_no, scn and refno (docRefNo
            // is aliased to doc_no), so the second call refills the same table.
            return Open("REFNO", "SELECT DISTINCT doc_no, scn, refno FROM STUFFHDR WHERE doc_no <> '' ORDER BY doc_no", ds);
        }

        //Reference numbers of the change status vouchers
        public bool OpenRefChgContStatus(DataSet ds)
        {
            return Open("REFNO", "SELECT DISTINCT docRefNo AS doc_no, scn, refno FROM CHGSTATUSHDR WHERE docRefNo <> '' ORDER BY docRefNo", ds);
        }

        public bool OpenContAgent(DataSet ds)
        {
            return Open("CONTAGENT", "SELECT code AS Code, name AS Name FROM KPCREFTABLE.dbo.Ref_ContAgent ORDER BY code", ds);
        }

        //TRADER: Name, Code, Short_Name
        public bool OpenTrader(DataSet ds)
        {
            // Plain TRADER with the three fixed columns only; the Fields overload fills TRADER1 so
            // both lists can sit in one DataSet.
            return OpenTrader(ds, "", "", "TRADER");
        }

        //TRADER1: Name, Code, Short_Name and the caller's extra columns (",ah_code" puts ah_code at index 3)
        public bool OpenTrader(DataSet ds, string Fields)
        {
            return OpenTrader(ds, "", Fields, "TRADER1");
        }

        //TRADER: Name, Code, Short_Name and the caller's extra columns (",sa,ah_code"), rows by the caller's filter
        public bool OpenTrader(DataSet ds, string Filter, string Fields)
        {
            return OpenTrader(ds, Filter, Fields, "TRADER");
        }

        private bool OpenTrader(DataSet ds, string Filter, string Fields, string TableName)
        {
            // Fields follows Short_Name, so it must start with a comma; Filter comes before ORDER
            // BY, so it is a WHERE clause or empty.
            return Open(TableName, "SELECT trader_name AS Name, trader_code AS Code, short_name AS Short_Name " + Fields +
                " FROM KPCREFTABLE.dbo.ref_trader_profile " + Filter + " ORDER BY trader_name", ds);
        }

        //Next voucher number: SERV row of RunningNo, incremented, as Prefix + 6 digits (e.g. SV000001)
        public bool GetServRunno(ref string RunNo)
        {
            // One batch increments and then reads, so the number returned is the one just taken;
            // the UPDATE yields no result set, so the reader's first result is the SELECT.
            SqlCommand cmd = new SqlCommand("UPDATE RunningNo SET LastNo = LastNo + 1 WHERE Code = @code; " +
                "SELECT Prefix, LastNo FROM RunningNo WHERE Code = @code", GetConnection);
            cmd.Parameters.Add(new SqlParameter("@code", SqlDbType.NVarChar, 10)).Value = "SERV";
            try
            {
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    // No SERV row means the UPDATE changed nothing and the SELECT returns no row.
                    if (!dr.Read())
                    {
                        SetErrorMsg = "No running number SERV in RunningNo";
                        return false;
                    }
                    // Prefix "SV" and LastNo 42 give "SV000042"; numbers above 999999 simply get
                    // more digits.
                    RunNo = dr["Prefix"].ToString().Trim() + Convert.ToInt32(dr["LastNo"]).ToString("000000");
                }
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        public bool UpdateUserLogs(string Module, string Text)
        {
            SqlCommand cmd = new SqlCommand("INSERT INTO UserLogs(LogDate, UserID, Module, Description) VALUES (@LogDate, @UserID, @Module, @Description)", GetConnection);
            // The log time is the local clock of this machine and the user is its Windows login
            // name.
            cmd.Parameters.Add(new SqlParameter("@LogDate", SqlDbType.DateTime)).Value = DateTime.Now;
            cmd.Parameters.Add(new SqlParameter("@UserID", SqlDbType.NVarChar, 20)).Value = Environment.UserName;
            cmd.Parameters.Add(new SqlParameter("@Module", SqlDbType.NVarChar, 50)).Value = Module;
            cmd.Parameters.Add(new SqlParameter("@Description", SqlDbType.NVarChar, 255)).Value = Text;
            try
            {
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }
    }
}
