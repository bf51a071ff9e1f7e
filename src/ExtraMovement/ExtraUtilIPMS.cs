/*
 * Copies miscellaneous shipping charge vouchers into the IPMS database. It opens an IPMS
 * connection from app settings and loads the header table, the detail table and the matching GL
 * period into the shared DataSet dsSet. It then appends rows through IPMSFile.AddRows and writes
 * them with one SqlDataAdapter. The adapter and its insert and update commands are shared by the
 * header and detail regions, so each table's command set-up has to run just before its UpdateTBX
 * or UpdateTBS call. The commands take GetConnection when they are built, so the connection is
 * opened first.
 */
using System;
using System.Configuration;
using SolvoRio.MSSqlConnect;
using System.Data.SqlClient;
using ra.StandardUI;

namespace SolvoRio.SyriTia.Operations.ExtraMovement
{
    public class ExtraUtilIPMS : SqlBaseLib
    {
        #region for BL_SHP_MISC_HDR_FILE
        /// <summary>
        /// Both the header and the detail set-up methods reuse cmdUpdate and cmdInsert, and each
        /// call rewrites their CommandText and parameters in place.
        /// </summary>
        private SqlCommand cmdUpdate = new SqlCommand();
        private SqlCommand cmdInsert = new SqlCommand();
        private SqlCommand cmdDelete = new SqlCommand();
        /// <summary>
        /// ad.Update sends rows of dsSet whose RowState is Added through InsertCommand and rows
        /// that are Modified through UpdateCommand, reading each parameter's value from its source
        /// column.
        /// </summary>
        private SqlDataAdapter ad = new SqlDataAdapter();
        /// <summary>
        /// These are read once per instance from appSettings, and a missing key leaves null, which
        /// OpenConnectionIPMSforExtra hands on unchanged.
        /// </summary>
        private string SqlServerIPMS = System.Configuration.ConfigurationManager.AppSettings["SqlServerIPMS"];
        private string SqlDatabaseIPMS = System.Configuration.ConfigurationManager.AppSettings["SqlDatabaseIPMS"];
        private string SqlUserIDIPMS = System.Configuration.ConfigurationManager.AppSettings["UserIDIPMS"];
        private string SqlPasswordIPMS = System.Configuration.ConfigurationManager.AppSettings["PasswordIPMS"];

        public bool OpenConnectionIPMSforExtra()
        {
            // This overwrites the base class's connection settings, so afterwards the instance
            // uses the IPMS server; the result is simply OpenSqlConnection's.
            SqlDatabaseName = SqlDatabaseIPMS;
            SqlServerName = SqlServerIPMS;
            SqlUserName = SqlUserIDIPMS;
            SqlUserPass = SqlPasswordIPMS;
            if (!OpenSqlConnection()) return false;
            else return true;
        }

        /// <summary>
        /// This only prepares the adapter's commands for BL_SHP_MISC_HDR_FILE and always returns
        /// true; UpdateTBX writes the rows later.
        /// </summary>
        public bool UpdatetoIPMS_BL_SHP_MISC_HDR_FILE()
        {
            SetextraFileSqlCommand();

            return true;
        }

        private void SetextraFileSqlCommand()
        {
            cmdUpdate.CommandText =
                "UPDATE BL_SHP_MISC_HDR_FILE " +
                    "SET COMPANY_CODE=@COMPANY_CODE, STATUS=@STATUS, DOC_NO=@DOC_NO, " +
                    "DOC_DATE=@DOC_DATE, BILL_CODE=@BILL_CODE, BILL_STATUS=@BILL_STATUS, " +
                    "GL_STATUS=@GL_STATUS, WKPT_CODE=@WKPT_CODE, AH_CODE=@AH_CODE, " +
                    "VOYAGE_CODE=@VOYAGE_CODE, VESSEL_CODE=@VESSEL_CODE, TRANX_CODE=@TRANX_CODE, " +
                    "BANK_CODE=@BANK_CODE, PAY_MODE=@PAY_MODE, ADVANCE_AMT=@ADVANCE_AMT, " +
                    "CASH_AMT=@CASH_AMT, CHQ_AMT=@CHQ_AMT, PRINT_IND=@PRINT_IND, " +
                    "TOTAL_AMT=@TOTAL_AMT, OS_AMT=@OS_AMT, YEAR_NO=@YEAR_NO, " +
                    "PERIOD_NO=@PERIOD_NO, ENTRY_ID=@ENTRY_ID, DATE_ADD=@DATE_ADD, " +
                    "DATE_UPDATE=@DATE_UPDATE " +
                    "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO ";

            SetextraFileSqlCmdParameter(ref cmdUpdate);
            // The WHERE clause uses @Original_COMPANY_CODE and @Original_DOC_NO, which
            // SetextraFileSqlCmdParameter does not add. This call comes after it because its
            // Parameters.Clear would drop anything already added to cmdUpdate.
            IPMSFile.AddOriginalKey(cmdUpdate, false);
            ad.UpdateCommand = cmdUpdate;

            //insert query
            cmdInsert.CommandText =
                "INSERT INTO BL_SHP_MISC_HDR_FILE " +
                    "(COMPANY_CODE, STATUS, DOC_NO, DOC_DATE, BILL_CODE, BILL_STATUS, " +
                     "GL_STATUS, WKPT_CODE, AH_CODE, VOYAGE_CODE, VESSEL_CODE, TRANX_CODE, BANK_CODE, " +
                     "PAY_MODE, ADVANCE_AMT, CASH_AMT, CHQ_AMT, PRINT_IND, TOTAL_AMT, OS_AMT, " +
                     "YEAR_NO, PERIOD_NO, ENTRY_ID, DATE_ADD, DATE_UPDATE) " +
                    "VALUES " +
                    "(@COMPANY_CODE, @STATUS, @DOC_NO, @DOC_DATE, @BILL_CODE, @BILL_STATUS, " +
                     "@GL_STATUS, @WKPT_CODE, @AH_CODE, @VOYAGE_CODE, @VESSEL_CODE, @TRANX_CODE, @BANK_CODE, " +
                     "@PAY_MODE, @ADVANCE_AMT, @CASH_AMT, @CHQ_AMT, @PRINT_IND, @TOTAL_AMT, @OS_AMT, " +
                     "@YEAR_NO, @PERIOD_NO, @ENTRY_ID, @DATE_ADD, @DATE_UPDATE) ";

            SetextraFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }

        private void SetextraFileSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
            // Clearing lets the same command be rebuilt when the header and detail set-ups
            // alternate, instead of adding a second @COMPANY_CODE to it.
            cmd.Parameters.Clear();

            // The fourth argument names the dsSet column that ad.Update reads the value from, so
            // the DataTable's column names must match these exactly.
            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2, "COMPANY_CODE"));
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
            cmd.Parameters.Add(new SqlParameter("@YEAR_NO", System.Data.SqlDbType.SmallInt, 2, "YEAR_NO"));
            cmd.Parameters.Add(new SqlParameter("@PERIOD_NO", System.Data.SqlDbType.SmallInt, 2, "PERIOD_NO"));
            cmd.Parameters.Add(new SqlParameter("@ENTRY_ID", System.Data.SqlDbType.Char, 10, "ENTRY_ID"));
            cmd.Parameters.Add(new SqlParameter("@DATE_ADD", System.Data.SqlDbType.DateTime, 8, "DATE_ADD"));
            cmd.Parameters.Add(new SqlParameter("@DATE_UPDATE", System.Data.SqlDbType.DateTime, 8, "DATE_UPDATE"));
        }

        public bool OpenGL_PERIOD_TABLETBX(string sdocdate)
        {
            string strSQL = null;
            // A null date becomes an empty literal, and doubling each single quote keeps any quote
            // in the value inside the SQL string literal.
            string sSafeDate = (sdocdate ?? "").Replace("'", "''");

            // Both bounds are inclusive, so a date equal to start_date or end_date matches that
            // period. The company code is the configured one, sCompCode.
            strSQL = "select * from GL_PERIOD_TABLE where COMPANY_CODE = @COMPANY_CODE "
               + "and '" + sSafeDate + "' >= start_date and '"
               + sSafeDate + "' <= end_date ";
            SqlCommand cmd = new SqlCommand(strSQL);
            // A null configured company code is sent as DBNull, and under SQL Server's default
            // ANSI_NULLS the test COMPANY_CODE = NULL matches no period.
            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2)).Value = (object)sCompCode ?? DBNull.Value;

            // FillTable loads the matching periods into dsSet's GL_PERIOD_TABLE; on failure the
            // base-class error text is shown and false is returned.
            if (!FillTable("GL_PERIOD_TABLE", cmd, dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else return true;
        }

        public bool OpenBL_SHP_MISC_HDR_FILETBX()
        {
            string strSQL = null;
            // The filter on the literal '##' gives dsSet a BL_SHP_MISC_HDR_FILE table with the
            // database table's columns but only rows whose company code is '##'. AddRows appends
            // the new rows to that table.
            strSQL = "select * from BL_SHP_MISC_HDR_FILE where COMPANY_CODE = '##' ";

            if (!OpenTable("BL_SHP_MISC_HDR_FILE", strSQL, ref dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else return true;
        }

        public bool UpdateTBX(string TableName)
        {
            bool blnSuccess = false;

            try
            {
               // This uses whichever commands were set up last, so for the header table
               // UpdatetoIPMS_BL_SHP_MISC_HDR_FILE must have run after any detail set-up.
               ad.Update(dsSet, TableName);
               blnSuccess = true;
            }
            catch (Exception err)
            {
                // Any exception ends the update; its message is kept for GetErrorMsg and false is
                // returned.
                SetErrorMsg = err.Message;
            }

            return blnSuccess;
        }
        #endregion




        #region for BL_SHP_MISC_DTL_FILE
        /// <summary>
        /// Like the header version, this only rebuilds cmdUpdate and cmdInsert, here for the detail
        /// table, replacing the header statements, and it always returns true.
        /// </summary>
        public bool UpdateEXTRA_IPMS_BL_SHP_MISC_DTL_FILE()
        {
            SetextraDtlFileSqlCommand();
            return true;
        }
        private void SetextraDtlFileSqlCommand()
        {
            cmdUpdate.CommandText =
                "UPDATE BL_SHP_MISC_DTL_FILE " +
                    "SET COMPANY_CODE=@COMPANY_CODE, DOC_NO=@DOC_NO, AH_CODE=@AH_CODE, " +
                    "LINE_NO=@LINE_NO, SERVICE_DATE=@SERVICE_DATE, CC_CODE=@CC_CODE, " +
                    "TRF_UNIT1=@TRF_UNIT1, TRF_UNIT2=@TRF_UNIT2, TRF_UNIT3=@TRF_UNIT3, TRF_CODE=@TRF_CODE, " +
                    "TRF_RATE=@TRF_RATE, AMT=@AMT " +
                    "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO AND LINE_NO=@Original_LINE_NO ";

            SetextraDtlFileSqlCmdParameter(ref cmdUpdate);
            // Detail rows are also matched on LINE_NO through @Original_LINE_NO. The call comes
            // after the parameter set-up for the same Clear reason as in the header.
            IPMSFile.AddOriginalKey(cmdUpdate, true);
            ad.UpdateCommand = cmdUpdate;

            //insert query
            cmdInsert.CommandText =
                "INSERT INTO BL_SHP_MISC_DTL_FILE " +
                    "(COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO, SERVICE_DATE, CC_CODE, " +
                     "TRF_UNIT1, TRF_UNIT2, TRF_UNIT3, TRF_CODE, TRF_RATE, AMT) " +
                    "VALUES " +
                    "(@COMPANY_CODE, @DOC_NO, @AH_CODE, @LINE_NO, @SERVICE_DATE, @CC_CODE, " +
                     "@TRF_UNIT1, @TRF_UNIT2, @TRF_UNIT3, @TRF_CODE, @TRF_RATE, @AMT) ";

            SetextraDtlFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }



        private void SetextraDtlFileSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2, "COMPANY_CODE"));
            cmd.Parameters.Add(new SqlParameter("@DOC_NO", System.Data.SqlDbType.Char, 20, "DOC_NO"));
            cmd.Parameters.Add(new SqlParameter("@AH_CODE", System.Data.SqlDbType.Char, 10, "AH_CODE"));
            // LINE_NO is sent as a SmallInt, so a line number above 32767 cannot be passed through
            // this parameter.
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

        public bool OpenBL_SHP_MISC_DTL_FILETBX()
        {
            string strSQL = null;
            // The same '##' filter as the header gives dsSet the detail table's columns for
            // AddRows to append to.
            strSQL = "select * from BL_SHP_MISC_DTL_FILE where COMPANY_CODE = '##' ";

            if (!OpenTable("BL_SHP_MISC_DTL_FILE", strSQL, ref dsSet))
            {
                raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else return true;
        }

        public bool UpdateTBS(string TableName)
        {
            bool blnSuccess = false;

            try
            {
                // This works the same as UpdateTBX and writes the detail table as intended only
                // when SetextraDtlFileSqlCommand was the last command set-up.
                ad.Update(dsSet, TableName);

                blnSuccess = true;
            }
            catch (Exception err)
            {
                SetErrorMsg = err.Message;
            }

            return blnSuccess;
        }
        #endregion
        /// <summary>
        /// Both codes come from appSettings; sCompCode filters the GL period query and is passed to
        /// AddRows together with sBankCode.
        /// </summary>
        string sCompCode = System.Configuration.ConfigurationManager.AppSettings["Company_code"];
        string sBankCode = System.Configuration.ConfigurationManager.AppSettings["Bank_code"];
        /// <summary>
        /// dsSet holds every table loaded here and is the DataSet that ad.Update writes from.
        /// Because it is public, callers can read the loaded period rows from it.
        /// </summary>
        public System.Data.DataSet dsSet = new System.Data.DataSet();

        /// <summary>
        /// Adds to the '##' tables one BL_SHP_MISC_HDR_FILE row for each voucher of dtHdr (its *_TR
        /// header) and one BL_SHP_MISC_DTL_FILE row for each charge line of dtItem, in the GL period
        /// that OpenGL_PERIOD_TABLETBX loaded; UpdateTBX/UpdateTBS then inserts them.
        /// </summary>
        public bool AddBL_SHP_MISC_FILERows(System.Data.DataTable dtHdr, System.Data.DataTable dtItem)
        {
            // AddRows reports failure as a message, which is stored as the error text, and the
            // method returns true only when that text is empty.
            SetErrorMsg = IPMSFile.AddRows(dsSet, sCompCode, sBankCode, dtHdr, dtItem);
            return GetErrorMsg == "";
        }
    }
}
