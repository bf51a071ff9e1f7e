/*
 * Reads and writes container unstuffing records: header and item rows are loaded into the shared
 * DataSet dsUser under fixed table names, edited by callers, and saved back through the single
 * SqlDataAdapter ad. Before each save, ad gets insert, update and delete commands built for the
 * matching table, and a later setup replaces them, so a Set...SqlCommand call must come right
 * before the Update on its own table. Workflow steps such as going out for unstuffing, returning
 * to the yard, cancelling, status changes and the CFS check call stored procedures directly, and
 * they report failure by returning false with the exception message stored through SetErrorMsg.
 * Queries that join the gateway and reference databases rewrite the database prefixes in their
 * text to names read from application settings.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Operations.Unstuffing
{
	/// <summary>
	/// Derives from SqlBaseLib, which supplies GetConnection, OpenTable, the three-argument
	/// UpdateTable and the SetErrorMsg/GetErrorMsg pair that every method here relies on.
	/// </summary>
	public class UnstuffSql:SqlBaseLib
	{
		/// <summary>
		/// The same three command objects serve both the header and the item setups, so their text
		/// and parameters always belong to whichever setup ran last.
		/// </summary>
		private SqlCommand cmdDelete=new SqlCommand();
		private SqlCommand cmdUpdate=new SqlCommand();
		private SqlCommand cmdInsert=new SqlCommand();
		/// <summary>
		/// Every save in this class goes through this adapter. UpdateTable, UpdateDB and UpdateTB
		/// use whatever commands it holds when they are called.
		/// </summary>
		private SqlDataAdapter ad=new SqlDataAdapter();
        /// <summary>
        /// Uses DBFeGateway unless that setting is empty or absent, and then falls back to
        /// GatewaySqlDatabase. For example, DBFeGateway="" and GatewaySqlDatabase="GW1" give "GW1".
        /// The value is read once, when the instance is created.
        /// </summary>
        private string sGateWay = ((System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"]) == "" || ((System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"]) == null)) ? System.Configuration.ConfigurationManager.AppSettings["GatewaySqlDatabase"]: System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"];
        /// <summary>
        /// Follows the same fallback for the reference database: RefDatabase first, then
        /// RefSqlDatabase when RefDatabase is empty or missing.
        /// </summary>
        private string sreftbl = ((System.Configuration.ConfigurationManager.AppSettings["RefDatabase"]) == "" || ((System.Configuration.ConfigurationManager.AppSettings["RefDatabase"]) == null)) ? System.Configuration.ConfigurationManager.AppSettings["RefSqlDatabase"] : System.Configuration.ConfigurationManager.AppSettings["RefDatabase"];
		private SqlDataAdapter adVH=new SqlDataAdapter();
        /// <summary>
        /// Every Open/Load method without a DataSet argument fills this set. The table name is the
        /// key callers use to read results. Four methods load under "UNSTUFFITEM" with different
        /// column lists.
        /// </summary>
        public DataSet dsUser = new DataSet("LocationCY");
        
       #region "METHODS"
		public UnstuffSql()
		{
		}
		
        /// <summary>
        /// Points ad at the UNSTUFFHDR table. Update and delete match rows on refno alone, so each
        /// header needs a distinct refno. The update leaves no20 and no40 out of its SET list, so
        /// those two columns are written only on insert.
        /// </summary>
        public void SetUNSTUFFHDRSqlCommand()
        {
            cmdInsert.CommandText="INSERT INTO UNSTUFFHDR(refno, scn, shipAgent, importer, contractor, submiton, requiredon, unstuffon, completedon, tonnage, measurement, no20, no40, remark, Marking,unstuffed,completed,AcctHolder,doc_no, urgent, printed, printedOn, transfer_ipms, transferdate, transferby) VALUES (@refno, @scn, @shipAgent, @importer, @contractor, @submiton, @requiredon, @unstuffon, @completedon, @tonnage, @measurement, @no20, @no40, @remark, @Marking,@unstuffed,@completed,@AcctHolder,@doc_no, @urgent, @printed, @printedOn, @transfer_ipms, @transferdate, @transferby)";
            // Each parameter is bound to the DataRow column of the same name. That lets the
            // adapter fill the values from each changed row during Update.
            SetUNSTUFFHDRSqlCmdParameter(ref cmdInsert);           			

            ad.InsertCommand=cmdInsert;
           
            cmdUpdate.CommandText="UPDATE UNSTUFFHDR SET scn=@scn,shipAgent=@shipAgent, importer=@importer, contractor=@contractor, submiton=@submiton, requiredon=@requiredon, unstuffon=@unstuffon, completedon=@completedon, tonnage=@tonnage,measurement=@measurement,remark=@remark, Marking=@Marking,completed=@completed,unstuffed=@unstuffed,AcctHolder=@AcctHolder, doc_no=@doc_no, urgent=@urgent, printed=@printed, printedOn=@printedOn, transfer_ipms=@transfer_ipms, transferdate=@transferdate, transferby=@transferby WHERE refno=@refno";
            SetUNSTUFFHDRSqlCmdParameter(ref cmdUpdate);

            ad.UpdateCommand=cmdUpdate;

            cmdDelete.CommandText="DELETE from UNSTUFFHDR WHERE refno=@refno";
            // The delete text uses only @refno, but it gets the full parameter set so that one
            // helper can serve all three commands.
            SetUNSTUFFHDRSqlCmdParameter(ref cmdDelete);
            
            ad.DeleteCommand=cmdDelete;
          
        }
        /// <summary>
        /// Builds the header parameter list on the given command. The ref argument is the shared
        /// field, so the changes land on the object that ad holds.
        /// </summary>
        private void SetUNSTUFFHDRSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
		{
			// Clearing comes first because the command may still carry the item parameters from
			// SetUNSTUFFItemSqlCommand, and adding the same names again would duplicate them.
			cmd.Parameters.Clear();			
			// The connection comes from the base class each time, so the commands pick up whatever
			// GetConnection returns at setup time.
			cmd.Connection = GetConnection;
			cmd.CommandType=CommandType.Text;
            // refno is declared 20 characters here, while the item helper declares it 10.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@doc_no", System.Data.SqlDbType.NVarChar, 30, "doc_no"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AcctHolder", System.Data.SqlDbType.NVarChar, 10, "AcctHolder"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@shipAgent",System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@importer", System.Data.SqlDbType.NVarChar, 50, "importer"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@contractor", System.Data.SqlDbType.NVarChar, 10, "contractor"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@unstuffon", System.Data.SqlDbType.DateTime, 8, "unstuffon"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@completedon", System.Data.SqlDbType.DateTime, 8, "completedon"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no20", System.Data.SqlDbType.Int, 4, "no20"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no40", System.Data.SqlDbType.Int, 4, "no40"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 100, "remark"));  
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));    
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@unstuffed", System.Data.SqlDbType.Bit, 1, "unstuffed"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@urgent", System.Data.SqlDbType.Bit, 1, "urgent"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@printed", System.Data.SqlDbType.Bit, 1, "printed"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@printedon", System.Data.SqlDbType.DateTime, 8, "printedon"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transfer_ipms", System.Data.SqlDbType.Bit, 1, "transfer_ipms"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferdate", System.Data.SqlDbType.DateTime, 8, "transferdate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferby", System.Data.SqlDbType.NVarChar, 10, "transferby"));  			
           
		}
        /// <summary>
        /// Points ad at UNSTUFFITEM, where a row is identified by refno, scn and containerno
        /// together. For example, the row R1/S1/C1 is updated or deleted without touching R1/S1/C2.
        /// scn appears in both SET and WHERE with the same current value, so an update cannot move
        /// an item to another scn.
        /// </summary>
        public void SetUNSTUFFItemSqlCommand()
        {
            cmdInsert.CommandText = "INSERT INTO UNSTUFFITEM(refno, scn, cycleno, containerno, size, operator, location,newlocation, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc,marking,phyLocationRight,phyLocationLeft,contStatus,CFSLoc, forwarder, IED) VALUES (@refno, @scn, @cycleno,@containerno, @size, @operator, @location, @newlocation, @tonnage, @measurement, @packinglistno, @nopackage, @packunit, @cargotype, @cargoDesc,@marking,@phyLocationRight,@phyLocationLeft,@contStatus,@CFSLoc, @forwarder, @IED)";
            // Clears and rebuilds the shared insert command, replacing any header parameters left
            // from an earlier header setup.
            SetUNSTUFFItemSqlCmdParameter(ref cmdInsert);
   
            ad.InsertCommand = cmdInsert;

            cmdUpdate.CommandText = "UPDATE UNSTUFFITEM SET scn=@scn,cycleno=@cycleno, size=@size, operator=@operator, location=@location, newlocation=@newlocation, tonnage=@tonnage, measurement=@measurement, packinglistno=@packinglistno, nopackage=@nopackage, packunit=@packunit, cargotype=@cargotype, cargoDesc=@cargoDesc,marking=@marking,phyLocationRight=@phyLocationRight,phyLocationLeft=@phyLocationLeft,contStatus=@contStatus,CFSLoc=@CFSLoc, forwarder= @forwarder, IED=@IED WHERE refno=@refno AND scn=@scn and containerno=@containerno";
            SetUNSTUFFItemSqlCmdParameter(ref cmdUpdate);

            ad.UpdateCommand = cmdUpdate;

            // The delete text matches on all three key columns, and the remaining parameters from
            // the helper go unused in its text.
            cmdDelete.CommandText = "DELETE from UNSTUFFITEM WHERE refno=@refno AND scn=@scn and containerno=@containerno ";
            SetUNSTUFFItemSqlCmdParameter(ref cmdDelete);

            ad.DeleteCommand = cmdDelete;

        }
        /// <summary>
        /// Builds the item parameter list on one of the shared commands. Each parameter maps to a
        /// same-named DataRow column for adapter updates.
        /// </summary>
        private void SetUNSTUFFItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Clearing is needed because the command may still hold the header parameters, which
            // share names such as @refno and @tonnage.
            cmd.Parameters.Clear();
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
            // containerno is declared 17 characters, here and in the stored-procedure calls below.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@operator", System.Data.SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@location", System.Data.SqlDbType.NVarChar, 10, "location"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@newlocation", System.Data.SqlDbType.NVarChar, 10, "newlocation"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@phyLocationRight", System.Data.SqlDbType.NVarChar, 10, "phyLocationRight"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@phyLocationLeft", System.Data.SqlDbType.NVarChar, 10, "phyLocationLeft"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@packinglistno", System.Data.SqlDbType.NVarChar, 15, "packinglistno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
            
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@marking", System.Data.SqlDbType.NVarChar, 100, "marking"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CFSLoc", System.Data.SqlDbType.NVarChar, 20, "CFSLoc"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@forwarder", System.Data.SqlDbType.NVarChar, 10, "forwarder"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IED", System.Data.SqlDbType.NVarChar, 30, "IED"));
        }

        /// <summary>
        /// Runs one of two stored procedures, chosen by an exact, case-sensitive match on EditMode
        /// ("INSERT" or "CANCEL"). Any other value leaves CommandText empty, so ExecuteNonQuery
        /// throws inside the try and the method returns false. A null EditMode throws before the
        /// try is reached.
        /// </summary>
        public bool UpdateOutForUnstuffingSqlCmd(string EditMode, string scn, string refno, DateTime UnstuffOn)
        {
            System.Data.SqlClient.SqlCommand myCMD = new SqlCommand();
            // The source-column names do nothing here, because each value is set directly below
            // and no adapter is involved.
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@unstuffOn", System.Data.SqlDbType.DateTime, 8, "unstuffOn"));
            
            myCMD.Parameters["@scn"].Value = scn;
            myCMD.Parameters["@refno"].Value = refno;
            myCMD.Parameters["@unstuffOn"].Value = UnstuffOn;

            // With StoredProcedure, the parameter names must match the procedure's own parameter
            // names.
            myCMD.CommandType = CommandType.StoredProcedure;
         
            if (EditMode.Equals("INSERT"))
                myCMD.CommandText = "dbo.UDF_OutForUnstuffingInsert";
            else if (EditMode.Equals("CANCEL"))
                myCMD.CommandText = "dbo.UDF_OutForUnstuffingCancel";
            
            myCMD.Connection = GetConnection;
            
            bool bRet = false;
            try
            {
                // True only means no exception was raised. The row count returned by
                // ExecuteNonQuery is not checked.
                myCMD.ExecuteNonQuery();
                bRet = true;
            }
            catch (System.Exception myException)
            {
                // The exception is swallowed. Callers learn of it only from the false result and
                // the message stored through SetErrorMsg.
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        public bool UpdateInAffterUnStuffedSqlCmd(string EditMode, string containerno,string scn, string refno, string Location, string phyLocRight, string phyLocLeft)
        {
            System.Data.SqlClient.SqlCommand myCMD = new SqlCommand();
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            // refno is declared 10 characters here, while the out-for-unstuffing call declares it
            // 20.
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));

            myCMD.Parameters["@scn"].Value = scn;
            myCMD.Parameters["@refno"].Value = refno;
            myCMD.Parameters["@containerno"].Value = containerno;
            myCMD.Parameters["@cylocation"].Value = Location;
            myCMD.Parameters["@physicalRight"].Value = phyLocRight;
            myCMD.Parameters["@physicalLeft"].Value = phyLocLeft;
            
            myCMD.CommandType = CommandType.StoredProcedure;

            if (EditMode.Equals("INSERT"))
                myCMD.CommandText = "dbo.UDF_AfterUnstuff_InYard_Insert";
            else if (EditMode.Equals("CANCEL"))
                myCMD.CommandText = "dbo.UDF_AfterUnstuff_InYard_Cancel";
            else if (EditMode.Equals("EDIT"))
                myCMD.CommandText = "dbo.UDF_AfterUnstuff_InYard_Edit";

            // The connection is attached after CommandText is chosen. On an unmatched mode it is
            // attached all the same, and the empty text fails only when the command runs.
            myCMD.Connection = GetConnection;
            
            bool bRet = false;
            try
            {
                myCMD.ExecuteNonQuery();
                bRet = true;
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        /// <summary>
        /// Always calls dbo.UDF_CancelStuffing, with no mode switch, passing the container's key,
        /// the locations, the status, the cycle number, the size and a free mode string. Failure
        /// returns false with the message saved.
        /// </summary>
        public bool UpdateAftCancelUnStuffedSqlCmd(string containerno, string scn, string refno, string location, string phyLocRight, string phyLocLeft, string contStatus, string cycleno, int size, string mode)      
        {
            System.Data.SqlClient.SqlCommand myCMD = new SqlCommand();
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
           
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@contstatus", System.Data.SqlDbType.NVarChar, 3, "contstatus"));

            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
            // mode is sent as NVarChar with a declared size of 4.
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@mode", System.Data.SqlDbType.NVarChar,4, "mode"));

            myCMD.Parameters["@refno"].Value = refno;
            myCMD.Parameters["@scn"].Value = scn;

            myCMD.Parameters["@physicalRight"].Value = phyLocRight;
            myCMD.Parameters["@physicalLeft"].Value = phyLocLeft;
            myCMD.Parameters["@cylocation"].Value = location;
            myCMD.Parameters["@contstatus"].Value = contStatus;
            
            myCMD.Parameters["@cycleno"].Value = cycleno;

            myCMD.Parameters["@containerno"].Value = containerno;
            // size is the only non-string input and goes as Int.
            myCMD.Parameters["@size"].Value = size;
            myCMD.Parameters["@mode"].Value = mode;

            myCMD.CommandType = CommandType.StoredProcedure;
            myCMD.CommandText = "dbo.UDF_CancelStuffing";
            
            myCMD.Connection = GetConnection;
            
            bool bRet = false;
            try
            {
                myCMD.ExecuteNonQuery();
                bRet = true;
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        /// <summary>
        /// Only EditMode "DONE" reaches the database. Any other mode returns true at once without
        /// executing anything, so callers can pass other modes as no-ops.
        /// </summary>
        public bool UpdateUnStuffContStatusCmd(string EditMode,string refno, string activity)
        { 
            System.Data.SqlClient.SqlCommand myCMD = new SqlCommand();
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
            // activity is declared 3 characters.
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 3, "activity"));

            myCMD.Parameters["@refno"].Value = refno;
            myCMD.Parameters["@activity"].Value = activity;
            
            myCMD.CommandType = CommandType.StoredProcedure;

            // The early return comes before the connection is set and before the try, so the
            // non-"DONE" path never opens a command.
            if (EditMode.Equals("DONE"))
                myCMD.CommandText = "dbo.UDF_UpdateUnStuffContStatus";
            else
                return true;

            myCMD.Connection = GetConnection;
            
            bool bRet = false;
            try
            {
                myCMD.ExecuteNonQuery();
                bRet = true;
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
		 #region OpenTable

        /// <summary>
        /// Filter is appended raw after the table name, so it must be empty or begin with WHERE (or
        /// another clause that is valid there). "" loads every header.
        /// </summary>
        public bool OpenUnstuffingHeader(string Filter)
        {
            string strSQL = "Select * from unstuffHdr " + Filter;
            // Loads into "UNSTUFFINGHDR", the name that UpdateDB's header case saves from.
            return OpenTable("UNSTUFFINGHDR", strSQL, ref dsUser);
        }

        /// <summary>
        /// Loads into "UNSTUFFINGITEM", the name that UpdateDB's item case saves from.
        /// </summary>
        public bool OpenUnstuffingItem(string Filter)
        {
            string strSQL = "Select * from unstuffItem " + Filter;
            return OpenTable("UNSTUFFINGITEM", strSQL, ref dsUser);

        }
        /// <summary>
        /// Adds the vessel name and the short names of the ship agent and the account holder. The
        /// outer joins keep headers that have no match and leave those names null. ORDER BY comes
        /// after Filter, so Filter can only be a WHERE clause. Sorting is descending on refno as
        /// text, so "9" lists before "10".
        /// </summary>
        public bool OpenUnstuffHdr(string Filter)
        {
            string strSQL = "SELECT utf.doc_no, utf.refno, utf.scn, ms.vsl_name, utf.shipAgent, rtf.short_name as Agent, utf.AcctHolder, rta.short_name as AccHolder, utf.submiton, utf.requiredon, utf.unstuffon, utf.completedon, utf.no20, utf.no40, utf.tonnage, utf.cancel, utf.measurement, utf.importer, utf.remark, utf.Marking, utf.unstuffed, utf.completed, utf.contractor, utf.urgent, utf.printed, utf.printedOn, utf.transfer_ipms, utf.transferdate, utf.transferby FROM UNSTUFFHDR utf Left Outer Join BrinenoEgateway.dbo.master_scn ms On ms.scn_no = utf.scn Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rtf On rtf.trader_code = utf.ShipAgent Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rta On rta.trader_code = utf.AcctHolder " + Filter + " ORDER BY utf.refno desc";
            // Swaps the database prefixes written in the query for the configured gateway and
            // reference names read at construction.
            strSQL = strSQL.Replace("BrinenoEgateway", sGateWay);
            strSQL = strSQL.Replace("BrinenoRefTable", sreftbl);

            return OpenTable("UNSTUFFHDR", strSQL, ref dsUser);
        }
        public bool OpenUnstuffHdr2(string Filter)
        {
            string strSQL = "Select * from UNSTUFFHDR " + Filter;
            return OpenTable("UNSTUFFHDR2", strSQL, ref dsUser);
        }
        /// <summary>
        /// Gives each distinct doc_no and scn pair once, ordered by doc_no, under the name
        /// "Unstuffhdrrr".
        /// </summary>
        public bool OpenUnstuffhdrrr(string Filter)
        {
            string strSQL = "Select distinct doc_no, scn from unstuffhdr " + Filter + " order by doc_no";
            return OpenTable("Unstuffhdrrr", strSQL, ref dsUser);
        }

        /// <summary>
        /// Fills the caller's DataSet instead of dsUser and returns rows shaped as code/name, with
        /// code taken from doc_no and name blank. The trader joins add no columns, but they let
        /// Filter refer to the rtf and rta aliases.
        /// </summary>
        public bool OpenUnstuffHdrLook(string Filter, ref DataSet ds)
        {
            string strSQL = "SELECT utf.doc_no as code, '' as name FROM UNSTUFFHDR utf Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rtf On rtf.trader_code = utf.ShipAgent Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rta On rta.trader_code = utf.AcctHolder " + Filter + " ORDER BY utf.refno desc";
            strSQL = strSQL.Replace("BrinenoRefTable", sreftbl);
            return OpenTable("UNSTUFFHDRLook", strSQL, ref ds);
        }

        /// <summary>
        /// Quotes are doubled by EscapeSql before the values go into the literals, so a refno of
        /// A'B is sent as 'A''B'.
        /// </summary>
        public bool OpenUnstuffItem(string Refno, string SCN)
        {
            string strSQL = "SELECT refno, scn, cycleno, containerno, size, operator, location, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc,marking,contstatus,phyLocationRight,phyLocationLeft,CFSLoc, newlocation FROM unstuffitem WHERE REFNO='" + EscapeSql(Refno) + "' AND SCN='" + EscapeSql(SCN) + "'";
            
            return OpenTable("UNSTUFFITEM", strSQL, ref dsUser);
        }

        public bool OpenUnstuffItemWithRef(string Refno)
        {
            // Matches on refno only, so items from every scn under that refno are returned.
            string strSQL = "SELECT refno, scn, cycleno, containerno, size, operator, location, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc,marking,contstatus,phyLocationRight,phyLocationLeft,CFSLoc, newlocation FROM unstuffitem WHERE REFNO='" + EscapeSql(Refno) + "'";

            return OpenTable("UNSTUFFITEM", strSQL, ref dsUser);
        }
        
        /// <summary>
        /// Unlike the other Open methods, this one takes a bare condition and adds WHERE itself.
        /// For example, "scn='S1'" becomes " Where scn='S1'", and "" selects all items. This
        /// variant also returns forwarder.
        /// </summary>
        public bool OpenUnstuffItem(string Filter)
        {
            Filter = (Filter == "") ? Filter : " Where " + Filter;
            string strSQL = "SELECT refno, scn, cycleno, containerno, size, operator, location, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc,marking,contstatus,phyLocationRight,phyLocationLeft,CFSLoc, newlocation, forwarder FROM unstuffitem " + Filter;
            return OpenTable("UNSTUFFITEM", strSQL, ref dsUser);
        }
        /// <summary>
        /// The inner join to the header on refno and scn drops items that have no header.
        /// tempLocation is returned as new_location next to newlocation. Rows are ordered by latest
        /// submission first, then by scn.
        /// </summary>
        public bool OpenUnstuffItemLoc(string Filter)
        {
            // The trader join also requires ah_code to be non-null, so rta.short_name stays null
            // when the profile lacks an ah_code. Filter sits before ORDER BY, so it must be a
            // WHERE clause.
            string strSQL = "SELECT  i.refno, h.doc_no, i.scn,h.acctHolder, rta.short_name as acctName, mst.vsl_name,  i.cycleno, i.containerno, i.newlocation, i.tempLocation as new_location, i.location, i.[size],  i.operator,h.shipAgent, h.unstuffon, h.completedon, h.importer       FROM unstuffitem i INNER JOIN            unstuffhdr h ON i.refno = h.refno AND i.scn = h.scn   Left Outer Join BrinenoEgateway.dbo.master_scn mst On mst.Scn_no = h.scn   Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rta On rta.trader_code = h.AcctHolder And ah_code is not null " + Filter + " Order by h.SubmitOn DESC, h.Scn";
            strSQL = strSQL.Replace("BrinenoEgateway", sGateWay);
            strSQL = strSQL.Replace("BrinenoRefTable", sreftbl);
            return OpenTable("UNSTUFFITEM", strSQL, ref dsUser);
        }

        /// <summary>
        /// Returns true only when the query succeeds and finds at least one item for the refno and
        /// scn. A failed query and an empty result both give false, so callers cannot tell them
        /// apart from the result alone.
        /// </summary>
        public bool GetContItem(string refNo, string SCN)
        {
            string strSQL = "SELECT refno AS c FROM unstuffitem WHERE refno = '" + EscapeSql(refNo) + "' AND scn = '" + EscapeSql(SCN) + "'";
            bool bRet;
            bRet = OpenTable("uitm", strSQL, ref dsUser);

            if (bRet)
            {
                // Reads the "uitm" table that OpenTable was just given for this query.
                if (dsUser.Tables["uitm"].Rows.Count > 0)
                    return true;
                else
                    return false;

            }

            return false;
        }

        /// <summary>
        /// Does the same existence test with refno only, across every scn.
        /// </summary>
        public bool GetContItem(string refNo)
        {
            string strSQL = "SELECT refno AS c FROM unstuffitem WHERE refno = '" + EscapeSql(refNo) + "'";
            bool bRet;
            bRet = OpenTable("uitm", strSQL, ref dsUser);

            if (bRet)
            {
                if (dsUser.Tables["uitm"].Rows.Count > 0)
                    return true;
                else
                    return false;

            }

            return false;
        }
        /// <summary>
        /// The inner join to contCurrentCY on cycleno and containerno keeps only items that have a
        /// current yard record and adds that record's shipAgent and mode. The header is
        /// outer-joined only to add doc_no. Filter must begin with WHERE.
        /// </summary>
        public bool OpenUnStuffContLoc(string Filter)
        {
            string strSQL = "SELECT i.refno, h.doc_no, i.scn, i.containerno, i.location, c.shipAgent,i.size, i.contstatus, i.cycleno,c.mode " +
                            " FROM unstuffitem i INNER JOIN contCurrentCY c ON i.cycleno = c.cycleno " +
                            " AND i.containerno = c.containerno LEFT OUTER JOIN unstuffhdr h ON i.refno=h.refno " + Filter;
            return OpenTable("CANCELSTUFF", strSQL, ref dsUser);
        }
        public bool OpenExtraMovement(string Filter)
        {
            string strSQL = "Select * from extraHdr " + Filter;
            return OpenTable("ExtraHdr", strSQL, ref dsUser);
        }
        /// <summary>
        /// Loads under the same "ExtraHdr" name that OpenExtraMovement uses.
        /// </summary>
        public bool OpenContActivities(string Filter)
        {
            string strSQL = "Select * from contActivities " + Filter;
            return OpenTable("ExtraHdr", strSQL, ref dsUser);
        }
        #endregion
        /// <summary>
        /// Runs in two steps. The header goes into "StuffingHdr", and only if that succeeds are the
        /// items with their tariff lines loaded into "StuffingItm". Vessel data is matched on
        /// master_scn.internal_scn rather than on scn_no as elsewhere in this class.
        /// </summary>
        public bool LoadUnstuffTb(string sRef, string sSCN)
        {
            string strSQL = "";
            bool bRet = false;
            strSQL = "SELECT DISTINCT i.refno, i.scn, t.trader_name AS agent, s.voy_no AS voyNo, s.vsl_name AS vesselName, remark, i.completedOn as voucherDate,  i.unstuffon as stuffon, t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent FROM unstuffhdr i LEFT OUTER JOIN  KPCEGATEWAY.dbo.master_scn s ON i.scn = s.internal_scn LEFT OUTER JOIN  KPCREFTABLE.dbo.REF_TRADER_PROFILE t ON t.trader_code = i.shipAgent LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 ON t1.trader_code = AcctHolder  where i.refNo='" + EscapeSql(sRef) + "' and i.SCN='" + EscapeSql(sSCN) + "'";
            strSQL = strSQL.Replace("KPCEGATEWAY", sGateWay);
            // Rewrites the reference-database prefix in the header text only. The item query below
            // is a new string and is rewritten nowhere in this method.
            strSQL = strSQL.Replace("KPCREFTABLE", sreftbl);

            if (OpenTable("StuffingHdr", strSQL, ref dsUser))
            {
                // Each item's cargo type leads to an OPR_Cargo row and then to any tariff of the
                // same size whose code equals chrgcode or ChrgCode4. An item whose two codes both
                // match yields two rows.
                strSQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, s.cargoDesc AS cargo_type, c.status as contStatus  ,cd.tariff_code, cd.rate  ,cd.descr  from  "+
                        "unstuffItem s left outer join KPCREFTABLE.dbo.OPR_Cargo ccd  " +
                        " on(s.cargotype = ccd.code) left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd " +
                         "on((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                        "LEFT OUTER JOIN contCurrentCY c ON s.containerno = c.containerno where s.refNo='" + EscapeSql(sRef) + "' and s.scn='" + EscapeSql(sSCN) + "'";
                bRet = OpenTable("StuffingItm", strSQL, ref dsUser);
            }
            else
                bRet = false;
            return bRet;
        }
        /// <summary>
        /// Does the same two-step load as the refno/scn overload, but matches on refno alone, so
        /// headers and items from several scns can come back.
        /// </summary>
        public bool LoadUnstuffTb(string sRef)
        {
            string strSQL = "";
            bool bRet = false;
            strSQL = "SELECT DISTINCT i.refno, i.scn, t.trader_name AS agent, s.voy_no AS voyNo, s.vsl_name AS vesselName, remark, i.completedOn as voucherDate,  i.unstuffon as stuffon, t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent FROM unstuffhdr i LEFT OUTER JOIN  KPCEGATEWAY.dbo.master_scn s ON i.scn = s.internal_scn LEFT OUTER JOIN  KPCREFTABLE.dbo.REF_TRADER_PROFILE t ON t.trader_code = i.shipAgent LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 ON t1.trader_code = AcctHolder  where i.refNo='" + EscapeSql(sRef) +"'";
            strSQL = strSQL.Replace("KPCEGATEWAY", sGateWay);
            strSQL = strSQL.Replace("KPCREFTABLE", sreftbl);

            if (OpenTable("StuffingHdr", strSQL, ref dsUser))
            {
                strSQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, s.cargoDesc AS cargo_type, c.status as contStatus  ,cd.tariff_code, cd.rate  ,cd.descr  from  " +
                        "unstuffItem s left outer join KPCREFTABLE.dbo.OPR_Cargo ccd  " +
                        " on(s.cargotype = ccd.code) left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd " +
                         "on((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                        "LEFT OUTER JOIN contCurrentCY c ON s.containerno = c.containerno where s.refNo='" + EscapeSql(sRef) + "'";
                bRet = OpenTable("StuffingItm", strSQL, ref dsUser);
            }
            else
                bRet = false;
            return bRet;
        }
        /// <summary>
        /// Header rows are limited to those with a completion date. Filter is appended after that
        /// condition, so it has to start with AND, for example " and i.scn='S1'". Filter1 is a
        /// complete WHERE clause for the item query, which only runs when the header load succeeds.
        /// </summary>
        public bool LoadUnstuffVoucher(string Filter, string Filter1)
        {
            string strSQL = "";
            bool bRet = false;
            strSQL = "SELECT DISTINCT i.refno, i.scn, t.trader_name AS agent, s.voy_no AS voyNo, s.vsl_name AS vesselName, remark, i.unstuffon as stuffon, t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent, i.CompletedOn as VoucherDate FROM unstuffhdr i LEFT OUTER JOIN  KPCEGATEWAY.dbo.master_scn s ON i.scn = s.internal_scn LEFT OUTER JOIN  KPCREFTABLE.dbo.REF_TRADER_PROFILE t ON t.trader_code = i.shipAgent LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 ON t1.trader_code = AcctHolder  where (i.CompletedOn Is Not Null Or i.CompletedOn <> Null) " + Filter;
            strSQL = strSQL.Replace("KPCEGATEWAY", sGateWay);
            strSQL = strSQL.Replace("KPCREFTABLE", sreftbl);

            if (OpenTable("StuffingHdr", strSQL, ref dsUser))
            {
                strSQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, s.cargoDesc AS cargo_type, c.status as contStatus  ,cd.tariff_code, cd.rate  ,cd.descr  from  " +
                          "unstuffItem s left outer join KPCREFTABLE.dbo.OPR_Cargo ccd " +
                          " on(s.cargotype = ccd.code) left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd " +
                          "on((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                          "LEFT OUTER JOIN contCurrentCY c ON s.containerno = c.containerno " + Filter1;

                bRet = OpenTable("StuffingItm", strSQL, ref dsUser);
            }
            else
                bRet = false;
            return bRet;
        }
        /// <summary>
        /// Joins each item to every tariff row of type 'URG' with the same size, so an item gets
        /// one row per matching urgent tariff, or a single row with null tariff columns when none
        /// matches. Filter1 must begin with WHERE.
        /// </summary>
        public bool LoadUrgentCharge(string Filter1)
        {
            string strSQL = "";
            strSQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking,  s.cargoDesc AS cargo_type, c.status as contStatus " +
                      ",cd.tariff_code, cd.rate ,cd.descr  from unstuffItem s " +
                      "LEFT OUTER JOIN  BRINENORefTable.dbo.Ref_Tariff_Code cd ON s.[size] = cd.[size] AND cd.type = 'URG' LEFT OUTER JOIN contCurrentCY c ON s.containerno = c.containerno " + Filter1;
            strSQL = strSQL.Replace("BRINENORefTable", sreftbl);
            return OpenTable("stuffingItm_1", strSQL, ref dsUser);
        }
        /// <summary>
        /// Pushes the pending changes of the named dsUser table through ad with whatever commands
        /// it currently holds. A matching setup call must come first.
        /// </summary>
        public bool UpdateTable(string TableName)
        {
            bool bRet = false;
            try
            {
                ad.Update(dsUser, TableName);
                bRet = true;
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        /// <summary>
        /// Chooses the command set by trimmed, upper-cased name, so "unstuffinghdr " selects the
        /// header case. Then it saves through the base UpdateTable. After a successful base call it
        /// also runs ad.Update on the same table.
        /// </summary>
        public bool UpdateDB(string TableName)
        {
            bool bRet = false;
            try
            {
                switch (TableName.Trim().ToUpper())
                {
                    case "UNSTUFFINGHDR":
                        SetUNSTUFFHDRSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref dsUser))
                        {
                            bRet = true;
                        }
                        else
                        {
                            SetErrorMsg = GetErrorMsg;
                        }
                        break;
                    case "UNSTUFFINGITEM":
                        SetUNSTUFFItemSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref dsUser) == false)
                        {
                            SetErrorMsg = GetErrorMsg;
                        }
                        else
                            bRet = true;
                        break;
                    default:
                        // An unknown name, for example "EXTRAHDR", throws "EXTRAHDR Not Exist!".
                        // The catch below stores that message and the method returns false.
                        throw new Exception(TableName + " Not Exist!");
                }
                if (bRet)
                    ad.Update(dsUser, TableName);
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        public bool ChkUnStuffContCFS(string refNo)
        {
            System.Data.SqlClient.SqlCommand myCMD = new SqlCommand();
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
            myCMD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Valid", System.Data.SqlDbType.Bit, 1, "Valid"));

            myCMD.Parameters["@refno"].Value = refNo;
            myCMD.Parameters["@Valid"].Value = 0;
            // Setting Direction to Output makes the procedure's assigned value readable after
            // execution. The initial 0 is what the command sends in.
            myCMD.Parameters["@Valid"].Direction = ParameterDirection.Output;

            myCMD.CommandType = CommandType.StoredProcedure;
            myCMD.CommandText = "dbo.UDF_CheckUnStuffContCFSIsValid";

            myCMD.Connection = GetConnection;

            bool bRet = false;
            try
            {
                myCMD.ExecuteScalar();
                // A DBNull output makes Convert.ToBoolean throw inside the try, so an unset flag,
                // a failed call and an invalid result all come back as false.
                bRet = System.Convert.ToBoolean(myCMD.Parameters["@Valid"].Value);
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        
        /// <summary>
        /// Builds per-item charge lines for one refno and scn. Each matched tariff_code is split
        /// into its first four characters (trf_code) and its last three (cc_code), with '0000' and
        /// '000' when no tariff matched. For example, "1234567" gives "1234" and "567".
        /// </summary>
        public bool OpenunstuffItemTB(string sscn, string srefno)
        {
            string strSQL = null;
            // amt is the sum of rate within each group. rate is also a grouping column, so lines
            // with different rates stay separate.
            strSQL = "select uh.refno, uh.completedon, t.AH_code as AcctHolder, td.cc_code, td.trf_code," + 
                " isnull(td.rate, 0) as rate, isnull(sum(td.rate), 0) as amt from unstuffItem ui " + 
                " left outer join (select refno, completedon, AcctHolder, scn from unstuffhdr) uh on uh.scn = ui.scn and uh.refno=ui.refno " + 
                " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on ( ui.cargotype = ccd.code ) " +
                " left outer join (select code, size, rate, " +
                " isnull(left(tariff_code,4), '0000') as trf_code, isnull(right(tariff_code,3), '000') as cc_code from KPCREFTABLE.dbo.Ref_Tariff_Code) td on (( ccd.chrgcode = td.code or ccd.chrgcode4 = td.code) and ui.size = td.size) " + 
                " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( uh.AcctHolder = t.trader_code ) where uh.scn = '" + EscapeSql(sscn) + "' and uh.refno = '" + EscapeSql(srefno) + "' group by uh.refno, uh.completedon, t.AH_code, td.cc_code, td.trf_code, rate ";

            strSQL = strSQL.Replace("KPCREFTABLE", sreftbl);

            // On failure the error text goes to raMsgBox.GeneralError before false is returned, so
            // this method reports the error itself as well as returning false.
            if (OpenTable("UNSTUFFITEM_TR", strSQL, ref dsUser) == false)
            {
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg,"");
                return false;
            }
            else
                return true;
        }
		/// <summary>
		/// Replaces only ad's update command. It writes just the transfer fields, keyed on scn and
		/// refno. The insert and delete commands stay as the last full setup left them.
		/// </summary>
		public void SetunstuffSqlCommand()
		{
            cmdUpdate.CommandText = "UPDATE unstuffhdr SET transfer_ipms=@transfer_ipms, transferdate=@transferdate, transferby=@transferby where scn=@SCN and refno=@refno ";
			SetunstuffSqlCmdParameter(ref cmdUpdate);
            ad.UpdateCommand = cmdUpdate;
		}

        /// <summary>
        /// Does the same thing as UpdateTable: one ad.Update on the named dsUser table with the
        /// current commands, returning false and storing the message on error.
        /// </summary>
        public bool UpdateTB(string TableName)
        {
            bool bRet = false;
            try
            {
                ad.Update(dsUser, TableName);
                bRet = true;
            }
            catch (System.Exception myException)
            {
                SetErrorMsg = myException.Message;
            }
            return bRet;
        }
        /// <summary>
        /// Loads one summary row per header with the total of all matched tariff rates (ttlamt).
        /// The inner joins to master_scn on scn_no and to the items mean that a header with no
        /// items, or with no vessel record, returns no row.
        /// </summary>
        public bool OpenUnStuffHdrTB(string sscn, string srefno)
        {
            string strSQL = null;
            strSQL = "select sh.refno, sh.completedon, ms.berth_no, t.AH_code as AcctHolder, sh.scn, " +
                            " ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby, isnull(sum(td.rate), 0) as ttlamt " +
                            " from unStuffhdr sh inner join KPCEGATEWAY.dbo.master_scn ms on sh.scn = ms.scn_no inner join " +
                            " unStuffitem si on sh.scn = si.scn and sh.refno=si.refno " +
                            " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code ) " +
                            " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on ( si.cargotype = ccd.code ) " +
                            " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code td on (( ccd.chrgcode = td.code or ccd.chrgcode4 = td.code) and si.size = td.size) " +
                            " where sh.scn = '" + EscapeSql(sscn) + "' and sh.refno = '" + EscapeSql(srefno) + "'" +
                            " group by sh.refno, sh.completedon, ms.berth_no, t.AH_code, sh.scn, " +
                            " ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby ";
            strSQL = strSQL.Replace("KPCEGATEWAY", sGateWay);
            strSQL = strSQL.Replace("KPCREFTABLE", sreftbl);

            if (OpenTable("UNSTUFFHDR_TR", strSQL, ref dsUser) == false)
            {
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Parameter setup for the transfer-only update. SCN and refno are declared 50 characters
        /// here.
        /// </summary>
        private void SetunstuffSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            // Clearing removes the header or item parameters that the shared update command may
            // still hold.
            cmd.Parameters.Clear();            
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 50, "SCN"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 50, "refno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transfer_ipms", System.Data.SqlDbType.Bit, 1, "transfer_ipms"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferdate", System.Data.SqlDbType.DateTime, 8, "transferdate"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferby", System.Data.SqlDbType.NVarChar, 10, "transferby"));            
        }

        /// <summary>
        /// Loads the header only if it has not been transferred, meaning transfer_ipms is 0 or
        /// null. The result is true whenever the query runs, even with no rows, so callers must
        /// check the row count of the loaded "unstuffhdr" table to know whether it is still
        /// untransferred.
        /// </summary>
        public bool checktransfer(string sscn, string srefno)
        {
            string strSQL = null;
            strSQL = "SELECT utf.doc_no, utf.refno, utf.scn, ms.vsl_name, utf.shipAgent, rtf.short_name as Agent, utf.AcctHolder, rta.short_name as AccHolder, utf.submiton, utf.requiredon, utf.unstuffon, utf.completedon, " +
                     " utf.no20, utf.no40, utf.tonnage, utf.cancel, utf.measurement, utf.importer, utf.remark, utf.Marking, utf.unstuffed, utf.completed, utf.contractor, " + 
                     " utf.urgent, utf.printed, utf.printedOn, " + 
                     " utf.transfer_ipms, utf.transferdate, utf.transferby " +
                     " FROM UNSTUFFHDR utf " + 
                     " Left Outer Join BrinenoEgateway.dbo.master_scn ms On ms.scn_no = utf.scn " + 
                     " Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rtf On rtf.trader_code = utf.ShipAgent " + 
                     " Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rta On rta.trader_code = utf.AcctHolder " + 
                     " where (utf.transfer_ipms =0 or utf.transfer_ipms is null) and utf.scn = '" + EscapeSql(sscn) + "' and utf.refno = '" + EscapeSql(srefno) + "' " ;
            strSQL = strSQL.Replace("BrinenoEgateway", sGateWay);
            strSQL = strSQL.Replace("BrinenoRefTable", sreftbl);
            if (OpenTable("unstuffhdr", strSQL, ref dsUser) == false)
            {
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Doubles every single quote so that the value stays inside the surrounding '...' literal.
        /// For example, A'B becomes A''B. A null input is returned unchanged and concatenates into
        /// the query as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        #endregion
    }
}
