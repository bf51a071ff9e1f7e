/*
 * Provides the data access for extra container movements: header rows in EXTRAHDR and item rows in
 * EXTRAITEM, plus lookups joined from a gateway database and a reference database whose names come
 * from application settings. Read methods build SQL text, swap the configured database names in
 * for placeholder prefixes, and load the result into a named table inside the shared DataSet
 * dsUser through the base class. Edits made to those tables are written back by SqlDataAdapters.
 * Their commands must first be built by the matching Set...SqlCommand method. Single-step
 * operations, such as marking locations or cancelling or completing a movement, call stored
 * procedures directly. They report failure by returning false and storing the exception message in
 * the base error text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Configuration;
using SolvoRio.SyriTia.Utilities;

using SolvoRio.SyriTia.SqlCls;
using SolvoRio.MSSqlConnect;
using ra.StandardUI;

namespace SolvoRio.SyriTia.Operations.ExtraMovement
{
	/// <summary>
	/// Inherits the connection, the table loader OpenTable, ExecuteNonQuery and the error text from
	/// SqlBaseLib. Every command built here gets its connection from base.GetConnection.
	/// </summary>
	public class ExtraMoveSql : SqlBaseLib
	{
		//Create the DataAdapter
		SqlCommand cmdDelete = new SqlCommand();
		/// <summary>
		/// These command fields are shared. SetExtraHdrSqlCommand and SetExtraItemSqlCommand each
		/// replace all three with new objects. SetextraSqlCommand reuses whatever cmdUpdate
		/// currently holds, so after SetExtraItemSqlCommand it rewrites the same object that aditem
		/// uses as its update command.
		/// </summary>
		SqlCommand cmdUpdate = new SqlCommand();
		SqlCommand cmdInsert= new SqlCommand();
		public SqlDataReader dr;

		/// <summary>
		/// ad writes back EXTRAHDR changes and aditem writes back EXTRAITEM changes, each through
		/// the commands attached by the setup methods.
		/// </summary>
		SqlDataAdapter ad = new SqlDataAdapter();
		SqlDataAdapter aditem = new SqlDataAdapter();
		SqlDataAdapter adVH = new SqlDataAdapter();
			
		/// <summary>
		/// Every Open and Load method fills a named table in this one DataSet, such as EXTRAHDR,
		/// EXTRAITEM, extraMoveHdr or extraMoveItm. Callers read results from here, and the
		/// adapters write changes back from here by the same table names.
		/// </summary>
		public DataSet		dsUser		= new DataSet("LocationCY");
		/// <summary>
		/// Gateway database name. It is DBFeGateway when that setting is present and non-empty,
		/// otherwise GatewaySqlDatabase. It replaces the KPCEGATEWAY and KPCeGateway placeholders
		/// in query text.
		/// </summary>
		private string		sGateWay	= (ConfigurationManager.AppSettings["DBFeGateway"] == "" || ConfigurationManager.AppSettings["DBFeGateway"] == null) ? ConfigurationManager.AppSettings["GatewaySqlDatabase"] : ConfigurationManager.AppSettings["DBFeGateway"];

		/// <summary>
		/// Reference database name. It is RefDatabase when that setting is present and non-empty,
		/// otherwise RefSqlDatabase. It replaces the KPCREFTABLE and BrinenoRefTable placeholders.
		/// </summary>
		private string		sreftbl		= (ConfigurationManager.AppSettings["RefDatabase"] == "" || ConfigurationManager.AppSettings["RefDatabase"] == null) ? ConfigurationManager.AppSettings["RefSqlDatabase"] : ConfigurationManager.AppSettings["RefDatabase"];

		public ExtraMoveSql()
		{			
		}

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
		/// O'Neil becomes O''Neil. Null stays null, and concatenating null into the query yields an
		/// empty literal ''.
		/// </summary>
		private static string QuoteSqlValue(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Builds new insert, update and delete commands for EXTRAHDR and attaches them to ad. Call
		/// it before ad.Update writes the EXTRAHDR table. Updates match on refno alone and deletes
		/// on refno and scn, so refno acts as the row key for edits.
		/// </summary>
		public void SetExtraHdrSqlCommand()
		{
			cmdInsert = new System.Data.SqlClient.SqlCommand();
			cmdUpdate=new System.Data.SqlClient.SqlCommand();
			cmdDelete=new System.Data.SqlClient.SqlCommand();

			cmdInsert.CommandText=   "INSERT INTO EXTRAHDR(refno, scn, vesselID, type, shipAgent, trader, contractor, submiton, requiredon, processon, completedon, tonnage, measurement, no20, no40, remark, Marking,processed,completed,AcctHolder,ref_no, stuffRefNo, printed, printedOn) VALUES (@refno, @scn, @vesselID, @type ,@shipAgent, @trader, @contractor, @submiton, @requiredon, @processon, @completedon, @tonnage, @measurement, @no20, @no40, @remark, @Marking,@processed,@completed,@AcctHolder,@ref_no,@stuffRefNo, @printed, @printedOn)";	
 
			// Each command gets the full parameter set, even the delete, whose text only refers to
			// @refno and @scn.
			SetExtraHdrSqlCmdParameter(ref cmdInsert);  
			ad.InsertCommand =cmdInsert;

			cmdUpdate.CommandText =	"UPDATE EXTRAHDR SET scn=@scn, vesselID = @vesselID, shipAgent=@shipAgent, trader=@trader, contractor=@contractor, submiton=@submiton, requiredon=@requiredon, processon=@processon, completedon=@completedon, tonnage=@tonnage,measurement=@measurement,remark=@remark, Marking=@Marking,completed=@completed,processed=@processed,AcctHolder=@AcctHolder, ref_no=@ref_no, stuffRefNo=@stuffRefNo, printed=@printed, printedOn=@printedOn WHERE refno=@refno ";
																		 
			SetExtraHdrSqlCmdParameter(ref cmdUpdate); 
			ad.UpdateCommand = cmdUpdate;

			cmdDelete.CommandText =	"DELETE from EXTRAHDR WHERE refno=@refno AND scn=@scn";
			SetExtraHdrSqlCmdParameter(ref cmdDelete); 
			ad.DeleteCommand = cmdDelete;
		}
		/// <summary>
		/// Clears and rebuilds the parameters, so a command can be reconfigured without duplicate
		/// names. When the adapter runs, each parameter takes its value from the DataRow column
		/// named as its source column. The NVarChar sizes cap how many characters are sent.
		/// </summary>
		private void SetExtraHdrSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Parameters.Clear();
			cmd.Connection =base.GetConnection;
			cmd.CommandType = CommandType.Text;
			cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar , 10, "refno"));
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
			cmd.Parameters.Add(new SqlParameter("@vesselID", SqlDbType.NVarChar, 5, "vesselID"));
			cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 10, "type")); 
			cmd.Parameters.Add(new SqlParameter("@shipAgent", SqlDbType.NVarChar, 10, "shipAgent")); 
			cmd.Parameters.Add(new SqlParameter("@AcctHolder", SqlDbType.NVarChar, 10, "AcctHolder")); 
			cmd.Parameters.Add(new SqlParameter("@trader", SqlDbType.NVarChar, 50, "trader"));
			cmd.Parameters.Add(new SqlParameter("@submiton", SqlDbType.DateTime, 8, "submiton"));
			cmd.Parameters.Add(new SqlParameter("@requiredon", SqlDbType.DateTime, 8, "requiredon"));
			cmd.Parameters.Add(new SqlParameter("@processon", SqlDbType.DateTime, 8, "processon"));
			cmd.Parameters.Add(new SqlParameter("@completedon", SqlDbType.DateTime, 8, "completedon"));		
			cmd.Parameters.Add(new SqlParameter("@tonnage", SqlDbType.Float, 8, "tonnage"));
			cmd.Parameters.Add(new SqlParameter("@measurement", SqlDbType.Float, 8, "measurement"));
			cmd.Parameters.Add(new SqlParameter("@no20", SqlDbType.Int, 4, "no20"));
			cmd.Parameters.Add(new SqlParameter("@no40", SqlDbType.Int, 4, "no40"));
			cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 100, "remark"));
			cmd.Parameters.Add(new SqlParameter("@Marking", SqlDbType.NVarChar, 100, "Marking"));
			cmd.Parameters.Add(new SqlParameter("@processed", SqlDbType.Bit, 1, "processed"));
			cmd.Parameters.Add(new SqlParameter("@completed", SqlDbType.Bit, 1, "completed"));
			cmd.Parameters.Add(new SqlParameter("@ref_no", SqlDbType.NVarChar, 30, "ref_no"));
			cmd.Parameters.Add(new SqlParameter("@printed", SqlDbType.Bit, 1, "printed"));
			cmd.Parameters.Add(new SqlParameter("@printedOn", SqlDbType.DateTime, 8, "printedOn"));
			cmd.Parameters.Add(new SqlParameter("@Stuffrefno", SqlDbType.NVarChar, 30, "Stuffrefno"));
			cmd.Parameters.Add(new SqlParameter("@contractor", SqlDbType.NVarChar, 10, "contractor"));
		}

		/// <summary>
		/// Same pattern as the header setup, but for EXTRAITEM on a fresh aditem. An item row is
		/// located by refno, containerno and type together, using the row's current values.
		/// Changing any of those three columns in a row that is later updated or deleted through
		/// this adapter therefore makes the WHERE clause look for the new values.
		/// </summary>
		public void SetExtraItemSqlCommand()
		{
			aditem =new SqlDataAdapter();
			cmdInsert = new System.Data.SqlClient.SqlCommand();
			cmdUpdate=new System.Data.SqlClient.SqlCommand();
			cmdDelete=new System.Data.SqlClient.SqlCommand();

			cmdInsert.CommandText="INSERT INTO EXTRAITEM(refno, scn, vesselID,cycleno,type, containerno, size, operator, location,newlocation,remark,newphyLocationRight,newphyLocationLeft,oldphyLocationRight,oldphyLocationLeft) VALUES (@refno, @scn, @vesselID, @cycleno,@type,@containerno, @size, @operator, @location, @newlocation,@remark,@newphyLocationRight,@newphyLocationLeft,@oldphyLocationRight,@oldphyLocationLeft)";
			SetExtraItemSqlCmdParameter(ref cmdInsert);  
			aditem.InsertCommand =cmdInsert;
								
			cmdUpdate.CommandText =	"UPDATE EXTRAITEM SET vesselID=@vesselID, cycleno=@cycleno, size=@size, operator=@operator, location=@location,newlocation=@newlocation, remark=@remark,newphyLocationRight=@newphyLocationRight,newphyLocationLeft=@newphyLocationLeft,oldphyLocationRight=@oldphyLocationRight,oldphyLocationLeft=@oldphyLocationLeft WHERE refno=@refno and containerno=@containerno and type=@type";
			SetExtraItemSqlCmdParameter(ref cmdUpdate); 
			aditem.UpdateCommand = cmdUpdate;

			cmdDelete.CommandText =	"DELETE from EXTRAITEM WHERE refno=@refno and containerno=@containerno and type=@type ";
			SetExtraItemSqlCmdParameter(ref cmdDelete); 
			aditem.DeleteCommand = cmdDelete;
		}
		private void SetExtraItemSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Parameters.Clear();
			cmd.Connection =base.GetConnection;
			cmd.CommandType = CommandType.Text;
			cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar , 10, "refno"));
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
			cmd.Parameters.Add(new SqlParameter("@vesselID", SqlDbType.NVarChar, 5, "vesselID"));
			cmd.Parameters.Add(new SqlParameter("@cycleno", SqlDbType.NVarChar, 10, "cycleno"));
			cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 2, "type"));
			cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));
			cmd.Parameters.Add(new SqlParameter("@size", SqlDbType.Int, 4, "size"));			
			cmd.Parameters.Add(new SqlParameter("@operator", SqlDbType.NVarChar, 10, "operator"));			
			cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 10, "location"));
			cmd.Parameters.Add(new SqlParameter("@newlocation", SqlDbType.NVarChar, 10, "newlocation"));	
			cmd.Parameters.Add(new SqlParameter("@newphyLocationRight", SqlDbType.NVarChar, 10, "newphyLocationRight"));	
			cmd.Parameters.Add(new SqlParameter("@newphyLocationLeft", SqlDbType.NVarChar, 10, "newphyLocationLeft"));	
			cmd.Parameters.Add(new SqlParameter("@oldphyLocationRight", SqlDbType.NVarChar, 10, "oldphyLocationRight"));	
			cmd.Parameters.Add(new SqlParameter("@oldphyLocationLeft", SqlDbType.NVarChar, 10, "oldphyLocationLeft"));				
			cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 100, "remark"));
		}

		/// <summary>
		/// Calls a stored procedure to mark or release a yard location for a booking: EditMode
		/// INSERT picks the marking procedure and CANCEL the cancelling one. The match is exact and
		/// case-sensitive. Any other mode leaves CommandText empty, so execution throws and the
		/// method returns false with the message in the error text.
		/// </summary>
		public bool MarkContainerForBookingSqlCmd(string EditMode, string scn, string bookref, int size, string location, string phyLocRight,string phyLocLeft) 
		{
			SqlCommand cmd = new SqlCommand();
      
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
			cmd.Parameters.Add(new SqlParameter("@bookref", SqlDbType.NVarChar, 10, "bookref"));
			cmd.Parameters.Add(new SqlParameter("@size", SqlDbType.Int,4, "size"));
			cmd.Parameters.Add(new SqlParameter("@cylocation", SqlDbType.NVarChar,10, "cylocation"));
			cmd.Parameters.Add(new SqlParameter("@physicalRight", SqlDbType.NVarChar,10, "physicalRight"));
			cmd.Parameters.Add(new SqlParameter("@physicalLeft", SqlDbType.NVarChar,10, "physicalLeft"));

			// Input
			cmd.Parameters["@scn"].Value = scn;		
			cmd.Parameters["@bookref"].Value = bookref;			
			cmd.Parameters["@size"].Value = size;
			cmd.Parameters["@cylocation"].Value = location;
			cmd.Parameters["@physicalRight"].Value = phyLocRight;
			cmd.Parameters["@physicalLeft"].Value = phyLocLeft;
						
			// Update by stored procedures			
			cmd.CommandType = CommandType.StoredProcedure;

			if(EditMode.Equals("INSERT"))
				cmd.CommandText = "dbo.UDF_MarkLocationForBooking";
			else if(EditMode.Equals("CANCEL"))
				cmd.CommandText = "dbo.UDF_MarkLocationForBooking_Cancel";
			
			cmd.Connection = base.GetConnection;
			bool res = false;

			// Only successful execution is reported; the affected row count and anything the
			// procedure returns are ignored.
			try
			{
				cmd.ExecuteNonQuery();
				res = true;

			}
			catch(Exception ex)
			{
				base.SetErrorMsg=ex.Message ;

			}

			return res;
		}

		public bool UpdateExtraMovementSqlCmd(string EditMode,string scn,string refno, DateTime ProcessOn,string OperationDesc) 
		{
			SqlCommand cmd = new SqlCommand();
      
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));		
			cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 10, "refno"));		
			cmd.Parameters.Add(new SqlParameter("@changeOn", SqlDbType.DateTime, 4, "@changeOn"));
			cmd.Parameters.Add(new SqlParameter("@operationDesc", SqlDbType.NVarChar, 50, "operationDesc"));
			
			// Input
			cmd.Parameters["@scn"].Value = scn;
			cmd.Parameters["@refno"].Value = refno;
			cmd.Parameters["@changeOn"].Value = ProcessOn;
			cmd.Parameters["@operationDesc"].Value = OperationDesc;
			
			// Update by stored procedures			
			cmd.CommandType = CommandType.StoredProcedure;
			
			if(EditMode.Equals("INSERT"))
				cmd.CommandText = "dbo.UDF_ExtraMovement_Insert";
			else if(EditMode.Equals("CANCEL"))
				cmd.CommandText = "dbo.UDF_ExtraMovement_Cancel";
			else if(EditMode.Equals("DONE"))
				cmd.CommandText = "dbo.UDF_ExtraMovement_Update";
			else if(EditMode.Equals("COMPLETE"))
				cmd.CommandText = "dbo.UDF_ExtraMovement_Insert";
			
			cmd.Connection = base.GetConnection;
			bool res = false;

			try
			{
				cmd.ExecuteNonQuery();
				res = true;

			}
			catch(Exception ex)
			{
				base.SetErrorMsg=ex.Message ;

			}

			return res;
		}

		/// <summary>
		/// Loads EXTRAHDR with the agent and account holder short names looked up in the reference
		/// database. Filter sits between the joins and ORDER BY, so it must be empty or a full
		/// WHERE clause such as " WHERE ext.completed = 1". Rows come back sorted by refno in
		/// descending order.
		/// </summary>
		public bool OpenExtraHdr(string Filter)
		{
			string sql= "SELECT ext.ref_no, ext.refno, ext.scn, ext.type, ext.shipAgent, rtf.short_name as Agent, ext.AcctHolder, rth.short_name as AccountHolder, ext.submiton, ext.requiredon, ext.processon, ext.completedon, "
				+ "ext.tonnage, ext.trader, ext.measurement, ext.no20, ext.no40, ext.marking, ext.remark, ext.processed, ext.completed, ext.contractor, ext.stuffrefno, ext.vesselID, ext.printed, ext.printedOn, ext.transfer_ipms, ext.transferdate, ext.transferby"+ 
				" FROM EXTRAHDR ext "
				+ "Left Outer Join BrinenoRefTable.dbo.Ref_Trader_Profile rtf On rtf.trader_code = ext.shipAgent "
				+ "Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rth On rth.trader_code = ext.AcctHolder " 
				+ Filter + " Order By ext.refno desc";
			// The placeholder is replaced as plain case-sensitive text, so the prefix in the query
			// must stay spelled exactly BrinenoRefTable.
			sql = sql.Replace("BrinenoRefTable", sreftbl);
			return base.OpenTable("EXTRAHDR", sql, ref dsUser);
		}
		/// <summary>
		/// Loads every EXTRAHDR column, without joins, into a separate table named EXTRAHDR2.
		/// Filter is appended raw after the alias, so it must be empty or begin with WHERE.
		/// </summary>
		public bool OpenExtraHdr2(string Filter)
		{
			string sql= "Select i.* from EXTRAHDR i " + Filter;
			return base.OpenTable("EXTRAHDR2", sql, ref dsUser);
		}

		/// <summary>
		/// Loads the items of one header, scn and operation type. This overload, the other
		/// OpenExtraItem overloads and OpenExtraItems all load into the EXTRAITEM table name. A
		/// caller reading that table must therefore know which of them ran last, because their
		/// column lists differ.
		/// </summary>
		public bool OpenExtraItem(string Refno, string SCN, string Oprtype)
		{
			string sql =  "SELECT refno, scn, cycleno,type, containerno, size, operator, location,newlocation, remark,newphyLocationRight,newphyLocationLeft,oldphyLocationRight,oldphyLocationLeft, vesselID " +
				" FROM extraitem WHERE refno='"+QuoteSqlValue(Refno)+"' AND scn='"+QuoteSqlValue(SCN)+"' AND type='"+QuoteSqlValue(Oprtype)+"' " ;
									 	
			return base.OpenTable("EXTRAITEM", sql, ref dsUser);
		}

		/// <summary>
		/// Same query as the three-argument overload but without the scn condition, so items for
		/// that refno and type under every scn are returned.
		/// </summary>
		public bool OpenExtraItem(string Refno, string Oprtype)
		{
			string sql =  "SELECT refno, scn, cycleno,type, containerno, size, operator, location,newlocation, remark,newphyLocationRight,newphyLocationLeft,oldphyLocationRight,oldphyLocationLeft, vesselID " +
				" FROM extraitem WHERE refno='"+QuoteSqlValue(Refno)+"' AND type='"+QuoteSqlValue(Oprtype)+"' " ;
									 	
			return base.OpenTable("EXTRAITEM", sql, ref dsUser);
		}

		/// <summary>
		/// Filter is appended directly after the table name and must be empty or begin with WHERE.
		/// </summary>
		public bool OpenExtraItems(string Filter)
		{
			string sql =  "SELECT refno, scn, cycleno,type, containerno, size, operator, location,newlocation, remark,newphyLocationRight,newphyLocationLeft,oldphyLocationRight,oldphyLocationLeft, vesselID " +
				" FROM extraitem " + Filter ;
									 	
			return base.OpenTable("EXTRAITEM", sql, ref dsUser);
		}

		/// <summary>
		/// Returns only items whose header is completed, joined on both refno and scn, together
		/// with header dates and parties. Filter follows the completed condition, so it must be
		/// empty or start with AND. Rows are ordered by header submission date, newest first, then
		/// by scn.
		/// </summary>
		public bool OpenExtraItem(string Filter)
		{
			string sql = "SELECT  i.refno, i.scn, i.cycleno, i.containerno, i.newlocation, i.location, i.[size], i.operator, h.processon, h.completedon, h.shipAgent, h.trader,i.type,h.ref_no " + 
				"      FROM extraitem i INNER JOIN " +
				"           extrahdr h ON i.refno = h.refno AND i.scn = h.scn " +
				" WHERE (h.completed =1)" + Filter +
				" Order by h.SubmitOn DESC, h.scn";
			
			return base.OpenTable("EXTRAITEM", sql, ref dsUser);
		}
		
		/// <summary>
		/// Service code list from the reference database, with its columns renamed to Code and Name
		/// for lookup controls.
		/// </summary>
		public bool OpenContServices()
		{
			string sql = "SELECT code as Code, services as Name from KPCREFTABLE.dbo.Contservices";
			sql = sql.Replace("KPCREFTABLE", sreftbl);

			return base.OpenTable("CONTSERVICES", sql, ref dsUser);
		}

		/// <summary>
		/// Lists each distinct ref_no and scn pair of the headers, sorted by ref_no.
		/// </summary>
		public bool OpenExtrahdrrr(string Filter)
		{
			string sql = "Select distinct ref_no, scn from Extrahdr order by ref_no";

			return base.OpenTable("Extrahdrrr", sql, ref dsUser);
		}

		/// <summary>
		/// Vessel code and name list from the gateway database's master_vessel table.
		/// </summary>
		public bool OpenVesselIn(string Filter)
		{
			string sql = "SELECT vsl_id as Code, vsl_name as Name FROM  KPCEGATEWAY.dbo.master_vessel ";

			sql = sql.Replace ("KPCEGATEWAY", sGateWay);
			
			return base.OpenTable("VesselIn", sql, ref dsUser);
		}

		/// <summary>
		/// Stored procedure call for a container after an extra service. EditMode INSERT, CANCEL or
		/// EDIT chooses the procedure, matched exactly, and an unmatched mode fails with false.
		/// Operation is sized to 3 characters, and the location values to 10.
		/// </summary>
		public bool UpdateInAffterExtraServSqlCmd(string EditMode,string Operation,string containerno,string scn,string refno, string Location, string phyLocRight, string phyLocLeft) 
		{
			SqlCommand cmd = new SqlCommand();
      
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));	
			cmd.Parameters.Add(new SqlParameter("@operation", SqlDbType.NVarChar, 3, "operation"));	
			cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 10, "refno"));	
			cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));	
			cmd.Parameters.Add(new SqlParameter("@cylocation", SqlDbType.NVarChar, 10, "cylocation"));	
			cmd.Parameters.Add(new SqlParameter("@physicalRight", SqlDbType.NVarChar, 10, "physicalRight"));	
			cmd.Parameters.Add(new SqlParameter("@physicalLeft", SqlDbType.NVarChar, 10, "physicalLeft"));	

			// Input
			cmd.Parameters["@scn"].Value = scn;
			cmd.Parameters["@refno"].Value = refno;
			cmd.Parameters["@operation"].Value = Operation;
			cmd.Parameters["@containerno"].Value = containerno;
			cmd.Parameters["@cylocation"].Value = Location;
			cmd.Parameters["@physicalRight"].Value = phyLocRight;
			cmd.Parameters["@physicalLeft"].Value = phyLocLeft;
			
			// Update by stored procedures			
			cmd.CommandType = CommandType.StoredProcedure;
			
			if(EditMode.Equals("INSERT"))
				cmd.CommandText = "UDF_AfterExtraServ_Insert";
			else if(EditMode.Equals("CANCEL"))
				cmd.CommandText = "UDF_AfterExtraServ_Cancel";
			else if(EditMode.Equals("EDIT"))
				cmd.CommandText = "UDF_AfterExtraServ_Edit";

			cmd.Connection = base.GetConnection;
			bool res = false;

			try
			{
				cmd.ExecuteNonQuery();
				res = true;
			}
			catch(Exception ex)
			{
				base.SetErrorMsg=ex.Message ;
			}

			return res;
		}

		/// <summary>
		/// Loads the header of one refno and scn into extraMoveHdr and, only if that succeeds, its
		/// items into extraMoveItm. A failed header query returns false without running the item
		/// query. Items get a fixed contStatus of MT and the EXM tariff code and rate whose size
		/// equals the item size.
		/// </summary>
		public bool LoadExtraMovementTb(string sRef,string sSCN)
		{
			string sSql="";
			bool bRes=false;
			 
			// accountNo is always an empty string. In this method, vesselName and vesselID come
			// from master_scn (alias s), matched on internal_scn; the other Load methods take them
			// from master_vessel.
			sSql= "select distinct refNo,SCN,t.trader_name as SA,voy_no as voyNo,s.vsl_name as vesselName,s.vsl_id as vesselID,"
				+ "  '' as accountNo,remark,t1.trader_name AS ah_name,t1.ah_code AS AcctHolder,ref_no, completedOn as voucherDate,i.type,cs.services from extraHdr i "
				+ " left outer join KPCEGATEWAY.dbo.master_scn s on i.scn = s.internal_scn " 
				+ " Left Outer Join KPCEGATEWAY.dbo.master_vessel mv On mv.vsl_id = i.vesselID "
				+ " left outer join KPCREFTABLE.dbo.ref_trader_profile t on t.trader_code = shipAgent "
				+ " LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 ON t1.trader_code = AcctHolder "
				+ " left outer join KPCREFTABLE.dbo.contServices cs On cs.code = i.type"
				+ " where i.refNo='" + QuoteSqlValue(sRef) +"' and SCN='"+QuoteSqlValue(sSCN)+"'";
			
			// Both placeholders must be replaced before OpenTable runs; otherwise the query names
			// the literal placeholder databases.
			sSql= sSql.Replace("KPCEGATEWAY",sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(base.OpenTable("extraMoveHdr",sSql,ref dsUser))
			{
				// Items join extrahdr on refNo only, and the condition on i.scn keeps them to the
				// requested scn.
				sSql= "select i.refno,i.SCN,i.containerno as contNo, i.size as contSize,i.location as oldLoc,i.newlocation as newLoc, 'MT' as contStatus,i.remark "
					+", cd.tariff_code, cd.rate " 
					+ " from extraItem i LEFT OUTER JOIN extrahdr h ON i.refNo=h.refNo "
					+ " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on (i.size = cd.size and cd.type='EXM') "					
					+ " where i.refNo='" + QuoteSqlValue(sRef) +"' and i.scn='"+QuoteSqlValue(sSCN)+"'";

				bRes=base.OpenTable("extraMoveItm",sSql,ref dsUser);
			}
			else
				bRes=false;
				
			return bRes;
		}

		/// <summary>
		/// Same two-step load, but headers are selected by stuffRefNo and scn instead of refno, and
		/// the items are labelled FCL.
		/// </summary>
		public bool LoadExtraMovementFrmStuff(string sRef,string sSCN)
		{
			string sSql="";
			bool bRes=false;
			 
			sSql= "select distinct refNo, SCN, t.trader_name as SA, voy_no as voyNo, mv.vsl_name as vesselName, mv.vsl_id as vesselID,"
				+ "  '' as accountNo,remark,t1.trader_name AS ah_name,t1.ah_code AS AcctHolder,ref_no, completedOn as voucherDate,i.type,cs.services from extraHdr i "
				+ " left outer join KPCEGATEWAY.dbo.master_scn s on i.scn = s.internal_scn " 
				+ " Left Outer Join KPCEGATEWAY.dbo.master_vessel mv On mv.vsl_id = i.vesselID "
				+ " left outer join KPCREFTABLE.dbo.ref_trader_profile t on t.trader_code = shipAgent"
				+ " LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 "
				+ " ON t1.trader_code = AcctHolder "
				+ " left outer join KPCREFTABLE.dbo.contServices cs On (cs.code = i.type) "
				+ " where SCN='"+QuoteSqlValue(sSCN)+"'" + " AND stuffRefNo = '"+QuoteSqlValue(sRef)+"'";
			

			sSql= sSql.Replace("KPCEGATEWAY",sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(base.OpenTable("extraMoveHdr",sSql,ref dsUser))
			{
				sSql= "select i.refno,i.SCN,i.containerno as contNo, i.size as contSize,i.location as oldLoc,i.newlocation as newLoc, 'FCL' as contStatus,i.remark "
					+", cd.tariff_code, cd.rate " 
					+ " from extraItem i LEFT OUTER JOIN extrahdr h ON i.refNo=h.refNo "
					+ " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on (i.size = cd.size and cd.type='EXM') "					
					+ " where i.scn='"+QuoteSqlValue(sSCN)+"'" +
					" AND h.stuffRefNo='"+QuoteSqlValue(sRef)+"'";

				bRes=base.OpenTable("extraMoveItm",sSql,ref dsUser);
			}
			else
				bRes=false;
				
			return bRes;
		}

		/// <summary>
		/// Loads by stuffRefNo alone, across every scn, and labels the items LCL. Headers sharing
		/// that stuffRefNo under several scn values all appear, and so do their items.
		/// </summary>
		public bool LoadExtraMovementFrmStuff(string sRef)
		{
			string sSql="";
			bool bRes=false;
			 
			sSql= "select distinct refNo, SCN, t.trader_name as SA, voy_no as voyNo, mv.vsl_name as vesselName, mv.vsl_id as vesselID,"
				+ "  '' as accountNo,remark,t1.trader_name AS ah_name,t1.ah_code AS AcctHolder,ref_no, completedOn as voucherDate,i.type,cs.services from extraHdr i "
				+ " left outer join KPCEGATEWAY.dbo.master_scn s on i.scn = s.internal_scn " 
				+ " Left Outer Join KPCEGATEWAY.dbo.master_vessel mv On mv.vsl_id = i.vesselID "
				+ " left outer join KPCREFTABLE.dbo.ref_trader_profile t on t.trader_code = shipAgent"
				+ " LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 "
				+ " ON t1.trader_code = AcctHolder "
				+ " left outer join KPCREFTABLE.dbo.contServices cs On (cs.code = i.type) "
				+ " where stuffRefNo = '"+QuoteSqlValue(sRef)+"'";
			

			sSql= sSql.Replace("KPCEGATEWAY",sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(base.OpenTable("extraMoveHdr",sSql,ref dsUser))
			{
				sSql= "select i.refno,i.SCN,i.containerno as contNo, i.size as contSize,i.location as oldLoc,i.newlocation as newLoc, 'LCL' as contStatus,i.remark "
					+", cd.tariff_code, cd.rate " 
					+ " from extraItem i LEFT OUTER JOIN extrahdr h ON i.refNo=h.refNo "
					+ " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on (i.size = cd.size and cd.type='EXM') "					
					+ " where h.stuffRefNo='"+QuoteSqlValue(sRef)+"'";

				bRes=base.OpenTable("extraMoveItm",sSql,ref dsUser);
			}
			else
				bRes=false;
				
			return bRes;
		}

		/// <summary>
		/// Loads headers that have a completedOn date, narrowed by Filter, which must be empty or
		/// begin with AND. Items are then read with Filter1 appended after the tariff join, so
		/// Filter1 must be empty or a full WHERE clause. This query does not tie the items to the
		/// loaded headers by itself.
		/// </summary>
		public bool LoadExtraMovementVoucher(string Filter,string Filter1)
		{
			string sSql="";
			bool bRes=false;
			
			sSql= "select distinct refNo,SCN,t.trader_name as SA,voy_no as voyNo,mv.vsl_name as vesselName,mv.vsl_id as vesselID,"
				+ "  '' as accountNo,remark,t1.trader_name AS ah_name,t1.ah_code AS AcctHolder,ref_no, completedOn as voucherDate,i.type,cs.services from extraHdr i "
				+ " left outer join KPCEGATEWAY.dbo.master_scn s on i.scn = s.internal_scn " 
				+ " Left Outer Join KPCEGATEWAY.dbo.master_vessel mv On mv.vsl_id = i.vesselID "
				+ " left outer join KPCREFTABLE.dbo.ref_trader_profile t on t.trader_code = shipAgent"
				+ " LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 "
				+ " ON t1.trader_code = AcctHolder "
				+ " left outer join KPCREFTABLE.dbo.contServices cs On (cs.code = i.type) "
				+ " Where (i.completedOn is not Null Or i.completedOn <> Null) " + Filter ;

			sSql= sSql.Replace("KPCEGATEWAY",sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(base.OpenTable("extraMoveHdr",sSql,ref dsUser))
			{
				sSql= "select i.refno,i.SCN,i.containerno as contNo, i.size as contSize,i.location as oldLoc,i.newlocation as newLoc, 'MT' as contStatus,i.remark "
					+", cd.tariff_code, cd.rate " 
					+ " from extraItem i left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on (i.size = cd.size and cd.type='EXM') " + Filter1 ;
				

				bRes=base.OpenTable("extraMoveItm",sSql,ref dsUser);
			}
			else
				bRes=false;
				
			return bRes;
		}

		/// <summary>
		/// Writes the changed rows of the named table through ad, the header adapter, whatever
		/// table is named. SetExtraHdrSqlCommand or SetextraSqlCommand must have set its commands
		/// first. On failure the error text includes the stack trace.
		/// </summary>
		public bool UpdateTable(string TableName) 
		{
			bool bRes = false;

			try 
			{
				this.ad.Update(dsUser, TableName);
				bRes = true;

			} 
			catch(Exception e)
			{

				base.SetErrorMsg=e.Message + ": " + e.StackTrace;
			}

			return bRes;
		}

		/// <summary>
		/// Chooses the adapter by type: exactly "hdr" uses ad, and any other value, including
		/// "HDR", uses aditem.
		/// </summary>
		public bool UpdateTable(string TableName, string type) 
		{
			bool bRes = false;
			
			try 
			{	
				if(type == "hdr")
					this.ad.Update(dsUser, TableName);
				else
					this.aditem.Update(dsUser, TableName);
					
				bRes = true;

			} 
			catch(Exception e)
			{

				base.SetErrorMsg=e.Message;
			}

			return bRes;
		}


		/// <summary>
		/// Accepts only EXTRAHDR, compared after trimming and upper-casing, so " extrahdr" also
		/// matches. It rebuilds the header commands and passes ad to the base class update. Any
		/// other name throws inside the try, which leaves "TableName Not Exist!" in the error text
		/// and returns false.
		/// </summary>
		public bool UpdateDB(string TableName) 
		{
			bool bRes = false;

			try 
			{	
				switch (TableName.Trim().ToUpper())
				{
					case "EXTRAHDR":
						SetExtraHdrSqlCommand();
						if (base.UpdateTable(TableName, ref ad, ref dsUser))
							bRes = true;
						else
							base.SetErrorMsg=base.GetErrorMsg;
						break;

					default:
						throw new Exception (TableName + " Not Exist!");
				}
        
				if (bRes)
					ad.Update(dsUser, TableName);                                                    

			} 
			catch(Exception e)
			{
				base.SetErrorMsg=e.Message ;
			}

			return bRes;
		}

		/// <summary>
		/// Asks a stored procedure for the current yard location and the two physical location
		/// values of one container, then copies them into the ref arguments. The procedure's
		/// cycleno and dateInCY outputs are not copied out.
		/// </summary>
		public bool GetContInfo(string contno, ref string location, ref string phyLeft, ref string phyRight)
		{
			SqlCommand cmd = new SqlCommand();

			// creating  parameters
			cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));
			cmd.Parameters.Add(new SqlParameter("@cycleno", SqlDbType.NVarChar, 10, "cycleno"));

			cmd.Parameters.Add(new SqlParameter("@cylocation", SqlDbType.NVarChar, 10, "cylocation"));
			cmd.Parameters.Add(new SqlParameter("@physicalLeft", SqlDbType.NVarChar, 10, "physicalLeft"));
			cmd.Parameters.Add(new SqlParameter("@physicalRight", SqlDbType.NVarChar, 10, "physicalRight"));
			cmd.Parameters.Add(new SqlParameter("@dateInCY", SqlDbType.DateTime, 8, "dateInCY"));


			// Input
			cmd.Parameters["@containerno"].Value = contno;
			// Output parameters start from empty values; the size of 10 bounds how many characters
			// each location output can carry back.
			cmd.Parameters["@cylocation"].Value = "";
			cmd.Parameters["@physicalLeft"].Value = "";
			cmd.Parameters["@physicalRight"].Value = "";
			cmd.Parameters["@dateInCY"].Value = "";
			cmd.Parameters["@cycleno"].Value = "";

			cmd.Parameters["@containerno"].Direction = ParameterDirection.Input;
			cmd.Parameters["@cylocation"].Direction = ParameterDirection.Output;
			cmd.Parameters["@physicalLeft"].Direction = ParameterDirection.Output;
			cmd.Parameters["@physicalRight"].Direction = ParameterDirection.Output;
			cmd.Parameters["@dateInCY"].Direction = ParameterDirection.Output;
			cmd.Parameters["@cycleno"].Direction = ParameterDirection.Output;

			// Update by stored procedures			
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.CommandText = "dbo.UDF_GetContInfoByContNo";
			cmd.Connection = base.GetConnection;

			bool res = false;
			
			try
			{
				cmd.ExecuteNonQuery();
				// The casts expect string results. A NULL output arrives as DBNull, so the cast
				// throws and the method returns false with the stack trace in the error text. Any
				// ref arguments assigned before that point keep their new values.
				location = (string) cmd.Parameters["@cylocation"].Value;
				phyLeft = (string) cmd.Parameters["@physicalLeft"].Value;
				phyRight = (string) cmd.Parameters["@physicalRight"].Value;
				res = true;
			}
			catch(Exception ex)
			{
				base.SetErrorMsg = ex.Message + "\n" + ex.StackTrace;
			}

			return res;
		}
	
		/// <summary>
		/// Sets the container's status in contCurrentCY: a type of exactly STUFF gives FCL, and
		/// every other value, including null, gives MT.
		/// </summary>
		public bool UpdContStatus(string contno, string type)
		{
			string sql = "";

			if(type == "STUFF")
				sql = "UPDATE contCurrentCY SET status = 'FCL' WHERE (containerno = '" + QuoteSqlValue(contno) + "')";
			else
				sql = "UPDATE contCurrentCY SET status = 'MT' WHERE (containerno = '" + QuoteSqlValue(contno) + "')";

			return base.ExecuteNonQuery(sql);
	
		}

		public bool UpdateExtraMovementAftCompleteSqlCmd(string refno, string scn) 
		{

			SqlCommand cmd = new SqlCommand();
      
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));		
			cmd.Parameters.Add(new SqlParameter("@stuffRefNo", SqlDbType.NVarChar, 30, "stuffRefNo"));
			
			cmd.Parameters["@scn"].Value = scn;
			cmd.Parameters["@stuffRefNo"].Value = refno;
			
			cmd.CommandType = CommandType.StoredProcedure;
			
			cmd.CommandText = "dbo.UDF_UpdateExtraMovementAftStuff";
			
			cmd.Connection = base.GetConnection;
			bool res = false;

			try
			{
				cmd.ExecuteNonQuery();
				res = true;

			}
			catch(Exception ex)
			{
				base.SetErrorMsg=ex.Message ;

			}

			return res;
		}

		/// <summary>
		/// Deletes through a stored procedure keyed by scn and stuffRefNo. Like the other procedure
		/// calls, failure returns false with the message stored, and no row count is checked.
		/// </summary>
		public bool DeleteExtraMovement(string refno, string scn) 
		{

			SqlCommand cmd = new SqlCommand();
      
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));		
			cmd.Parameters.Add(new SqlParameter("@stuffRefNo", SqlDbType.NVarChar, 30, "stuffRefNo"));
			
			cmd.Parameters["@scn"].Value = scn;
			cmd.Parameters["@stuffRefNo"].Value = refno;
			
			cmd.CommandType = CommandType.StoredProcedure;
			
			cmd.CommandText = "dbo.UDF_ExtraMovement_Delete";
			
			cmd.Connection = base.GetConnection;
			bool res = false;

			try
			{
				cmd.ExecuteNonQuery();
				res = true;

			}
			catch(Exception ex)
			{
				base.SetErrorMsg=ex.Message ;
			}

			return res;
		}

		/// <summary>
		/// Loads one header into EXTRAHDR_TR with berth and vessel from master_scn (matched on
		/// scn_no), the account holder code, and ttlamt, the sum of EXM tariff rates over its items
		/// matched by size. For example, two items of size 20 at rate 50 plus one size-40 item with
		/// no tariff give ttlamt 100. Because master_scn and extraitem are inner joins, a header
		/// without items or without a matching scn_no gives no row.
		/// </summary>
		public bool OpenExtraHdrTB(string sscn, string srefno)
		{
			string sSql=null;
			 
			sSql= "select sh.refno, sh.completedon, ms.berth_no, t.AH_code as AcctHolder, sh.scn, "
				+ " ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby, isnull(sum(cd.rate), 0) as ttlamt"
				+ " from extrahdr sh"   
				+ " inner join KPCeGateway.dbo.master_scn ms on sh.scn = ms.scn_no"
				+ " inner join extraitem si on sh.scn = si.scn and sh.refno=si.refno"
				+ " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code )"
				+ " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on (si.size = cd.size and cd.type='EXM')"
				+ " where sh.scn = '" + QuoteSqlValue(sscn) + "' and sh.refno = '" + QuoteSqlValue(srefno) + "'"
				+ " group by sh.refno, sh.completedon, ms.berth_no, t.AH_code, sh.scn, "
				+ " ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby " ;

			// This method spells the gateway placeholder KPCeGateway, and the case-sensitive
			// replacement matches only that exact spelling.
			sSql= sSql.Replace("KPCeGateway", sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(!base.OpenTable("EXTRAHDR_TR",sSql,ref dsUser))
			{
				// On failure the base error text is shown in a message box before false is
				// returned.
				raMsgBox.GeneralError(GetErrorMsg, "");
				return false;
			}
			else
				return true;
		}

		/// <summary>
		/// Loads tariff lines for one header into EXTRAITEM_TR, one row per distinct code and rate.
		/// cc_code is the last 3 characters of tariff_code and trf_code the first 4, so ABCDEFG
		/// gives EFG and ABCD; a NULL tariff_code gives 000 and 0000. amt sums the rate over the
		/// items on that line, so three size-20 items at 50 give rate 50 and amt 150.
		/// </summary>
		public bool OpenextraItemTB(string sscn, string srefno)
		{
			string sSql=null;
			 
			sSql= "select sh.refno, sh.completedon, t.AH_code as AcctHolder, cd.cc_code, cd.trf_code,"   
				+ " isnull(cd.rate, 0) as rate, isnull(sum(cd.rate), 0) as amt"
				+ " from extrahdr sh"
				+ " inner join KPCeGateway.dbo.master_scn ms on sh.scn = ms.scn_no"
				+ " inner join extraitem si on sh.scn = si.scn and sh.refno=si.refno"
				+ " left outer join (select code, size, rate, type, " 
				+ " isnull(right(tariff_code,3), '000') as cc_code, " 
				+ " isnull(left(tariff_code,4), '0000') as trf_code"
				+ " from KPCREFTABLE.dbo.Ref_Tariff_Code) cd on (si.size = cd.size and cd.type='EXM')" 
				+ " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code )"
				+ " where sh.scn = '" + QuoteSqlValue(sscn) + "' and sh.refno = '" + QuoteSqlValue(srefno) + "'" 
				+ " group by sh.refno, sh.completedon, t.AH_code, cd.cc_code, cd.trf_code,"
				+ " cd.rate " ;

			sSql= sSql.Replace("KPCeGateway", sGateWay);
			sSql= sSql.Replace("KPCREFTABLE", sreftbl);

			if(!base.OpenTable("EXTRAITEM_TR",sSql,ref dsUser))
			{
				raMsgBox.GeneralError(GetErrorMsg, "");
				return false;
			}
			else
				return true;
		}
		
		/// <summary>
		/// Writes through ad like UpdateTable, but the error text leaves out the stack trace. The
		/// transfer update from SetextraSqlCommand applies when it was the last header setup.
		/// </summary>
		public bool UpdateTB(string TableName) 
		{
			bool bRes = false;

			try 
			{
				this.ad.Update(dsUser, TableName);
				bRes = true;

			} 
			catch(Exception e)
			{

				base.SetErrorMsg=e.Message ;
			}

			return bRes;
		}

		/// <summary>
		/// Points ad's update command at a statement that changes only the transfer columns, keyed
		/// by SCN and refno. It reuses the current cmdUpdate object, and a later
		/// SetExtraHdrSqlCommand call replaces this update command. The insert and delete commands
		/// already on ad stay as they were.
		/// </summary>
		public void SetextraSqlCommand()
		{
			cmdUpdate.CommandText =	"UPDATE Extrahdr SET transfer_ipms=@transfer_ipms, transferdate=@transferdate, transferby=@transferby where scn=@SCN and refno=@refno ";
																		 
			SetextraSqlCmdParameter(ref cmdUpdate); 
			ad.UpdateCommand = cmdUpdate;
		}

		private void SetextraSqlCmdParameter(ref SqlCommand cmd)
		{
			cmd.Connection =base.GetConnection;
			cmd.CommandType = CommandType.Text;
			
			cmd.Parameters.Clear();
			cmd.Parameters.Add(new SqlParameter("@SCN", SqlDbType.NVarChar, 50, "SCN"));
			cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 50, "refno"));
			cmd.Parameters.Add(new SqlParameter("@transfer_ipms", SqlDbType.Bit, 1, "transfer_ipms"));
			cmd.Parameters.Add(new SqlParameter("@transferdate", SqlDbType.DateTime, 8, "transferdate"));
			cmd.Parameters.Add(new SqlParameter("@transferby", SqlDbType.NVarChar, 10, "transferby"));
		}
		
	}
}
