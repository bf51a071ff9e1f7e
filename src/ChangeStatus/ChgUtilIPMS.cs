/*
 * Writes shipping miscellaneous header and detail rows into the IPMS database through a single
 * SqlDataAdapter and the shared dsSet. The caller opens the IPMS connection from app settings,
 * loads the GL period for a document date and the two target tables into dsSet, and adds rows
 * through AddBL_SHP_MISC_FILERows. Then, for each table in turn, it builds that table's update and
 * insert commands and calls UpdateTBC with the matching table name. Both tables share the same two
 * command objects and the adapter, so each table must be set up and saved before the other table's
 * setup replaces its commands.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;

using SolvoRio.MSSqlConnect;
using ra.StandardUI;

namespace SolvoRio.SyriTia.Operations.ChangeStatus
{
	/// <summary>
	/// utility class for IPMS update at WMSTBC. 
	/// include coding for shipping document
	/// </summary>
	public class ChgUtilIPMS : SqlBaseLib
	{
		//sql adapter
		private SqlCommand cmdUpdate  = new SqlCommand();
		private SqlCommand cmdInsert  = new SqlCommand();
		private SqlCommand cmdDelete  = new SqlCommand();
		private SqlDataAdapter ad =  new SqlDataAdapter();

		//sql connection read from config
		private string SqlServerIPMS = ConfigurationManager.AppSettings["SqlServerIPMS"];
		/// <summary>
		/// AppSettings gives null for a missing key, and these values reach the base connection
		/// settings unchanged.
		/// </summary>
		private string SqlDatabaseIPMS = ConfigurationManager.AppSettings["SqlDatabaseIPMS"];
		private string SqlUserIDIPMS = ConfigurationManager.AppSettings["UserIDIPMS"];
		private string SqlPasswordIPMS =ConfigurationManager.AppSettings["PasswordIPMS"];

		// company code selected
		private string sCompCode = ConfigurationManager.AppSettings["Company_code"];

		/// <summary>
		/// Used only when building rows in AddBL_SHP_MISC_FILERows.
		/// </summary>
		private string sBankCode = ConfigurationManager.AppSettings["Bank_code"];

		//dataset
		public DataSet dsSet = new DataSet();

		#region IPMS connection

		public bool OpenConnectionIPMSforCHG()
		{
			// The base connection fields are set before OpenSqlConnection, so the connection it
			// opens uses the IPMS server, database and login.
			base.SqlDatabaseName = SqlDatabaseIPMS;
			base.SqlServerName   = SqlServerIPMS;
			base.SqlUserName     = SqlUserIDIPMS;
			base.SqlUserPass     = SqlPasswordIPMS;
			if (!base.OpenSqlConnection()) return false;
			return true;
		}

		#endregion

		#region CHG_IPMS_BL_SHP_MISC_HDR_FILE as MISC header file

		/// summary
		/// This method UpdateCHG_IPMS_BL_SHP_MISC_HDR_FILE
		/// summary
		public bool UpdateCHG_IPMS_BL_SHP_MISC_HDR_FILE()
		{
			// Only builds the header commands and never touches the database, so it returns true
			// in every case; the rows are saved later, in UpdateTBC.
			SetchgFileSqlCommand();
			return true;
		}

		//	This method SetSqlCommand
		private void SetchgFileSqlCommand()
		{
			// SET also rewrites the key columns, while WHERE matches on the @Original_ parameters,
			// so a row whose key changed in the DataTable still targets its stored row.
			this.cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_HDR_FILE SET " + 
				"COMPANY_CODE=@COMPANY_CODE, " +
				"STATUS=@STATUS, " +
				"DOC_NO=@DOC_NO, " +
				"DOC_DATE=@DOC_DATE, " +
				"BILL_CODE=@BILL_CODE, " +
				"BILL_STATUS=@BILL_STATUS, " +
				"GL_STATUS=@GL_STATUS, " +
				"WKPT_CODE=@WKPT_CODE, " +
				"AH_CODE=@AH_CODE, " +
				"VOYAGE_CODE=@VOYAGE_CODE, " +
				"VESSEL_CODE=@VESSEL_CODE, " +
				"TRANX_CODE=@TRANX_CODE, " +
				"BANK_CODE=@BANK_CODE, " +
				"PAY_MODE=@PAY_MODE, " +
				"ADVANCE_AMT=@ADVANCE_AMT, " +
				"CASH_AMT=@CASH_AMT, " +
				"CHQ_AMT=@CHQ_AMT, " +
				"PRINT_IND=@PRINT_IND, " +
				"TOTAL_AMT=@TOTAL_AMT, " +
				"OS_AMT=@OS_AMT, " +
				"YEAR_NO=@YEAR_NO, " +
				"PERIOD_NO=@PERIOD_NO, " +
				"ENTRY_ID=@ENTRY_ID, " +
				"DATE_ADD=@DATE_ADD, " +
				"DATE_UPDATE=@DATE_UPDATE " +
				"WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO " ;
			// Update and insert share one parameter list; the update adds the row's original key
			// for its WHERE. Each parameter's source column reads the value of the same-named
			// DataRow column when the adapter saves.
			SetchgFileSqlCmdParameter(ref cmdUpdate);
			// The header passes false and the detail passes true, which lines up with the header
			// WHERE using two key columns and the detail WHERE using three.
			IPMSFile.AddOriginalKey(cmdUpdate, false);
			ad.UpdateCommand = this.cmdUpdate;

			//insert
			this.cmdInsert.CommandText = "INSERT INTO " + "BL_SHP_MISC_HDR_FILE " + 
				"(COMPANY_CODE, STATUS, DOC_NO, DOC_DATE, BILL_CODE, BILL_STATUS, GL_STATUS, WKPT_CODE, AH_CODE, VOYAGE_CODE, VESSEL_CODE, TRANX_CODE, BANK_CODE, PAY_MODE, ADVANCE_AMT, CASH_AMT, CHQ_AMT, PRINT_IND, TOTAL_AMT, OS_AMT, YEAR_NO, PERIOD_NO, ENTRY_ID, DATE_ADD, DATE_UPDATE)" +
				" VALUES " + 
				"(@COMPANY_CODE, @STATUS, @DOC_NO, @DOC_DATE, @BILL_CODE, @BILL_STATUS, @GL_STATUS, @WKPT_CODE, @AH_CODE, @VOYAGE_CODE, @VESSEL_CODE, @TRANX_CODE, @BANK_CODE, @PAY_MODE, @ADVANCE_AMT, @CASH_AMT, @CHQ_AMT, @PRINT_IND, @TOTAL_AMT, @OS_AMT, @YEAR_NO, @PERIOD_NO, @ENTRY_ID, @DATE_ADD, @DATE_UPDATE) " ;
			// The insert takes the same column list without the original key, because its SQL has
			// no @Original_ markers.
			SetchgFileSqlCmdParameter(ref cmdInsert);
			ad.InsertCommand = this.cmdInsert;
		}

		//	This method SetSqlCmdParameter
		private void SetchgFileSqlCmdParameter(ref SqlCommand cmd)
		{
			// The command keeps whatever base.GetConnection returns at setup time, so the IPMS
			// connection should be opened before this runs.
			cmd.Connection = base.GetConnection;
			cmd.CommandType = CommandType.Text;
			// Clearing first is needed because the same command objects are rebuilt for each
			// table; without it, a second setup would add duplicate parameter names.
			cmd.Parameters.Clear();
			cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE",SqlDbType.Char,2, "COMPANY_CODE"));
			cmd.Parameters.Add(new SqlParameter("@STATUS",SqlDbType.Char,2, "STATUS"));
			// Each parameter's size follows its column width, so DOC_NO is sent as Char(20) and
			// COMPANY_CODE as Char(2).
			cmd.Parameters.Add(new SqlParameter("@DOC_NO",SqlDbType.Char,20, "DOC_NO"));
			cmd.Parameters.Add(new SqlParameter("@DOC_DATE",SqlDbType.DateTime,8, "DOC_DATE"));
			cmd.Parameters.Add(new SqlParameter("@BILL_CODE",SqlDbType.Char,2, "BILL_CODE"));
			cmd.Parameters.Add(new SqlParameter("@BILL_STATUS",SqlDbType.Char,1, "BILL_STATUS"));
			cmd.Parameters.Add(new SqlParameter("@GL_STATUS",SqlDbType.Char,1, "GL_STATUS"));
			cmd.Parameters.Add(new SqlParameter("@WKPT_CODE",SqlDbType.Char,4, "WKPT_CODE"));
			cmd.Parameters.Add(new SqlParameter("@AH_CODE",SqlDbType.Char,10, "AH_CODE"));
			cmd.Parameters.Add(new SqlParameter("@VOYAGE_CODE",SqlDbType.Char,10, "VOYAGE_CODE"));
			cmd.Parameters.Add(new SqlParameter("@VESSEL_CODE",SqlDbType.Char,5, "VESSEL_CODE"));
			cmd.Parameters.Add(new SqlParameter("@TRANX_CODE",SqlDbType.Char,1, "TRANX_CODE"));
			cmd.Parameters.Add(new SqlParameter("@BANK_CODE",SqlDbType.Char,9, "BANK_CODE"));
			cmd.Parameters.Add(new SqlParameter("@PAY_MODE",SqlDbType.Char,1, "PAY_MODE"));
			cmd.Parameters.Add(new SqlParameter("@ADVANCE_AMT",SqlDbType.Decimal,9, "ADVANCE_AMT"));
			cmd.Parameters.Add(new SqlParameter("@CASH_AMT",SqlDbType.Decimal,9, "CASH_AMT"));
			cmd.Parameters.Add(new SqlParameter("@CHQ_AMT",SqlDbType.Decimal,9, "CHQ_AMT"));
			cmd.Parameters.Add(new SqlParameter("@PRINT_IND",SqlDbType.Char,1, "PRINT_IND"));
			cmd.Parameters.Add(new SqlParameter("@TOTAL_AMT",SqlDbType.Decimal,9, "TOTAL_AMT"));
			cmd.Parameters.Add(new SqlParameter("@OS_AMT",SqlDbType.Decimal,9, "OS_AMT"));
			cmd.Parameters.Add(new SqlParameter("@YEAR_NO",SqlDbType.SmallInt,2, "YEAR_NO"));
			cmd.Parameters.Add(new SqlParameter("@PERIOD_NO",SqlDbType.SmallInt,2, "PERIOD_NO"));
			cmd.Parameters.Add(new SqlParameter("@ENTRY_ID",SqlDbType.Char,10, "ENTRY_ID"));
			cmd.Parameters.Add(new SqlParameter("@DATE_ADD",SqlDbType.DateTime,8, "DATE_ADD"));
			cmd.Parameters.Add(new SqlParameter("@DATE_UPDATE",SqlDbType.DateTime,8, "DATE_UPDATE"));
		}

		/// <summary>
		/// This method OpenGL_PERIOD_TABLE
		/// </summary>
		/// <param name="sdocdate"> current document date</param>
		/// <returns>true - if successful, false - otherwise</returns>
		public bool OpenGL_PERIOD_TABLETBC(string sdocdate)
		{   

			string strSQL;
			// Single quotes are doubled so the date stays inside its SQL string literal; for
			// example, a'b becomes a''b, and null becomes an empty literal.
			string sDate = (sdocdate ?? "").Replace("'", "''");
			// The period row is found by comparing the date text with start_date and end_date, so
			// SQL Server has to be able to convert that text to a date.
			strSQL="select * from GL_PERIOD_TABLE where COMPANY_CODE = @COMPANY_CODE and '"+sDate+"' >= start_date and '"+sDate+"' <= end_date " ;
			SqlCommand cmd = new SqlCommand(strSQL);
			// A missing Company_code setting is sent as SQL NULL rather than as a string.
			cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE",SqlDbType.Char,2)).Value = (object)sCompCode ?? DBNull.Value;

			// open GL period table
			if (!this.FillTable("GL_PERIOD_TABLE", cmd, dsSet ))
			{
				// On failure the base error text is shown in a message box and false is returned,
				// so callers must not go on to add rows.
				raMsgBox.GeneralError(base.GetErrorMsg,"");
				return false;
			}
			return true;
		}// end 

		/// <summary>
		/// This method OpenBL_SHP_MISC_HDR_FILE
		/// </summary>
		/// <returns>true - if successful, false - otherwise</returns>
		public bool OpenBL_SHP_MISC_HDR_FILETBC()
		{   

			string strSQL;
			// Filtering on the literal code '##' loads the table's columns into dsSet as a table
			// named BL_SHP_MISC_HDR_FILE, which the adapter later saves.
			strSQL="select * from BL_SHP_MISC_HDR_FILE where COMPANY_CODE = '##' " ;

			// open shipping misc header file
			if (!this.OpenTable("BL_SHP_MISC_HDR_FILE", strSQL, ref dsSet ))
			{
				raMsgBox.GeneralError(base.GetErrorMsg,"");
				return false;
			}
			return true;
		}// end 

		/// <summary>
		/// This method UpdateTBC
		/// </summary>
		/// <param name="TableName">the table name</param>
		/// <returns>true - if successful, false - otherwise</returns>
		public bool UpdateTBC(string TableName)
		{
			bool bRes=false;
			try
			{
				// Update sends the rows of the named table in dsSet through whichever commands
				// were last set up; for example, calling it with BL_SHP_MISC_HDR_FILE after the
				// detail setup would run detail SQL against header rows.
				ad.Update(dsSet,TableName);
				bRes=true;
			}
			catch(Exception e)
			{
				// Unlike the Open methods, no dialog appears here; the caller reads the message
				// from the base error text.
				base.SetErrorMsg = e.Message;
			}
			return bRes;
		}
		#endregion CHG_IPMS_BL_SHP_MISC_HDR_FILE as MISC header file

		#region CHG_IPMS_BL_SHP_MISC_DTL_FILE as MISC detail file

		/// summary
		/// This method UpdateCHG_IPMS_BL_SHP_MISC_DTL_FILE
		/// summary
		public bool UpdateCHG_IPMS_BL_SHP_MISC_DTL_FILE()
		{
			// Replaces the header commands in the shared adapter, so any header save has to happen
			// first.
			SetchgDtlFileSqlCommand();
			return true;
		}

		//	This method SetSqlCommand
		private void SetchgDtlFileSqlCommand()
		{
			// The detail row's key is company, document and line, so its WHERE uses three original
			// values.
			this.cmdUpdate.CommandText = "UPDATE BL_SHP_MISC_DTL_FILE SET " + 
				"COMPANY_CODE=@COMPANY_CODE, " +
				"DOC_NO=@DOC_NO, " +
				"AH_CODE=@AH_CODE, " +
				"LINE_NO=@LINE_NO, " +
				"SERVICE_DATE=@SERVICE_DATE, " +
				"CC_CODE=@CC_CODE, " +
				"TRF_UNIT1=@TRF_UNIT1, " +
				"TRF_UNIT2=@TRF_UNIT2, " +
				"TRF_UNIT3=@TRF_UNIT3, " +
				"TRF_CODE=@TRF_CODE, " +
				"TRF_RATE=@TRF_RATE, " +
				"AMT=@AMT " +
				"WHERE COMPANY_CODE=@Original_COMPANY_CODE AND DOC_NO=@Original_DOC_NO AND LINE_NO=@Original_LINE_NO " ;
			SetchgDtlFileSqlCmdParameter(ref cmdUpdate);
			IPMSFile.AddOriginalKey(cmdUpdate, true);
			ad.UpdateCommand = this.cmdUpdate;

			//insert
			this.cmdInsert.CommandText = "INSERT INTO " + "BL_SHP_MISC_DTL_FILE " + 
				"(COMPANY_CODE, DOC_NO, AH_CODE, LINE_NO, SERVICE_DATE, CC_CODE, TRF_UNIT1, TRF_UNIT2, TRF_UNIT3, TRF_CODE, TRF_RATE, AMT)" +
				" VALUES " + 
				"(@COMPANY_CODE, @DOC_NO, @AH_CODE, @LINE_NO, @SERVICE_DATE, @CC_CODE, @TRF_UNIT1, @TRF_UNIT2, @TRF_UNIT3, @TRF_CODE, @TRF_RATE, @AMT) " ;
			// Uses the same parameter list as the update, without the original key.
			SetchgDtlFileSqlCmdParameter(ref cmdInsert);
			ad.InsertCommand = this.cmdInsert;
		}

		//	This method SetSqlCmdParameter
		private void SetchgDtlFileSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection = base.GetConnection;
			cmd.CommandType = CommandType.Text;
			cmd.Parameters.Clear();
			cmd.Parameters.Add(new SqlParameter("@COMPANY_CODE",SqlDbType.Char,2, "COMPANY_CODE"));
			cmd.Parameters.Add(new SqlParameter("@DOC_NO",SqlDbType.Char,20, "DOC_NO"));
			cmd.Parameters.Add(new SqlParameter("@AH_CODE",SqlDbType.Char,10, "AH_CODE"));
			// LINE_NO is a SmallInt, so line numbers above 32767 do not fit.
			cmd.Parameters.Add(new SqlParameter("@LINE_NO",SqlDbType.SmallInt,2, "LINE_NO"));
			cmd.Parameters.Add(new SqlParameter("@SERVICE_DATE",SqlDbType.DateTime,8, "SERVICE_DATE"));
			cmd.Parameters.Add(new SqlParameter("@CC_CODE",SqlDbType.Char,3, "CC_CODE"));
			cmd.Parameters.Add(new SqlParameter("@TRF_UNIT1",SqlDbType.Decimal,9, "TRF_UNIT1"));
			cmd.Parameters.Add(new SqlParameter("@TRF_UNIT2",SqlDbType.Decimal,9, "TRF_UNIT2"));
			cmd.Parameters.Add(new SqlParameter("@TRF_UNIT3",SqlDbType.Decimal,9, "TRF_UNIT3"));
			cmd.Parameters.Add(new SqlParameter("@TRF_CODE",SqlDbType.Char,5, "TRF_CODE"));
			// TRF_RATE is given size 5, while the other decimal columns use 9.
			cmd.Parameters.Add(new SqlParameter("@TRF_RATE",SqlDbType.Decimal,5, "TRF_RATE"));
			cmd.Parameters.Add(new SqlParameter("@AMT",SqlDbType.Decimal,9, "AMT"));
		}

		/// <summary>
		/// This method OpenBL_SHP_MISC_DTL_FILE
		/// </summary>
		/// <returns>true - if successful, false - otherwise</returns>
		public bool OpenBL_SHP_MISC_DTL_FILETBC()
		{   

			string strSQL;
			// Uses the same '##' filter as the header load, giving the detail table its columns in
			// dsSet.
			strSQL="select * from BL_SHP_MISC_DTL_FILE where COMPANY_CODE = '##' " ;

			// open shipping misc detail file
			if (!this.OpenTable("BL_SHP_MISC_DTL_FILE", strSQL, ref dsSet ))
			{
				raMsgBox.GeneralError(base.GetErrorMsg,"");
				return false;
			}
			return true;
		}// end 

		#endregion CHG_IPMS_BL_SHP_MISC_DTL_FILE as MISC detail file

		/// <summary>
		/// Adds to the '##' tables one BL_SHP_MISC_HDR_FILE row for each voucher of dtHdr (its *_TR
		/// header) and one BL_SHP_MISC_DTL_FILE row for each charge line of dtItem, in the GL period
		/// that OpenGL_PERIOD_TABLETBC loaded; UpdateTBC then inserts them.
		/// </summary>
		public bool AddBL_SHP_MISC_FILERows(DataTable dtHdr, DataTable dtItem)
		{
			// AddRows returns error text, which is stored as this object's error message.
			SetErrorMsg = SolvoRio.SyriTia.Operations.IPMSFile.AddRows(dsSet, sCompCode, sBankCode, dtHdr, dtItem);
			// Success means the stored message is empty; any text returned by AddRows makes this
			// false.
			return GetErrorMsg == "";
		}

	}// end class
}
