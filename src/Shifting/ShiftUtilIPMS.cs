/*
 * Moves shipping miscellaneous header and detail records between a DataSet and the IPMS SQL Server
 * database through one shared SqlDataAdapter. A caller opens the connection from app settings and
 * loads each table into dsSet with the Open…TB methods, then edits rows. It then calls the header
 * or detail Update method, which only points the adapter's update and insert commands at that
 * table, and finally calls UpdateTB to write the changes. Header and detail setup reuse the same
 * two command objects and the same adapter, so each setup call and its UpdateTB must run as a pair
 * before switching to the other table. The GL period lookup fills its own table in dsSet for a
 * given document date.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Configuration;

using SolvoRio.MSSqlConnect;
using System.Data.SqlClient;
using ra.StandardUI;

namespace SolvoRio.SyriTia.Operations.Shifting
{
    #region ShiftUtilIPMS
    /// <summary>
    /// Builds on SqlBaseLib and uses its connection properties, OpenSqlConnection, GetConnection,
    /// OpenTable, FillTable and error message members.
    /// </summary>
    public class ShiftUtilIPMS : SqlBaseLib
    {
        #region IPMS
        #region private variables
        /// <summary>
        /// Shared by header and detail setup: each Set…SqlCommand call rewrites this command's text
        /// and parameters, so only the most recently configured table can be saved.
        /// </summary>
        private SqlCommand cmdUpdate = new SqlCommand();
        private SqlCommand cmdInsert = new SqlCommand();
        private SqlCommand cmdDelete = new SqlCommand();
        /// <summary>
        /// Its InsertCommand and UpdateCommand are reassigned by each setup call. No DeleteCommand
        /// is assigned, so rows deleted from a table in dsSet cannot be written through UpdateTB.
        /// </summary>
        private SqlDataAdapter ad = new SqlDataAdapter();

        /// <summary>
        /// These settings are read once when the object is created; a missing key leaves its field
        /// null, and that null is then passed on as the connection setting.
        /// </summary>
        private string SqlServerIPMS = System.Configuration.ConfigurationManager.AppSettings["SqlServerIPMS"];
        private string SqlDatabaseIPMS = System.Configuration.ConfigurationManager.AppSettings["SqlDatabaseIPMS"];
        private string SqlUserIDIPMS = System.Configuration.ConfigurationManager.AppSettings["UserIDIPMS"];
        private string SqlPasswordIPMS = System.Configuration.ConfigurationManager.AppSettings["PasswordIPMS"];
        /// <summary>
        /// Company code sent as the parameter of the GL period query.
        /// </summary>
        private string sCompCode = System.Configuration.ConfigurationManager.AppSettings["Company_code"];
        private string sBankCode = System.Configuration.ConfigurationManager.AppSettings["Bank_code"];
        #endregion

        #region public variables
        /// <summary>
        /// Holds every table loaded here under its table name; UpdateTB writes back the table named
        /// by its argument.
        /// </summary>
        public DataSet dsSet = new DataSet();
        #endregion
        #region public methods
        /// <summary>
        /// OpenConnectionIPMSforShift
        /// </summary>
        public bool OpenConnectionIPMSforShift()
        {
            // The base connection properties are set first so that OpenSqlConnection, called next,
            // gets the IPMS server, database and credentials.
            SqlDatabaseName = SqlDatabaseIPMS;
            SqlServerName = SqlServerIPMS;
            SqlUserName = SqlUserIDIPMS;
            SqlUserPass = SqlPasswordIPMS;

            if (!OpenSqlConnection())
                return false;

            return true;
        }

        /// <summary>
        /// UpdateIPMS_BL_SHP_MISC_HDR_FILE
        /// </summary>
        public bool UpdateIPMS_BL_SHP_MISC_HDR_FILE()
        {
            // Only configures the adapter for the header table and always returns true. Nothing is
            // written until UpdateTB("BL_SHP_MISC_HDR_FILE") runs afterwards.
            SetShiftFileSqlCommand();
         
            return true;
        }
        /// <summary>
        /// SetShiftFileSqlCommand
        /// </summary>
        private void SetShiftFileSqlCommand()
        {
            // The WHERE clause matches the row's original company code and document number. A row
            // whose key columns were edited still finds its stored record, and the SET list can
            // then change the key.
            cmdUpdate.CommandText = 
                        "UPDATE BL_SHP_MISC_HDR_FILE " + 
                        "SET COMPANY_CODE=@COMPANY_CODE, STATUS=@STATUS, DOC_NO=@DOC_NO, DOC_DATE=@DOC_DATE, BILL_CODE=@BILL_CODE, " +
                        "BILL_STATUS=@BILL_STATUS, GL_STATUS=@GL_STATUS, WKPT_CODE=@WKPT_CODE, AH_CODE=@AH_CODE, " +
                        "VOYAGE_CODE=@VOYAGE_CODE, VESSEL_CODE=@VESSEL_CODE, TRANX_CODE=@TRANX_CODE, BANK_CODE=@BANK_CODE, " +
                        "PAY_MODE=@PAY_MODE, ADVANCE_AMT=@ADVANCE_AMT, CASH_AMT=@CASH_AMT, CHQ_AMT=@CHQ_AMT, " +
                        "PRINT_IND=@PRINT_IND, TOTAL_AMT=@TOTAL_AMT, OS_AMT=@OS_AMT, YEAR_NO=@YEAR_NO, PERIOD_NO=@PERIOD_NO, " +
                        "ENTRY_ID=@ENTRY_ID, DATE_ADD=@DATE_ADD, DATE_UPDATE=@DATE_UPDATE " +
                        "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO ";
            // Parameter setup clears the command's parameters, so the original-key call must come
            // after it or its additions would be wiped. The @Original_ names in the WHERE clause
            // are not among the parameters that SetShiftFileSqlCmdParameter adds.
            SetShiftFileSqlCmdParameter(ref cmdUpdate);
            IPMSFile.AddOriginalKey(cmdUpdate, false);
            ad.UpdateCommand = cmdUpdate;

            cmdInsert.CommandText =
                        "INSERT INTO BL_SHP_MISC_HDR_FILE " +
                        "(COMPANY_CODE, STATUS, DOC_NO, DOC_DATE, BILL_CODE, BILL_STATUS, GL_STATUS, WKPT_CODE," +
                        " AH_CODE, VOYAGE_CODE, VESSEL_CODE, TRANX_CODE, BANK_CODE, PAY_MODE, ADVANCE_AMT," +
                        " CASH_AMT, CHQ_AMT, PRINT_IND, TOTAL_AMT, OS_AMT, YEAR_NO, PERIOD_NO, ENTRY_ID, DATE_ADD," +
                        " DATE_UPDATE) " +
                        "VALUES " +
                        "(@COMPANY_CODE, @STATUS, @DOC_NO, @DOC_DATE, @BILL_CODE, @BILL_STATUS, @GL_STATUS, @WKPT_CODE," +
                        " @AH_CODE, @VOYAGE_CODE, @VESSEL_CODE, @TRANX_CODE, @BANK_CODE, @PAY_MODE, @ADVANCE_AMT," +
                        " @CASH_AMT, @CHQ_AMT, @PRINT_IND, @TOTAL_AMT, @OS_AMT, @YEAR_NO, @PERIOD_NO, @ENTRY_ID, @DATE_ADD," +
                        " @DATE_UPDATE) ";
            // The insert needs no original key, because an added row has no stored record to
            // match.
            SetShiftFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }
        /// <summary>
        /// SetShiftFileSqlCmdParameter
        /// </summary>
        private void SetShiftFileSqlCmdParameter(ref SqlCommand cmd)
        {
            // The connection is taken from the base at setup time, so OpenConnectionIPMSforShift
            // has to run before any setup call.
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            // Clearing lets the same command be reconfigured again and again, for example header
            // then detail, without duplicate parameter names.
            cmd.Parameters.Clear();

            // Each parameter names a source column. During ad.Update the adapter copies that
            // column's current value from each row into the parameter, so the DataTable being
            // saved needs every one of these columns.
            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE",System.Data.SqlDbType.Char, 2, "COMPANY_CODE"));
            cmd.Parameters.Add(new SqlParameter("@STATUS", System.Data.SqlDbType.Char, 2, "STATUS"));
            cmd.Parameters.Add(new SqlParameter("@DOC_NO", System.Data.SqlDbType.Char, 20, "DOC_NO"));
            cmd.Parameters.Add(new SqlParameter("@DOC_DATE", System.Data.SqlDbType.DateTime, 8, "DOC_DATE"));
            cmd.Parameters.Add(new SqlParameter("@BILL_CODE", System.Data.SqlDbType.Char, 2, "BILL_CODE"));
            cmd.Parameters.Add(new SqlParameter("@BILL_STATUS", System.Data.SqlDbType.Char, 1, "BILL_STATUS"));
            cmd.Parameters.Add(new SqlParameter("@GL_STATUS", System.Data.SqlDbType.Char, 1, "GL_STATUS"));
            cmd.Parameters.Add(new SqlParameter("@WKPT_CODE", System.Data.SqlDbType.Char, 4, "WKPT_CODE"));
            cmd.Parameters.Add(new SqlParameter("@AH_CODE", System.Data.SqlDbType.Char, 10, "AH_CODE"));
            cmd.Parameters.Add(new SqlParameter("@VOYAGE_CODE", System.Data.SqlDbType.Char, 10, "VOYAGE_CODE"));
            cmd.Parameters.Add(new SqlParameter("@VESSEL_CODE", System.Data.SqlDbType.Char, 5, "VESSEL_CODE"));
            cmd.Parameters.Add(new SqlParameter("@TRANX_CODE", System.Data.SqlDbType.Char, 1, "TRANX_CODE"));
            cmd.Parameters.Add(new SqlParameter("@BANK_CODE", System.Data.SqlDbType.Char, 9, "BANK_CODE"));
            cmd.Parameters.Add(new SqlParameter("@PAY_MODE", System.Data.SqlDbType.Char, 1, "PAY_MODE"));
            cmd.Parameters.Add(new SqlParameter("@ADVANCE_AMT", System.Data.SqlDbType.Decimal, 9, "ADVANCE_AMT"));
            cmd.Parameters.Add(new SqlParameter("@CASH_AMT", System.Data.SqlDbType.Decimal, 9, "CASH_AMT"));
            cmd.Parameters.Add(new SqlParameter("@CHQ_AMT", System.Data.SqlDbType.Decimal, 9, "CHQ_AMT"));
            cmd.Parameters.Add(new SqlParameter("@PRINT_IND", System.Data.SqlDbType.Char, 1, "PRINT_IND"));
            cmd.Parameters.Add(new SqlParameter("@TOTAL_AMT", System.Data.SqlDbType.Decimal, 9, "TOTAL_AMT"));
            cmd.Parameters.Add(new SqlParameter("@OS_AMT", System.Data.SqlDbType.Decimal, 9, "OS_AMT"));
            // YEAR_NO and PERIOD_NO are SmallInt, so their values must lie between -32768 and
            // 32767.
            cmd.Parameters.Add(new SqlParameter("@YEAR_NO", System.Data.SqlDbType.SmallInt, 2, "YEAR_NO"));
            cmd.Parameters.Add(new SqlParameter("@PERIOD_NO", System.Data.SqlDbType.SmallInt, 2, "PERIOD_NO"));
            cmd.Parameters.Add(new SqlParameter("@ENTRY_ID", System.Data.SqlDbType.Char, 10, "ENTRY_ID"));
            cmd.Parameters.Add(new SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
            cmd.Parameters.Add(new SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
        }
        /// <summary>
        /// OpenGL_PERIOD_TABLETB
        /// </summary>
        /// <param name="sdocdate">document date</param>
        public bool OpenGL_PERIOD_TABLETB(string sdocdate)
        {
            string sSql = null;
            // A null date becomes an empty string, and each single quote is doubled so the value
            // stays inside its quoted literal; for example, ab'c becomes ab''c.
            string sDate = (sdocdate ?? "").Replace("'", "''");
            // Both bounds are inclusive, so a date equal to a period's start date or end date
            // matches that period. The string literal is compared directly with the table's date
            // columns.
            sSql = "select * from GL_PERIOD_TABLE where COMPANY_CODE = @COMPANY_CODE and '"
                 + sDate + "' >= start_date and '" + sDate + "' <= end_date ";
            SqlCommand cmd = new SqlCommand(sSql);
            // A missing Company_code setting is sent as DBNull, and COMPANY_CODE = NULL matches no
            // row.
            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2)).Value = (object)sCompCode ?? DBNull.Value;
            // On failure the base error text is shown in a message box before returning false, so
            // callers need not report it again.
            if (!FillTable("GL_PERIOD_TABLE", cmd, dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }

            return true;
        }
        /// <summary>
        /// OpenBL_SHP_MISC_HDR_FILETB
        /// </summary>
        public bool OpenBL_SHP_MISC_HDR_FILETB()
        {
            string sSql = null;
            // Filters on a fixed literal company code rather than sCompCode, so the loaded table
            // holds only rows with that code.
            sSql = "select * from BL_SHP_MISC_HDR_FILE where COMPANY_CODE = '##' ";

            // dsSet is passed by ref, so OpenTable may replace the DataSet instance this object
            // holds.
            if (!OpenTable("BL_SHP_MISC_HDR_FILE", sSql, ref dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Db image update method
        /// </summary>
        /// <param name="TableName">table in dsSet to update</param>
        public bool UpdateTB(string TableName)
        {
            bool rtnResult = false;

            try
            {
                // Added rows go through InsertCommand and modified rows through UpdateCommand,
                // both set by the last header or detail setup call. The adapter stops at the first
                // row that fails, and rows sent before it keep their changes.
                ad.Update(dsSet, TableName);
                rtnResult = true;
            }
            catch (System.Exception exp)
            {
                // Unlike the Open methods, this shows no message box; after a false result the
                // caller reads the text through GetErrorMsg. A TableName missing from dsSet also
                // ends here.
                SetErrorMsg = exp.Message;
            }
            return rtnResult;
        }
        #endregion
        #endregion

        #region BL_SHP_MISC_DTL_FILE
        /// <summary>
        /// Update_IPMS_BL_SHP_MISC_DTL_FILE
        /// </summary>
        public bool Update_IPMS_BL_SHP_MISC_DTL_FILE()
        {
            // Points the shared commands at the detail table, replacing any header configuration;
            // always returns true.
            SetShiftDtlFileSqlCommand();
            return true;
        }
        /// <summary>
        /// SetShiftDtlFileSqlCommand
        /// </summary>
        private void SetShiftDtlFileSqlCommand()
        {
            // A detail row is identified by company code, document number and line number
            // together, so one document can hold many lines.
            cmdUpdate.CommandText =
                        "UPDATE BL_SHP_MISC_DTL_FILE " +
                        "SET COMPANY_CODE=@COMPANY_CODE, DOC_NO=@DOC_NO, AH_CODE=@AH_CODE, LINE_NO=@LINE_NO, " +
                        "SERVICE_DATE=@SERVICE_DATE, CC_CODE=@CC_CODE, TRF_UNIT1=@TRF_UNIT1, TRF_UNIT2=@TRF_UNIT2, " +
                        "TRF_UNIT3=@TRF_UNIT3, TRF_CODE=@TRF_CODE, TRF_RATE=@TRF_RATE, AMT=@AMT " +
                        "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO AND LINE_NO=@Original_LINE_NO ";
            SetShiftDtlFileSqlCmdParameter(ref cmdUpdate);
            // Passed true here where the header call passes false. Like the header call, it must
            // follow parameter setup, which clears the list.
            IPMSFile.AddOriginalKey(cmdUpdate, true);
            ad.UpdateCommand = cmdUpdate;

            cmdInsert.CommandText =
                        "INSERT INTO BL_SHP_MISC_DTL_FILE " +
                        "(COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO, SERVICE_DATE, CC_CODE, TRF_UNIT1, TRF_UNIT2, " +
                        "TRF_UNIT3, TRF_CODE, TRF_RATE, AMT) " +
                        "VALUES " +
                        "(@COMPANY_CODE, @DOC_NO, @AH_CODE, @LINE_NO, @SERVICE_DATE, @CC_CODE, @TRF_UNIT1, @TRF_UNIT2, " +
                        "@TRF_UNIT3, @TRF_CODE, @TRF_RATE, @AMT) ";
            SetShiftDtlFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }
        /// <summary>
        /// SetShiftDtlFileSqlCmdParameter
        /// </summary>
        private void SetShiftDtlFileSqlCmdParameter(ref SqlCommand cmd)
        {
            // Same setup as for the header, but with the detail columns; LINE_NO is SmallInt, so
            // line numbers above 32767 cannot be sent.
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2, "COMPANY_CODE"));
            cmd.Parameters.Add(new SqlParameter("@DOC_NO", System.Data.SqlDbType.Char, 20, "DOC_NO"));
            cmd.Parameters.Add(new SqlParameter("@AH_CODE", System.Data.SqlDbType.Char, 10, "AH_CODE"));
            cmd.Parameters.Add(new SqlParameter("@LINE_NO", System.Data.SqlDbType.SmallInt, 2, "LINE_NO"));
            cmd.Parameters.Add(new SqlParameter("@SERVICE_DATE", System.Data.SqlDbType.DateTime, 8, "SERVICE_DATE"));
            cmd.Parameters.Add(new SqlParameter("@CC_CODE", System.Data.SqlDbType.Char, 3, "CC_CODE"));
            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT1", System.Data.SqlDbType.Decimal, 9, "TRF_UNIT1"));
            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT2", System.Data.SqlDbType.Decimal, 9, "TRF_UNIT2"));
            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT3", System.Data.SqlDbType.Decimal, 9, "TRF_UNIT3"));
            cmd.Parameters.Add(new SqlParameter("@TRF_CODE", System.Data.SqlDbType.Char, 5, "TRF_CODE"));
            cmd.Parameters.Add(new SqlParameter("@TRF_RATE", System.Data.SqlDbType.Decimal, 5, "TRF_RATE"));
            cmd.Parameters.Add(new SqlParameter("@AMT", System.Data.SqlDbType.Decimal, 9, "AMT"));
        }

        /// <summary>
        /// OpenBL_SHP_MISC_DTL_FILETB
        /// </summary>
        public bool OpenBL_SHP_MISC_DTL_FILETB()
        {
            string sSql = null;
            // Uses the same fixed literal company code as the header load, so only rows with that
            // code are read.
            sSql = "select * from BL_SHP_MISC_DTL_FILE where COMPANY_CODE = '##' ";

            if (!OpenTable("BL_SHP_MISC_DTL_FILE", sSql, ref dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }

            return true;
        }
        #endregion
    }
    #endregion
}
