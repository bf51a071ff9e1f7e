/*
 * Loads IPMS tables into one shared DataSet, adds header and detail rows for miscellaneous billing
 * documents, and writes them back through a single SqlDataAdapter. OpenConnectionIPMS copies the
 * configured server and login into the base class and opens its connection. The Open...TB methods
 * then load GL_PERIOD_TABLE, BL_SHP_MISC_HDR_FILE and BL_SHP_MISC_DTL_FILE into dsSet, and
 * AddBL_SHP_MISC_FILERows appends new rows there. The two UpdateIPMS_ methods only point the
 * adapter's insert and update commands at one table, and UpdateTB then sends that table's changes.
 * Both tables reuse the same command objects, so each table's command setup must be followed by
 * its own UpdateTB before the other table is set up.
 */
using System;


using System.Data;

using System.Data.SqlClient;

using System.Configuration;




namespace SolvoRio.SyriTia.Operations.Unstuffing

{
    /// <summary>
    /// Connection handling, OpenTable and the SetErrorMsg/GetErrorMsg message come from SqlBaseLib;
    /// the public methods here report failure by returning false.
    /// </summary>
    public class reportUtilIPMS : SolvoRio.MSSqlConnect.SqlBaseLib

    {

        // data store

        SqlCommand cmdUpdate = new SqlCommand();

        /// <summary>
        /// cmdUpdate and cmdInsert serve both tables; each Setunstuff...SqlCommand call rewrites
        /// their SQL text, connection and parameters.
        /// </summary>
        SqlCommand cmdInsert = new SqlCommand();

        SqlCommand cmdDelete = new SqlCommand();

        /// <summary>
        /// One adapter serves both tables, so whichever Setunstuff...SqlCommand method ran last
        /// decides which table's SQL UpdateTB runs.
        /// </summary>
        SqlDataAdapter ad = new SqlDataAdapter();

        /// <summary>
        /// These settings are read once, when the object is constructed; a missing appSettings key
        /// yields null.
        /// </summary>
        private string SqlServerIPMS = ConfigurationManager.AppSettings["SqlServerIPMS"];

        private string SqlDatabaseIPMS = ConfigurationManager.AppSettings["SqlDatabaseIPMS"];

        private string SqlUserIDIPMS = ConfigurationManager.AppSettings["UserIDIPMS"];

        private string SqlPasswordIPMS = ConfigurationManager.AppSettings["PasswordIPMS"];

        /// <summary>
        /// Pasted into the SELECT text; if the key is missing, the null concatenates as an empty
        /// string and the filter becomes COMPANY_CODE = ''.
        /// </summary>
        private string sCompCode = ConfigurationManager.AppSettings["Company_code"];


        /// <summary>
        /// Used only as an argument to IPMSFile.AddRows.
        /// </summary>
        private string sBankCode = ConfigurationManager.AppSettings["Bank_code"];

        /// <summary>
        /// Every table opened here lands in this one DataSet under its table name, which is the
        /// name UpdateTB must be given later.
        /// </summary>
        public DataSet dsSet = new DataSet();


        /// <summary>
        /// Must run before the UpdateIPMS_ methods, because their command setup copies
        /// GetConnection into each command at that moment.
        /// </summary>
        public bool OpenConnectionIPMS()

        {

            // initialize data store connection string and data

            SqlDatabaseName = SqlDatabaseIPMS;

            SqlServerName = SqlServerIPMS;

            SqlUserName = SqlUserIDIPMS;

            SqlUserPass = SqlPasswordIPMS;

            if (!OpenSqlConnection()) return false; // open the connection    

            return true;

        }



        /// <summary>
        /// Only configures the adapter and always returns true; nothing is written until
        /// UpdateTB("BL_SHP_MISC_HDR_FILE") runs.
        /// </summary>
        public bool UpdateIPMS_BL_SHP_MISC_HDR_FILE()

        {

            SetunstuffFileSqlCommand();

            return true;

        }



        private void SetunstuffFileSqlCommand()

        {

            // sql update command

            cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_HDR_FILE " +

                                    "SET COMPANY_CODE=@COMPANY_CODE, " +

                                    "STATUS=@STATUS, DOC_NO=@DOC_NO, " +

                                    "DOC_DATE=@DOC_DATE, " +

                                    "BILL_CODE=@BILL_CODE, " +

                                    "BILL_STATUS=@BILL_STATUS, " +

                                    "GL_STATUS=@GL_STATUS, " +

                                    "WKPT_CODE=@WKPT_CODE, " +

                                    "AH_CODE=@AH_CODE, VOYAGE_CODE=@VOYAGE_CODE, " +

                                    "VESSEL_CODE=@VESSEL_CODE, TRANX_CODE=@TRANX_CODE, " +

                                    "BANK_CODE=@BANK_CODE, PAY_MODE=@PAY_MODE, " +

                                    "ADVANCE_AMT=@ADVANCE_AMT, CASH_AMT=@CASH_AMT, " +

                                    "CHQ_AMT=@CHQ_AMT, PRINT_IND=@PRINT_IND, " +

                                    "TOTAL_AMT=@TOTAL_AMT, OS_AMT=@OS_AMT, YEAR_NO=@YEAR_NO, " +

                                    "PERIOD_NO=@PERIOD_NO, ENTRY_ID=@ENTRY_ID, " +

                                    "DATE_ADD=@DATE_ADD, " +

                                    "DATE_UPDATE=@DATE_UPDATE " +

                                    "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO ";

            // sql update command's parameters
            SetunstuffFileSqlCmdParameter(ref cmdUpdate);
            // Called after SetunstuffFileSqlCmdParameter because that method clears the parameter
            // list, which would drop the @Original_ keys the WHERE clause needs; the header key is
            // COMPANY_CODE and DOC_NO, hence false.
            IPMSFile.AddOriginalKey(cmdUpdate, false);

            // The update command matters only for rows that were modified in dsSet; added rows go
            // through the insert command below.
            ad.UpdateCommand = cmdUpdate;

            // sql insert command
            cmdInsert.CommandText = "INSERT INTO BL_SHP_MISC_HDR_FILE " +

                                    "(COMPANY_CODE, STATUS, DOC_NO, DOC_DATE, BILL_CODE, BILL_STATUS, GL_STATUS, WKPT_CODE, AH_CODE, VOYAGE_CODE, VESSEL_CODE, TRANX_CODE, BANK_CODE, PAY_MODE, ADVANCE_AMT, CASH_AMT, CHQ_AMT, PRINT_IND, TOTAL_AMT, OS_AMT, YEAR_NO, PERIOD_NO, ENTRY_ID, DATE_ADD, DATE_UPDATE) VALUES " +

                                    "(@COMPANY_CODE, @STATUS, @DOC_NO, @DOC_DATE, @BILL_CODE, @BILL_STATUS, @GL_STATUS, @WKPT_CODE, @AH_CODE, @VOYAGE_CODE, @VESSEL_CODE, @TRANX_CODE, @BANK_CODE, @PAY_MODE, @ADVANCE_AMT, @CASH_AMT, @CHQ_AMT, @PRINT_IND, @TOTAL_AMT, @OS_AMT, @YEAR_NO, @PERIOD_NO, @ENTRY_ID, @DATE_ADD, @DATE_UPDATE) ";

            // sql insert command's parameters
            SetunstuffFileSqlCmdParameter(ref cmdInsert);

            ad.InsertCommand = cmdInsert;

        }

        /// <summary>
        /// The fourth SqlParameter argument is the source column, so during ad.Update each
        /// parameter takes its value from the matching column of the row being saved.
        /// </summary>
        private void SetunstuffFileSqlCmdParameter(ref SqlCommand cmd)

        {

            // sql update, insert command's parameters
            cmd.Connection = GetConnection;

            cmd.CommandType = System.Data.CommandType.Text;

            // The same command object is reconfigured for the header and then the detail table;
            // without Clear, earlier parameters would pile up and names such as @COMPANY_CODE
            // would be added twice.
            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", SqlDbType.Char, 2, "COMPANY_CODE"));

            cmd.Parameters.Add(new SqlParameter("@STATUS", SqlDbType.Char, 2, "STATUS"));

            cmd.Parameters.Add(new SqlParameter("@DOC_NO", SqlDbType.Char, 20, "DOC_NO"));

            cmd.Parameters.Add(new SqlParameter("@DOC_DATE", SqlDbType.DateTime, 8, "DOC_DATE"));

            cmd.Parameters.Add(new SqlParameter("@BILL_CODE", SqlDbType.Char, 2, "BILL_CODE"));

            cmd.Parameters.Add(new SqlParameter("@BILL_STATUS", SqlDbType.Char, 1, "BILL_STATUS"));

            cmd.Parameters.Add(new SqlParameter("@GL_STATUS", SqlDbType.Char, 1, "GL_STATUS"));

            cmd.Parameters.Add(new SqlParameter("@WKPT_CODE", SqlDbType.Char, 4, "WKPT_CODE"));

            cmd.Parameters.Add(new SqlParameter("@AH_CODE", SqlDbType.Char, 10, "AH_CODE"));

            cmd.Parameters.Add(new SqlParameter("@VOYAGE_CODE", SqlDbType.Char, 10, "VOYAGE_CODE"));

            cmd.Parameters.Add(new SqlParameter("@VESSEL_CODE", SqlDbType.Char, 5, "VESSEL_CODE"));

            cmd.Parameters.Add(new SqlParameter("@TRANX_CODE", SqlDbType.Char, 1, "TRANX_CODE"));

            cmd.Parameters.Add(new SqlParameter("@BANK_CODE", SqlDbType.Char, 9, "BANK_CODE"));

            cmd.Parameters.Add(new SqlParameter("@PAY_MODE", SqlDbType.Char, 1, "PAY_MODE"));

            cmd.Parameters.Add(new SqlParameter("@ADVANCE_AMT", SqlDbType.Decimal, 9, "ADVANCE_AMT"));

            cmd.Parameters.Add(new SqlParameter("@CASH_AMT", SqlDbType.Decimal, 9, "CASH_AMT"));

            cmd.Parameters.Add(new SqlParameter("@CHQ_AMT", SqlDbType.Decimal, 9, "CHQ_AMT"));

            cmd.Parameters.Add(new SqlParameter("@PRINT_IND", SqlDbType.Char, 1, "PRINT_IND"));

            cmd.Parameters.Add(new SqlParameter("@TOTAL_AMT", SqlDbType.Decimal, 9, "TOTAL_AMT"));

            cmd.Parameters.Add(new SqlParameter("@OS_AMT", SqlDbType.Decimal, 9, "OS_AMT"));

            cmd.Parameters.Add(new SqlParameter("@YEAR_NO", SqlDbType.SmallInt, 2, "YEAR_NO"));

            cmd.Parameters.Add(new SqlParameter("@PERIOD_NO", SqlDbType.SmallInt, 2, "PERIOD_NO"));

            cmd.Parameters.Add(new SqlParameter("@ENTRY_ID", SqlDbType.Char, 10, "ENTRY_ID"));

            cmd.Parameters.Add(new SqlParameter("@DATE_ADD", SqlDbType.DateTime, 8, "DATE_ADD"));

            cmd.Parameters.Add(new SqlParameter("@DATE_UPDATE", SqlDbType.DateTime, 8, "DATE_UPDATE"));



        }



        public bool OpenGL_PERIOD_TABLETB(string sdocdate)

        {

            // A null date becomes an empty string, and each quote is doubled so it stays inside
            // the literal, e.g. O'B becomes O''B.
            string sDate = (sdocdate ?? "").Replace("'", "''");

            // Selects the periods whose start_date and end_date both bound the document date,
            // inclusive at both ends.
            string SQL = "select * from GL_PERIOD_TABLE where COMPANY_CODE = '" + sCompCode + "' and '" + sDate + "' >= start_date and '" + sDate + "' <= end_date ";



            if (!OpenTable("GL_PERIOD_TABLE", SQL, ref dsSet))

            {

                // On failure the base class's message is shown to the user before false is
                // returned.
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;



            }

            return true;



        }

        public bool OpenBL_SHP_MISC_HDR_FILETB()

        {

            string SQL = null;


            // Filtering on '##' loads the header table's columns into dsSet, together with any
            // rows stored under that company code, as the target for the new header rows.
            SQL = "select * from BL_SHP_MISC_HDR_FILE where COMPANY_CODE = '##' ";


            if (!OpenTable("BL_SHP_MISC_HDR_FILE", SQL, ref dsSet))

            {

                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;



            }

            return true;



        }







        /// <summary>
        /// Like the header version, this only configures the adapter and always returns true;
        /// UpdateTB("BL_SHP_MISC_DTL_FILE") does the write.
        /// </summary>
        public bool UpdateIPMS_BL_SHP_MISC_DTL_FILE()

        {

            SetunstuffDtlFileSqlCommand();

            return true;

        }



        private void SetunstuffDtlFileSqlCommand()

        {

            // sql update command

            cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_DTL_FILE " +

                                    "SET COMPANY_CODE=@COMPANY_CODE, DOC_NO=@DOC_NO, AH_CODE=@AH_CODE, LINE_NO=@LINE_NO, SERVICE_DATE=@SERVICE_DATE, " +
                                    "CC_CODE=@CC_CODE, TRF_UNIT1=@TRF_UNIT1, TRF_UNIT2=@TRF_UNIT2, " +
                                    "TRF_UNIT3=@TRF_UNIT3, TRF_CODE=@TRF_CODE, TRF_RATE=@TRF_RATE, " +
                                    "AMT=@AMT " +
                                    "WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO AND LINE_NO=@Original_LINE_NO ";

            // sql update command's parameters
            SetunstuffDtlFileSqlCmdParameter(ref cmdUpdate);
            // Passing true matches the three-part WHERE key, which adds LINE_NO; as with the
            // header, the call follows the Clear in the parameter method.
            IPMSFile.AddOriginalKey(cmdUpdate, true);

            ad.UpdateCommand = cmdUpdate;

            // sql insert command
            cmdInsert.CommandText = "INSERT INTO BL_SHP_MISC_DTL_FILE " +

                                    "(COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO, SERVICE_DATE, " +
                                    "CC_CODE, TRF_UNIT1, TRF_UNIT2, TRF_UNIT3, TRF_CODE, TRF_RATE, AMT) VALUES " +
                                    "(@COMPANY_CODE, @DOC_NO, @AH_CODE, @LINE_NO, @SERVICE_DATE, " +
                                    "@CC_CODE, @TRF_UNIT1, @TRF_UNIT2, @TRF_UNIT3, @TRF_CODE, @TRF_RATE, @AMT) ";

            // sql insert command's parameters
            SetunstuffDtlFileSqlCmdParameter(ref cmdInsert);

            ad.InsertCommand = cmdInsert;

        }

        /// <summary>
        /// Maps each parameter to its DataTable column in the same way as the header method, for
        /// the detail table's twelve columns.
        /// </summary>
        private void SetunstuffDtlFileSqlCmdParameter(ref SqlCommand cmd)

        {

            // sql update, insert command's parameters
            cmd.Connection = GetConnection;

            cmd.CommandType = System.Data.CommandType.Text;

            cmd.Parameters.Clear();

            cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE", SqlDbType.Char, 2, "COMPANY_CODE"));

            cmd.Parameters.Add(new SqlParameter("@DOC_NO", SqlDbType.Char, 20, "DOC_NO"));

            cmd.Parameters.Add(new SqlParameter("@AH_CODE", SqlDbType.Char, 10, "AH_CODE"));

            // LINE_NO is part of the row key with COMPANY_CODE and DOC_NO, so several detail rows
            // may share one document number.
            cmd.Parameters.Add(new SqlParameter("@LINE_NO", SqlDbType.SmallInt, 2, "LINE_NO"));

            cmd.Parameters.Add(new SqlParameter("@SERVICE_DATE", SqlDbType.DateTime, 8, "SERVICE_DATE"));

            cmd.Parameters.Add(new SqlParameter("@CC_CODE", SqlDbType.Char, 3, "CC_CODE"));

            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT1", SqlDbType.Decimal, 9, "TRF_UNIT1"));

            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT2", SqlDbType.Decimal, 9, "TRF_UNIT2"));

            cmd.Parameters.Add(new SqlParameter("@TRF_UNIT3", SqlDbType.Decimal, 9, "TRF_UNIT3"));

            cmd.Parameters.Add(new SqlParameter("@TRF_CODE", SqlDbType.Char, 5, "TRF_CODE"));

            cmd.Parameters.Add(new SqlParameter("@TRF_RATE", SqlDbType.Decimal, 5, "TRF_RATE"));

            cmd.Parameters.Add(new SqlParameter("@AMT", SqlDbType.Decimal, 9, "AMT"));

        }



        public bool OpenBL_SHP_MISC_DTL_FILETB()

        {

            string SQL = null;

            // Unlike the header, this loads every detail row of the configured company, not only a
            // '##' set.
            SQL = "select * from BL_SHP_MISC_DTL_FILE where COMPANY_CODE = '" + sCompCode + "' ";


            if (!OpenTable("BL_SHP_MISC_DTL_FILE", SQL, ref dsSet))

            {

                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;



            }

            return true;



        }



        /// <summary>
        /// Expects the name given to OpenTable, and a preceding UpdateIPMS_ call for that same
        /// table.
        /// </summary>
        public bool UpdateTB(string TableName)

        {

            bool f = false;



            try

            {

                // Added rows run through the insert command and modified rows through the update
                // command; unchanged rows loaded by OpenTable are not sent.
                ad.Update(dsSet, TableName);

                f = true;



            }

            catch (Exception er)

            {

                // By default the adapter stops at the first failing row, so rows already sent stay
                // written and false is returned with the exception text.
                SetErrorMsg = er.Message;



            }

            return f;





        }

        /// <summary>
        /// Adds to the '##' tables one BL_SHP_MISC_HDR_FILE row for each voucher of dtHdr (its *_TR
        /// header) and one BL_SHP_MISC_DTL_FILE row for each charge line of dtItem, in the GL period
        /// that OpenGL_PERIOD_TABLETB loaded; UpdateTB then inserts them.
        /// </summary>
        public bool AddBL_SHP_MISC_FILERows(DataTable dtHdr, DataTable dtItem)
        {
            // Stores AddRows' result as the error message and then compares it with the empty
            // string, so any text AddRows returns counts as failure.
            SetErrorMsg = SolvoRio.SyriTia.Operations.IPMSFile.AddRows(dsSet, sCompCode, sBankCode, dtHdr, dtItem);
            return GetErrorMsg == "";
        }


    }

}
