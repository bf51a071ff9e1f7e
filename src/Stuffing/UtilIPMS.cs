/*
 * Writes header and detail rows into two tables of an SQL Server database whose server, database
 * and login come from the application settings. A caller opens that connection with
 * OpenConnectionIPMS, loads the GL period for a document date and the two target tables into the
 * shared dsSet, lets IPMSFile.AddRows append rows to them, and writes each table with UpdateTB.
 * The single adapter ad and the commands cmdUpdate and cmdInsert serve both tables, so the header
 * commands must be set up and the header table written before the detail commands replace them.
 * Errors are kept as the base class's message, and the Open methods also show it in a message box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using SolvoRio.MSSqlConnect;
using ra.StandardUI;
using ra.ReportEngine;
using RACommon = SolvoRio.Common;

namespace SolvoRio.SyriTia.Operations.Stuffing
{
    public class UtilIPMS : SqlBaseLib
    {
        /// <summary>
        /// Read once when the object is built, and AppSettings yields null for a missing key.
        /// OpenConnectionIPMS copies these four values into the base connection properties.
        /// </summary>
        private string SqlServerIPMS = ConfigurationManager.AppSettings["SqlServerIPMS"];
        private string SqlDatabaseIPMS = ConfigurationManager.AppSettings["SqlDatabaseIPMS"];
        private string SqlUserIDIPMS = ConfigurationManager.AppSettings["UserIDIPMS"];
        private string SqlPasswordIPMS = ConfigurationManager.AppSettings["PasswordIPMS"];
        /// <summary>
        /// The company code filters the GL period query. It is also handed, with the bank code, to
        /// IPMSFile.AddRows for the new rows.
        /// </summary>
        private string sCompCode = ConfigurationManager.AppSettings["Company_code"];  
        private string sBankCode = ConfigurationManager.AppSettings["Bank_code"];

        /// <summary>
        /// Both commands serve the header and detail tables. Each Setstuff method overwrites their
        /// text, connection and parameters and points ad at them again.
        /// </summary>
        private System.Data.SqlClient.SqlCommand cmdUpdate = new System.Data.SqlClient.SqlCommand();
        private System.Data.SqlClient.SqlCommand cmdInsert = new System.Data.SqlClient.SqlCommand();
        private System.Data.SqlClient.SqlCommand cmdDelete = new System.Data.SqlClient.SqlCommand();
        private System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter();
        /// <summary>
        /// Holds every table loaded here by name: GL_PERIOD_TABLE and both BL_SHP_MISC tables.
        /// AddRows fills it and UpdateTB writes from it.
        /// </summary>
        public System.Data.DataSet dsSet = new System.Data.DataSet();

        /// <summary>
        /// Must run before the UpdateIPMS_ methods, because their parameter setup takes
        /// base.GetConnection, which relies on the server, database and login assigned here.
        /// </summary>
        public bool OpenConnectionIPMS()
        {

            base.SqlDatabaseName = this.SqlDatabaseIPMS;
            base.SqlServerName = this.SqlServerIPMS;
            base.SqlUserName = this.SqlUserIDIPMS;
            base.SqlUserPass = this.SqlPasswordIPMS;

            if (base.OpenSqlConnection() == false)
                return false;

            return true;
        }
        /// <summary>
        /// Only configures ad for the header table and returns true in every case. Whether the SQL
        /// works shows up later, when UpdateTB runs.
        /// </summary>
        public bool UpdateIPMS_BL_SHP_MISC_HDR_FILE()
        {
            SetstuffFileSqlCommand();
            return true;
        }
        private void SetstuffFileSqlCommand()
        {
            cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_HDR_FILE SET COMPANY_CODE=@COMPANY_CODE, STATUS=@STATUS, DOC_NO=@DOC_NO, DOC_DATE=@DOC_DATE, BILL_CODE=@BILL_CODE, BILL_STATUS=@BILL_STATUS, GL_STATUS=@GL_STATUS, WKPT_CODE=@WKPT_CODE, AH_CODE=@AH_CODE, VOYAGE_CODE=@VOYAGE_CODE, VESSEL_CODE=@VESSEL_CODE, TRANX_CODE=@TRANX_CODE, BANK_CODE=@BANK_CODE, PAY_MODE=@PAY_MODE, ADVANCE_AMT=@ADVANCE_AMT, CASH_AMT=@CASH_AMT, CHQ_AMT=@CHQ_AMT, PRINT_IND=@PRINT_IND, TOTAL_AMT=@TOTAL_AMT, OS_AMT=@OS_AMT, YEAR_NO=@YEAR_NO, PERIOD_NO=@PERIOD_NO, ENTRY_ID=@ENTRY_ID, DATE_ADD=@DATE_ADD, DATE_UPDATE=@DATE_UPDATE WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO ";
            SetstuffFileSqlCmdParameter(ref cmdUpdate);
            // Runs after the parameter setup because that setup clears the collection. The WHERE
            // clause needs @Original_COMPANY_CODE and @Original_DOC_NO, which the column
            // parameters do not supply.
            IPMSFile.AddOriginalKey(cmdUpdate, false);
            ad.UpdateCommand = cmdUpdate;

            cmdInsert.CommandText = "INSERT INTO BL_SHP_MISC_HDR_FILE (COMPANY_CODE, STATUS, DOC_NO, DOC_DATE, BILL_CODE, BILL_STATUS, GL_STATUS, WKPT_CODE, AH_CODE, VOYAGE_CODE, VESSEL_CODE, TRANX_CODE, BANK_CODE, PAY_MODE, ADVANCE_AMT, CASH_AMT, CHQ_AMT, PRINT_IND, TOTAL_AMT, OS_AMT, YEAR_NO, PERIOD_NO, ENTRY_ID, DATE_ADD, DATE_UPDATE) VALUES (@COMPANY_CODE, @STATUS, @DOC_NO, @DOC_DATE, @BILL_CODE, @BILL_STATUS, @GL_STATUS, @WKPT_CODE, @AH_CODE, @VOYAGE_CODE, @VESSEL_CODE, @TRANX_CODE, @BANK_CODE, @PAY_MODE, @ADVANCE_AMT, @CASH_AMT, @CHQ_AMT, @PRINT_IND, @TOTAL_AMT, @OS_AMT, @YEAR_NO, @PERIOD_NO, @ENTRY_ID, @DATE_ADD, @DATE_UPDATE) ";
            SetstuffFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }
        private void SetstuffFileSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
            // Clearing first matters because the same command object is reused for header and
            // detail. Without it, the other table's parameters would stay attached.
            cmd.Parameters.Clear();

            // The last argument names the DataTable source column. During ad.Update each parameter
            // takes its value from that column of the row being written, so these names must match
            // the columns of dsSet's table.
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


        public bool OpenGL_PERIOD_TABLETB(string sdocdate )
        {
            string strSQL = null;
            // Null becomes an empty string and each single quote is doubled, so an input a'b
            // reaches SQL as 'a''b' and the text stays one literal. The date is spliced into the
            // text, and only the company code is a parameter.
            string sSafeDocDate = (sdocdate ?? "").Replace("'", "''");
            // A period matches when the document date lies between start_date and end_date, both
            // ends included. If periods overlapped, several rows would load.
            strSQL = "select * from GL_PERIOD_TABLE where COMPANY_CODE = @COMPANY_CODE and '" + sSafeDocDate + "' >= start_date and '" + sSafeDocDate + "' <= end_date ";
            SqlCommand cmd = new SqlCommand(strSQL);
            // A null company code is sent as DBNull. Under SQL Server's default ANSI_NULLS
            // setting, COMPANY_CODE = NULL matches no row, so the query then returns nothing.
            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", System.Data.SqlDbType.Char, 2)).Value = (object)sCompCode ?? DBNull.Value;

            // FillTable puts the result into dsSet under the name GL_PERIOD_TABLE. On failure the
            // base error message is shown and false is returned.
            if (!base.FillTable("GL_PERIOD_TABLE", cmd, this.dsSet))
            {
                raMsgBox.GeneralError(base.GetErrorMsg, "");
                return false;
            }

            return true;
        }
        public bool OpenBL_SHP_MISC_HDR_FILETB()
        {
            string strSQL = null;
            // Filtering on the company code '##' loads the table's columns and only rows carrying
            // that code. Rows that AddRows appends are therefore in Added state and go through the
            // insert command.
            strSQL = "select * from BL_SHP_MISC_HDR_FILE where COMPANY_CODE = '##' ";

            if (!base.OpenTable("BL_SHP_MISC_HDR_FILE", strSQL, ref this.dsSet))
            {
                raMsgBox.GeneralError(base.GetErrorMsg, "");
                return false;
            }

            return true;
        }
        public bool UpdateTB(string TableName)
        {
            bool UpdateTB = false;
            try
            {
                // Added rows use ad.InsertCommand and modified rows use ad.UpdateCommand, taken
                // from whichever table's setup ran last. By default the adapter stops at the first
                // failing row, leaving earlier rows written, and accepts changes on rows it wrote,
                // so a second call does not resend them.
                ad.Update(dsSet, TableName);
                UpdateTB = true;
            }
            catch (Exception DSupdateErr)
            {
                // Any exception is caught and kept as the base error message, so the caller must
                // read that message when false comes back.
                base.SetErrorMsg = DSupdateErr.Message;
            }
            return UpdateTB;
        }

        public bool UpdateIPMS_BL_SHP_MISC_DTL_FILE()
        {
            // Replaces the header commands on the shared objects, so call it only after the header
            // table has been written with UpdateTB.
            SetstuffDtlFileSqlCommand();
            return true;
        }
        private void SetstuffDtlFileSqlCommand()
        {
            cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_DTL_FILE SET COMPANY_CODE=@COMPANY_CODE, DOC_NO=@DOC_NO, AH_CODE=@AH_CODE, LINE_NO=@LINE_NO, SERVICE_DATE=@SERVICE_DATE, CC_CODE=@CC_CODE, TRF_UNIT1=@TRF_UNIT1, TRF_UNIT2=@TRF_UNIT2, TRF_UNIT3=@TRF_UNIT3, TRF_CODE=@TRF_CODE, TRF_RATE=@TRF_RATE, AMT=@AMT WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO AND LINE_NO=@Original_LINE_NO ";
            SetstuffDtlFileSqlCmdParameter(ref cmdUpdate);
            // Called after the parameter setup for the same reason as in the header. This WHERE
            // clause also needs @Original_LINE_NO.
            IPMSFile.AddOriginalKey(cmdUpdate, true);
            ad.UpdateCommand = cmdUpdate;

            cmdInsert.CommandText = "INSERT INTO BL_SHP_MISC_DTL_FILE (COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO, SERVICE_DATE, CC_CODE, TRF_UNIT1, TRF_UNIT2, TRF_UNIT3, TRF_CODE, TRF_RATE, AMT) VALUES (@COMPANY_CODE, @DOC_NO, @AH_CODE, @LINE_NO, @SERVICE_DATE, @CC_CODE, @TRF_UNIT1, @TRF_UNIT2, @TRF_UNIT3, @TRF_CODE, @TRF_RATE, @AMT) ";
            SetstuffDtlFileSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;
        }
        private void SetstuffDtlFileSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = base.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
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

        public bool OpenBL_SHP_MISC_DTL_FILETB()
        {
            string strSQL = null;
            // Uses the same '##' filter as the header table, which gives dsSet a
            // BL_SHP_MISC_DTL_FILE table that AddRows can append lines to.
            strSQL = "select * from BL_SHP_MISC_DTL_FILE where COMPANY_CODE = '##' ";

            if (!base.OpenTable("BL_SHP_MISC_DTL_FILE", strSQL, ref this.dsSet))
            {
                raMsgBox.GeneralError(base.GetErrorMsg, "");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds to the '##' tables one BL_SHP_MISC_HDR_FILE row for each voucher of dtHdr (its *_TR
        /// header) and one BL_SHP_MISC_DTL_FILE row for each charge line of dtItem, in the GL period
        /// that OpenGL_PERIOD_TABLETB loaded; UpdateTB then inserts them.
        /// </summary>
        public bool AddBL_SHP_MISC_FILERows(DataTable dtHdr, DataTable dtItem)
        {
            // AddRows returns an error text, which is stored as the base message. Success is
            // reported only when that text is empty.
            SetErrorMsg = SolvoRio.SyriTia.Operations.IPMSFile.AddRows(dsSet, sCompCode, sBankCode, dtHdr, dtItem);
            return GetErrorMsg == "";
        }

    }
}
