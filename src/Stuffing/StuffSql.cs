/*
 * Reads and writes stuffing jobs (header and container-item rows) and the vouchers raised for
 * them, and calls stored procedures that move containers in and out of the yard around a stuffing
 * job. Query methods build SELECT text, often from caller-supplied WHERE fragments, and hand it to
 * the inherited OpenTable along with the shared dsUser DataSet, each under its own table name.
 * Writes use one shared SqlDataAdapter: a Set...SqlCommand method first loads the shared insert,
 * update and delete commands with the SQL and column-bound parameters for one table, and only then
 * does an Update, Insert or Update...DB method push that table's changed rows. The
 * stored-procedure wrappers build a fresh command on each call, catch any exception, store its
 * message through SetErrorMsg and report failure as false.
 */
using System;
using SolvoRio;
using SolvoRio.MSSqlConnect;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

              
namespace SolvoRio.SyriTia.Operations.Stuffing
{
    /// <summary>
    /// Uses members of SqlBaseLib that are not declared here: GetConnection supplies the connection
    /// for every command, OpenTable runs a query against dsUser, UpdateTable pushes a table through
    /// the adapter, and SetErrorMsg and GetErrorMsg carry the last error text back to the caller.
    /// </summary>
    public class StuffSql : SqlBaseLib
    {
        /// <summary>
        /// The three commands are created once and reused by every Set...SqlCommand method. Each
        /// call replaces their text and parameters, so the table whose Set method ran last decides
        /// what the adapter executes.
        /// </summary>
        private SqlCommand cmdDelete = new SqlCommand();
        private SqlCommand cmdUpdate = new SqlCommand();
        private SqlCommand cmdInsert = new SqlCommand();
        public SqlDataReader dr;
        /// <summary>
        /// The adapter that every save method drives. Its Insert, Update and Delete commands point
        /// at the shared command objects, which the Set methods load before each save.
        /// </summary>
        private SqlDataAdapter ad = new SqlDataAdapter();
        private SqlDataAdapter adVH = new SqlDataAdapter();
        /// <summary>
        /// Holds every table this class loads, each under the name passed to OpenTable. Loading the
        /// same name again, such as STUFFITEM or stuffingItm_1, targets the same table in this
        /// DataSet.
        /// </summary>
        public DataSet dsUser = new DataSet("LocationCY");
        /// <summary>
        /// Chooses the gateway database name that replaces the gateway prefix in the cross-database
        /// joins. DBFeGateway wins when it is set and not empty. Otherwise GatewaySqlDatabase is
        /// used. For example, DBFeGateway="" together with GatewaySqlDatabase="GW" gives "GW".
        /// </summary>
        private string sGateWay = ConfigurationManager.AppSettings["DBFeGateway"] == "" || ConfigurationManager.AppSettings["DBFeGateway"] == null ? ConfigurationManager.AppSettings["GatewaySqlDatabase"] : ConfigurationManager.AppSettings["DBFeGateway"];
        /// <summary>
        /// Same fallback for the reference database: RefDatabase is used when it is set and not
        /// empty, and RefSqlDatabase otherwise. The result replaces the reference-table prefix in
        /// the trader, cargo and tariff joins.
        /// </summary>
        private string sreftbl = ConfigurationManager.AppSettings["RefDatabase"] == "" || ConfigurationManager.AppSettings["RefDatabase"] == null ? ConfigurationManager.AppSettings["RefSqlDatabase"] : ConfigurationManager.AppSettings["RefDatabase"];
        private string sVoucherDB = ConfigurationManager.AppSettings["VoucherSqlDatabase"];

        //Quote a value for use inside a SQL string literal
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so that a value placed between quotes stays one literal. For
            // example, O'Neil becomes O''Neil. Null gives an empty string, so a null key matches
            // only rows whose column is empty. Only the Refno, SCN and vessel arguments get this
            // treatment. Filter arguments go into the SQL as written.
            return value == null ? "" : value.Replace("'", "''");
        }

        //stuffHdr
        public void SetSTUFFHDRSqlCommand()
        {
            // The insert writes every STUFFHDR column that is parameter-bound, including the refno
            // and vesselID key columns, taking the values from each added DataRow's current
            // version.
            this.cmdInsert.CommandText = "INSERT INTO STUFFHDR" +
                "(refno, vesselID, scn, shipAgent, exporter, submiton, requiredon, stuffon, completedon, tonnage," +
                "measurement, no20, no40, remark, Marking,stuffed,completed,AcctHolder,doc_no,urgent, contractor, printed, printedOn) " +
                "VALUES (@refno, @vesselID,@scn, @shipAgent, @exporter, @submiton, @requiredon, @stuffon, @completedon, " +
                "@tonnage, @measurement, @no20, @no40, @remark, @Marking,@stuffed,@completed,@AcctHolder,@doc_no,@urgent, @contractor, @printed, @printedOn)";

            // Passing the field by ref lets the helper clear and refill that same shared command
            // object.
            SetSTUFFHDRSqlCmdParameter(ref cmdInsert);           

            this.ad.InsertCommand = this.cmdInsert;

            // The key columns refno and vesselID are in the WHERE clause. vesselID is also in the
            // SET list, so an edited vessel is written out while the row is still located by its
            // original vessel value through @Original_vesselID.
            this.cmdUpdate.CommandText = "UPDATE STUFFHDR SET " +
                "scn=@scn, shipAgent=@shipAgent, contractor=@contractor,exporter=@exporter, submiton=@submiton, requiredon=@requiredon, stuffon=@stuffon, completedon=@completedon, tonnage=@tonnage,vesselID=@vesselID," +
                "measurement=@measurement,remark=@remark, Marking=@Marking,completed=@completed,stuffed=@stuffed,AcctHolder=@AcctHolder, doc_no=@doc_no, urgent=@urgent, printed=@printed, printedOn=@printedOn " +
                "WHERE refno=@refno AND vesselID=@Original_vesselID";

            // The update needs the same parameter set as the insert, plus @Original_vesselID,
            // which the helper adds at the end for all three commands.
            SetSTUFFHDRSqlCmdParameter(ref cmdUpdate);
            this.ad.UpdateCommand = this.cmdUpdate;

            // Deleted rows are matched on refno and the original vessel ID. That original-version
            // binding is what lets the adapter still read the key from a row already marked
            // deleted.
            this.cmdDelete.CommandText = "DELETE from STUFFHDR WHERE refno=@refno AND vesselID=@Original_vesselID";

            // The helper adds all 23 column parameters even though the DELETE uses only two of
            // them. The unused ones are bound but never referenced by the statement.
            SetSTUFFHDRSqlCmdParameter(ref cmdDelete);
            this.ad.DeleteCommand = this.cmdDelete;
        }
        //stuffVouhdr
        public void SetSTUFFVOUHDRSqlCommand()
        {
            // Unlike the header and item setups, this one sets only insert and update text.
            // ad.DeleteCommand keeps whatever an earlier Set method left in it.
            this.cmdInsert.CommandText = "INSERT INTO StuffVouHdr" +
                "(VoucherNo, SCN, RefNo, AccountNo, AccountCode, TtlAmount, Vouchered, VoucheredOn, VoucheredBy, VouPrinted," +
                "VouPrintedOn, VouPrintedBy, TransferedOn, Tranfered, TranferedBy, Urgent, ShipAgent, Remark) " +
                "VALUES (@VoucherNo, @SCN, @RefNo, @AccountNo, @AccountCode, @TtlAmount, @Vouchered, @VoucheredOn, @VoucheredBy, @VouPrinted, " +
                "@VouPrintedOn, @VouPrintedBy, @TransferedOn, @Tranfered, @TranferedBy, @Urgent, @ShipAgent, @Remark)";

            SetSTUFFVOUHDRSqlCmdParameter(ref cmdInsert);

            this.ad.InsertCommand = this.cmdInsert;

            // VoucherNo is both rewritten in SET and used in WHERE, and both use the row's current
            // value. The statement therefore finds the voucher only while its number is unchanged.
            this.cmdUpdate.CommandText = "UPDATE StuffVouHdr SET " +
                "VoucherNo=@VoucherNo, SCN=@SCN, RefNo=@RefNo, AccountNo=@AccountNo, AccountCode=@AccountCode, TtlAmount=@TtlAmount, Vouchered=@Vouchered, VoucheredOn=@VoucheredOn, VoucheredBy=@VoucheredBy, VouPrinted=@VouPrinted," +
                "VouPrintedOn=@VouPrintedOn, VouPrintedBy=@VouPrintedBy, TransferedOn=@TransferedOn, Tranfered=@Tranfered, TranferedBy=@TranferedBy, Urgent=@Urgent, ShipAgent=@ShipAgent, Remark=@Remark " +
                "WHERE VoucherNo=@VoucherNo";

            // Called after the insert setup so that each shared command carries its own freshly
            // cleared parameter list bound to StuffVouHdr columns.
            SetSTUFFVOUHDRSqlCmdParameter(ref cmdUpdate);
            this.ad.UpdateCommand = this.cmdUpdate;
         }
        //stuffvouhdr cmdparam
        private void SetSTUFFVOUHDRSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Clearing first matters because the command objects are shared. Without it, a second
            // Set call would add a duplicate @VoucherNo next to parameters left over from another
            // table.
            cmd.Parameters.Clear();
            cmd.Connection = this.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;

            // Each parameter names its source column as the fourth argument, so the adapter fills
            // it from the DataRow column of the same name. That source column must exist in the
            // DataTable being saved, such as the aliases produced by LoadStuffVoucherGenerateHdr.
            cmd.Parameters.Add(new SqlParameter("@VoucherNo", System.Data.SqlDbType.NVarChar, 15, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 10, "SCN"));
            cmd.Parameters.Add(new SqlParameter("@RefNo", System.Data.SqlDbType.NVarChar, 30, "RefNo"));
            cmd.Parameters.Add(new SqlParameter("@AccountNo", System.Data.SqlDbType.NVarChar, 10, "AccountNo"));
            cmd.Parameters.Add(new SqlParameter("@AccountCode", System.Data.SqlDbType.NVarChar, 10, "AccountCode"));
            cmd.Parameters.Add(new SqlParameter("@TtlAmount", System.Data.SqlDbType.Float, 8, "TtlAmount"));
            cmd.Parameters.Add(new SqlParameter("@Vouchered", System.Data.SqlDbType.Bit, 1, "Vouchered"));
            cmd.Parameters.Add(new SqlParameter("@VoucheredOn", System.Data.SqlDbType.DateTime, 8, "VoucheredOn"));
            cmd.Parameters.Add(new SqlParameter("@VoucheredBy", System.Data.SqlDbType.NVarChar, 10, "VoucheredBy"));
            cmd.Parameters.Add(new SqlParameter("@VouPrinted", System.Data.SqlDbType.Bit, 1, "VouPrinted"));
            cmd.Parameters.Add(new SqlParameter("@VouPrintedOn", System.Data.SqlDbType.DateTime, 8, "VouPrintedOn"));
            cmd.Parameters.Add(new SqlParameter("@VouPrintedBy", System.Data.SqlDbType.NVarChar, 10, "VouPrintedBy"));
            cmd.Parameters.Add(new SqlParameter("@TransferedOn", System.Data.SqlDbType.DateTime, 8, "TransferedOn"));
            cmd.Parameters.Add(new SqlParameter("@Tranfered", System.Data.SqlDbType.Bit, 1, "Tranfered"));
            cmd.Parameters.Add(new SqlParameter("@TranferedBy", System.Data.SqlDbType.NVarChar, 10, "TranferedBy"));
            cmd.Parameters.Add(new SqlParameter("@Urgent", System.Data.SqlDbType.Bit, 1, "Urgent"));
            cmd.Parameters.Add(new SqlParameter("@ShipAgent", System.Data.SqlDbType.NVarChar, 10, "ShipAgent"));
            cmd.Parameters.Add(new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 100, "Remark"));
        }
        //stuffvoucitm
        public void SetSTUFFVOUITMSqlCommand()
        {
            // Voucher lines go into StuffVocItm. OpenStuffVouItm reads the same table into a
            // DataTable named StuffVouItm, which is the name InsertDB expects for this case.
            this.cmdInsert.CommandText = "INSERT INTO StuffVocItm" +
                "(VoucherNo, ChrgCode, ChrgDesc, TariffRate, Amount, Status, TariffCode, containerNo, size, cargoDesc, marking) " +
                "VALUES (@VoucherNo, @ChrgCode, @ChrgDesc, @TariffRate, @Amount, @Status, @TariffCode, @containerNo, @size, @cargoDesc, @marking)";

            SetSTUFFVOUITMSqlCmdParameter(ref cmdInsert);

            this.ad.InsertCommand = this.cmdInsert;

            // A line is identified by the three-part key of voucher, container and charge code.
            // None of those appear in SET, so only charge details, size, cargo and marking can
            // change on an update.
            this.cmdUpdate.CommandText = "UPDATE StuffVocItm SET " +
                "ChrgDesc=@ChrgDesc, TariffRate=@TariffRate, Amount=@Amount, Status=@Status, TariffCode=@TariffCode, size=@size, cargoDesc=@cargoDesc, marking=@marking " +
                "WHERE VoucherNo=@VoucherNo AND containerNo=@containerNo AND ChrgCode=@ChrgCode";

            SetSTUFFVOUITMSqlCmdParameter(ref cmdUpdate);
            this.ad.UpdateCommand = this.cmdUpdate;
        }

        //stuffvouitm cmdparam
        private void SetSTUFFVOUITMSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Same clear-then-bind sequence as the other helpers, so repeated setup calls never
            // stack parameters on the shared command.
            cmd.Parameters.Clear();
            cmd.Connection = this.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;

            cmd.Parameters.Add(new SqlParameter("@VoucherNo", System.Data.SqlDbType.NVarChar, 15, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@ChrgCode", System.Data.SqlDbType.NVarChar, 15, "ChrgCode"));
            cmd.Parameters.Add(new SqlParameter("@ChrgDesc", System.Data.SqlDbType.NVarChar, 50, "ChrgDesc"));
            cmd.Parameters.Add(new SqlParameter("@TariffRate", System.Data.SqlDbType.Float, 8, "TariffRate"));            
            cmd.Parameters.Add(new SqlParameter("@Amount", System.Data.SqlDbType.Float, 8, "Amount"));
            cmd.Parameters.Add(new SqlParameter("@Status", System.Data.SqlDbType.NVarChar, 15, "Status"));
            cmd.Parameters.Add(new SqlParameter("@TariffCode", System.Data.SqlDbType.NVarChar, 15, "TariffCode"));
            cmd.Parameters.Add(new SqlParameter("@containerNo", System.Data.SqlDbType.NVarChar, 17, "containerNo"));
            cmd.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
            cmd.Parameters.Add(new SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
            cmd.Parameters.Add(new SqlParameter("@marking", System.Data.SqlDbType.NVarChar, 100, "marking"));
        }

        //STUFFHDR cmdParam
        private void SetSTUFFHDRSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Binds the STUFFHDR column set used by the header insert, update and delete. Sizes
            // follow the column widths. For example, vesselID is NVarChar 5, so a longer value is
            // cut to 5 characters when sent.
            cmd.Parameters.Clear();
            cmd.Connection = this.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;

            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 5, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@doc_no", System.Data.SqlDbType.NVarChar, 30, "doc_no"));
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@shipAgent", System.Data.SqlDbType.NVarChar, 10, "shipAgent"));
            cmd.Parameters.Add(new SqlParameter("@AcctHolder", System.Data.SqlDbType.NVarChar, 10, "AcctHolder"));
            cmd.Parameters.Add(new SqlParameter("@contractor", System.Data.SqlDbType.NVarChar, 10, "contractor"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@exporter", System.Data.SqlDbType.NVarChar, 50, "exporter"));
            cmd.Parameters.Add(new SqlParameter("@submiton", System.Data.SqlDbType.DateTime, 8, "submiton"));
            cmd.Parameters.Add(new SqlParameter("@requiredon", System.Data.SqlDbType.DateTime, 8, "requiredon"));
            cmd.Parameters.Add(new SqlParameter("@stuffon", System.Data.SqlDbType.DateTime, 8, "stuffon"));
            cmd.Parameters.Add(new SqlParameter("@completedon", System.Data.SqlDbType.DateTime, 8, "completedon"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no20", System.Data.SqlDbType.Int, 4, "no20"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@no40", System.Data.SqlDbType.Int, 4, "no40"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@remark", System.Data.SqlDbType.NVarChar, 100, "remark"));
            cmd.Parameters.Add(new SqlParameter("@Marking", System.Data.SqlDbType.NVarChar, 100, "Marking"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@stuffed", System.Data.SqlDbType.Bit, 1, "stuffed"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@completed", System.Data.SqlDbType.Bit, 1, "completed"));            
            cmd.Parameters.Add(new SqlParameter("@urgent", System.Data.SqlDbType.Bit, 1, "urgent"));
            cmd.Parameters.Add(new SqlParameter("@printed", System.Data.SqlDbType.Bit, 1, "printed"));
            cmd.Parameters.Add(new SqlParameter("@printedOn", System.Data.SqlDbType.DateTime, 8, "printedOn"));

            // Binds vesselID a second time, reading the row's Original version. An edited row
            // therefore sends its old vessel ID for the WHERE clause, while @vesselID carries the
            // new one.
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_vesselID", System.Data.SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, true, 0, 0, "vesselID", System.Data.DataRowVersion.Original, null));
        }

        //StuffItem
        public void SetSTUFFItemSqlCommand()
        {
            // Item rows carry their own refno, vesselID and scn copies, and each insert sends all
            // 23 bound columns from the row's current values.
            this.cmdInsert.CommandText = "INSERT INTO STUFFITEM" +
                "(refno, vesselID, scn, cycleno, containerno, size," +
            "operator, location, newlocation, tonnage, measurement, iedno, nopackage, packunit, cargotype, cargoDesc," +
            "marking,phyLocationRight,phyLocationLeft,contStatus,CFSLoc,Port_Dest, forwarder) " +
            "VALUES (@refno,@vesselID,@scn, @cycleno," +
            "@containerno, @size, @operator, @location, @newlocation," +
            "@tonnage, @measurement, @iedno, @nopackage, @packunit, @cargotype, @cargoDesc," +
            "@marking,@phyLocationRight,@phyLocationLeft,@contStatus,@CFSLoc,@Port_Dest,@forwarder)";

            SetSTUFFItemSqlCmdParameter(ref cmdInsert);
            this.ad.InsertCommand = this.cmdInsert;

            // refno, containerno and vesselID are left out of SET and are matched by their current
            // values. No original-version parameter exists here, so these three act as a fixed key
            // for the item row.
            this.cmdUpdate.CommandText = "UPDATE STUFFITEM SET " +
                "scn=@scn, cycleno=@cycleno, " +
                "size=@size, operator=@operator, location=@location, newlocation=@newlocation, " +
                "tonnage=@tonnage, measurement=@measurement, iedno=@iedno, nopackage=@nopackage, packunit=@packunit, " +
                "cargotype=@cargotype, cargoDesc=@cargoDesc,marking=@marking,phyLocationRight=@phyLocationRight, " +
                "phyLocationLeft=@phyLocationLeft,contStatus=@contStatus,CFSLoc=@CFSLoc,Port_Dest=@Port_Dest, forwarder=@forwarder " +
                "WHERE refno=@refno and containerno=@containerno AND vesselID=@vesselID";

            SetSTUFFItemSqlCmdParameter(ref cmdUpdate);
            this.ad.UpdateCommand = this.cmdUpdate;

            // Deletes one container line of one job, matched on all three key columns.
            this.cmdDelete.CommandText = "DELETE from STUFFITEM WHERE " +
                "refno=@refno AND vesselID=@vesselID and containerno=@containerno ";

            SetSTUFFItemSqlCmdParameter(ref cmdDelete);
            this.ad.DeleteCommand = this.cmdDelete;
        }

        //STUFFItem cmdParam
        private void SetSTUFFItemSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Item parameters for insert, update and delete. Unlike the header helper, it adds no
            // Original-version binding.
            cmd.Parameters.Clear();
            cmd.Connection = this.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
            
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 5, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", System.Data.SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@operator", System.Data.SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new SqlParameter("@location", System.Data.SqlDbType.NVarChar, 10, "location"));
            cmd.Parameters.Add(new SqlParameter("@newlocation", System.Data.SqlDbType.NVarChar, 10, "newlocation"));
            cmd.Parameters.Add(new SqlParameter("@phyLocationRight", System.Data.SqlDbType.NVarChar, 10, "phyLocationRight"));
            cmd.Parameters.Add(new SqlParameter("@phyLocationLeft", System.Data.SqlDbType.NVarChar, 10, "phyLocationLeft"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", System.Data.SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@measurement", System.Data.SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new SqlParameter("@iedno", System.Data.SqlDbType.NVarChar, 15, "iedno"));
            cmd.Parameters.Add(new SqlParameter("@nopackage", System.Data.SqlDbType.Int, 4, "nopackage"));
            cmd.Parameters.Add(new SqlParameter("@packunit", System.Data.SqlDbType.NVarChar, 3, "packunit"));
            cmd.Parameters.Add(new SqlParameter("@cargotype", System.Data.SqlDbType.NVarChar, 10, "cargotype"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@cargoDesc", System.Data.SqlDbType.NVarChar, 50, "cargoDesc"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@marking", System.Data.SqlDbType.NVarChar, 100, "marking"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CFSLoc", System.Data.SqlDbType.NVarChar, 20, "CFSLoc"));
            cmd.Parameters.Add(new SqlParameter("@Port_Dest", System.Data.SqlDbType.NVarChar, 5, "Port_Dest"));
            cmd.Parameters.Add(new SqlParameter("@forwarder", System.Data.SqlDbType.NVarChar, 10, "forwarder"));
        }

        //Updating Job Container with OutForSUFFING! 2012036          
        public bool UpdateOutForStuffingSqlCmd(string EditMode, string scn, string refno,string vesselID, DateTime stuffOn)
        {
            // Builds a new command on each call instead of using the shared adapter commands. The
            // four parameter values come straight from the arguments, and their source-column
            // names play no part here.
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@vesselID", System.Data.SqlDbType.NVarChar, 5, "vesselID"));
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 17, "refno"));
            cmd.Parameters.Add(new SqlParameter("@stuffOn", System.Data.SqlDbType.DateTime, 8, "stuffOn"));
            cmd.Parameters["@scn"].Value = scn;
            cmd.Parameters["@vesselID"].Value = vesselID;
            cmd.Parameters["@refno"].Value = refno;
            cmd.Parameters["@stuffOn"].Value = stuffOn;
           
            // EditMode selects the procedure. INSERT runs the out-for-stuffing insert and CANCEL
            // runs its cancel, both with the same four parameters.
            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            if (EditMode.Equals("INSERT"))
                cmd.CommandText = "dbo.UDF_OutForStuffing_Insert";
            else if (EditMode.Equals("CANCEL"))
                cmd.CommandText = "dbo.UDF_OutForStuffing_Cancel";                              


            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try 
            {
                // A failure is caught below, and its message is kept through SetErrorMsg. The
                // method then returns false instead of throwing, so callers must check the result
                // and read the error text from the base class.
                cmd.ExecuteNonQuery();
                IsValid = true;
            }
             catch (Exception e) 
             {  
                SetErrorMsg = e.Message;
            }
            return IsValid;

        }

        //Updating In Job Container AfterStuffing! 2012036
        public bool UpdateInAffterStuffedSqlCmd(string EditMode, string containerno, string scn, string refno, string Location, string phyLocRight, string phyLocLeft)
        {
            // Maps the caller's yard location and the right and left physical locations onto the
            // procedure's @cylocation, @physicalRight and @physicalLeft names.
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            cmd.Parameters.Add(new SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
            cmd.Parameters.Add(new SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));

            cmd.Parameters["@scn"].Value = scn;
            cmd.Parameters["@refno"].Value = refno;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@cylocation"].Value = Location;
            cmd.Parameters["@physicalRight"].Value = phyLocRight;
            cmd.Parameters["@physicalLeft"].Value = phyLocLeft;
             
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // Three modes are recognized: INSERT, CANCEL and EDIT, each a separate procedure
            // taking the same six parameters. The comparison is exact and case-sensitive, so
            // "Insert" matches none of them.
            if (EditMode.Equals("INSERT"))            
                cmd.CommandText = "dbo.UDF_AfterStuff_InYard_Insert";            
            else if (EditMode.Equals("CANCEL"))            
                cmd.CommandText = "dbo.UDF_AfterStuff_InYard_Cancel";
            else if (EditMode.Equals("EDIT"))
                    cmd.CommandText = "dbo.UDF_AfterStuff_InYard_EDIT";


            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try 
            {
                cmd.ExecuteNonQuery();
                IsValid = true;
            }
            catch (Exception e) 
            {          
                SetErrorMsg = e.Message;
            }
            return IsValid;
        }

        //Updating Out Job Container AfterCancel Stuffing! 2012036
        public bool UpdateAftCancelStuffedSqlCmd(string containerno, string scn, string refno, string vesselID, string location, string phyLocRight, string phyLocLeft, string contStatus, string cycleno, int size, string mode)
        {
            // Sends the container's location, status, cycle number, size and the @mode value,
            // limited to 4 characters, to the cancel-stuffing procedure.
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 10, "refno"));            
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));            
            cmd.Parameters.Add(new SqlParameter("@physicalRight", System.Data.SqlDbType.NVarChar, 10, "physicalRight"));
            cmd.Parameters.Add(new SqlParameter("@physicalLeft", System.Data.SqlDbType.NVarChar, 10, "physicalLeft"));
            cmd.Parameters.Add(new SqlParameter("@cylocation", System.Data.SqlDbType.NVarChar, 10, "cylocation"));
            cmd.Parameters.Add(new SqlParameter("@contstatus", System.Data.SqlDbType.NVarChar, 3, "contstatus"));
            cmd.Parameters.Add(new SqlParameter("@cycleno", System.Data.SqlDbType.NVarChar, 10, "cycleno"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@size", System.Data.SqlDbType.Int, 4, "size"));
            cmd.Parameters.Add(new SqlParameter("@mode", System.Data.SqlDbType.NVarChar, 4, "mode"));

            cmd.Parameters["@refno"].Value = refno;            
            cmd.Parameters["@scn"].Value = scn;            
            cmd.Parameters["@physicalRight"].Value = phyLocRight;
            cmd.Parameters["@physicalLeft"].Value = phyLocLeft;
            cmd.Parameters["@cylocation"].Value = location;
            cmd.Parameters["@contstatus"].Value = contStatus;
            cmd.Parameters["@cycleno"].Value = cycleno;
            cmd.Parameters["@containerno"].Value = containerno;
            cmd.Parameters["@size"].Value = size;
            cmd.Parameters["@mode"].Value = mode;

            // A single procedure serves every call. Whatever mode distinction exists is passed to
            // it through @mode.
            cmd.CommandText = "dbo.UDF_CancelStuffing";

            cmd.CommandType = System.Data.CommandType.StoredProcedure;            

            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try 
            {
                cmd.ExecuteNonQuery();
                IsValid = true;
            }
            catch (Exception e) 
            {          
                SetErrorMsg = e.Message;
            }
            return IsValid;
        }

        /// <summary>
        /// Asks a stored procedure whether a yard location is valid for a container and returns its
        /// answer. Any error also yields false, so false alone does not tell invalid from failed.
        /// </summary>
        public bool CheckValidCYLocSqlCmd(string cyLocation, string containerno)
        {
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@location", System.Data.SqlDbType.NVarChar, 10, "location"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 20, "containerno"));
            // @ValidLoc is declared as an input here and switched to an output below once its
            // starting value is set.
            cmd.Parameters.Add(new SqlParameter("@ValidLoc", System.Data.SqlDbType.Bit, 1, "ValidLoc"));
            
            cmd.Parameters["@location"].Value = cyLocation;
            cmd.Parameters["@containerno"].Value = containerno;
            // Starting at false and marking the parameter as output means the procedure's answer
            // arrives through the parameter, not as a result set.
            cmd.Parameters["@ValidLoc"].Value = false;
            cmd.Parameters["@ValidLoc"].Direction = System.Data.ParameterDirection.Output;

            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            cmd.CommandText = "dbo.UDF_CheckValidCYLoc";

            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try
            {
                // ExecuteScalar only runs the procedure. Its return value is ignored, and the
                // answer is read from the output parameter after the call.
                cmd.ExecuteScalar();
                // If the procedure leaves @ValidLoc as DBNull, this cast throws, the catch stores
                // the message, and the method returns false.
                IsValid = (Boolean)cmd.Parameters["@ValidLoc"].Value;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return IsValid;
        }

        /// <summary>
        /// Only the DONE mode does any work. Any other EditMode returns true at once without
        /// touching the database, so callers can pass it unconditionally.
        /// </summary>
        public bool UpdateStuffContStatusCmd(string EditMode, string refno, string activity)
        {
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();            
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));
            cmd.Parameters.Add(new SqlParameter("@activity", System.Data.SqlDbType.NVarChar, 3, "activity"));
            cmd.Parameters["@refno"].Value = refno;
            cmd.Parameters["@activity"].Value = activity;

            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            if (EditMode.Equals("DONE"))
                cmd.CommandText = "dbo.UDF_UpdateStuffContStatus";
            else
                return true;

            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try
            {
                cmd.ExecuteNonQuery();
                IsValid = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return IsValid;
        }

        //Query StuffHdr
        public bool OpenStuffingHeader(string Filter)
        {
            String SQL;
            // Filter is appended after the table name with no keyword, so callers supply the whole
            // clause, for example "WHERE refno='A1'". An empty filter loads every header row into
            // STUFFINGHDR.
            SQL = "Select * from stuffHdr " + Filter;
            return OpenTable("STUFFINGHDR", SQL, ref this.dsUser);
        }
        //Query StuffItem
        public bool OpenStuffingItem(string Filter)
        {
            // Loads into STUFFINGITEM, the table name UpdateDB saves through the item commands.
            // Filter must include its own WHERE.
            String SQL;
            SQL = "Select * from stuffItem " + Filter;
            return OpenTable("STUFFINGITEM", SQL, ref this.dsUser);
        }
        //Query ExtraMovement
        public bool OpenExtraMovement(string Filter)
        {
            // Reads extraHdr into a dsUser table named ExtraHdr. No Set method in this class
            // prepares commands to write that table back.
            String SQL;
            SQL = "Select * from extraHdr " + Filter;
            return OpenTable("ExtraHdr", SQL, ref this.dsUser);
        }

        //Query Stuffing Voucher Header
        public bool OpenStuffVouHdr()
        {
            // Loads every voucher header without a filter. Its table name, StuffVouHdr, becomes
            // STUFFVOUHDR after trimming and upper-casing in UpdateDB and InsertDB.
            String SQL;
            SQL = "Select * from StuffVouHdr";
            return OpenTable("StuffVouHdr", SQL, ref this.dsUser);
        }

        //Query Stuffing Voucher Item
        public bool OpenStuffVouItm()
        {
            // Loads all voucher lines as StuffVouItm, the name InsertDB's STUFFVOUITM case saves
            // through SetSTUFFVOUITMSqlCommand.
            String SQL;
            SQL = "Select * from StuffVocItm";
            return OpenTable("StuffVouItm", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Lists headers with the vessel name and the short names of the ship agent and the account
        /// holder. Because all three are left joins, a header keeps its row even when a code has no
        /// match, with nulls in those columns.
        /// </summary>
        public bool OpenStuffHdr(string Filter)
        {
            string SQL;
            // The trader profile is joined twice under separate aliases, rtf for the ship agent
            // and rth for the account holder. Filter sits before ORDER BY, so it must be a full
            // WHERE clause or empty, and the newest requiredon comes first.
            SQL = "SELECT stf.doc_no, stf.refno, stf.vesselID, mv.vsl_name, stf.scn, " +
                "stf.shipAgent, rtf.short_name as Agent, stf.AcctHolder, rth.short_name as AccHolder, " +
                "stf.submiton, stf.requiredon, stf.stuffon, stf.completedon, stf.no20, stf.no40, stf.tonnage, stf.measurement, stf.exporter, stf.remark, stf.Marking," +
                "stf.stuffed,stf.completed, stf.contractor,  stf.urgent, stf.cancel, stf.printed, stf.printedOn, stf.transfer_ipms, stf.transferdate, stf.transferby " +
                "FROM STUFFHDR stf Left Outer Join BrinenoEgateway.dbo.master_vessel mv On mv.vsl_id = stf.vesselID " +
                "Left Outer Join BrinenoRefTable.dbo.ref_Trader_profile rtf On rtf.trader_code = stf.shipAgent " +
                "Left Outer Join BrinenoRefTable.dbo.ref_Trader_profile rth On rth.trader_code = stf.AcctHolder " + Filter + " ORDER BY stf.requiredon desc";

            // Database prefixes in the query text are replaced with the configured names before
            // the query runs, so the joins reach whichever gateway and reference databases the
            // settings choose.
            SQL = SQL.Replace("BrinenoEgateway", sGateWay);
            SQL = SQL.Replace("BrinenoRefTable", sreftbl);
            SQL = SQL.Replace("KPCvoucher", sVoucherDB);
            return OpenTable("STUFFHDR", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Plain SELECT * of the header into STUFFHDR2, separate from the joined STUFFHDR view.
        /// Filter must carry its own WHERE.
        /// </summary>
        public bool OpenStuffHdr2(string Filter)
        {
            String SQL;
            SQL = "Select * from Stuffhdr " + Filter;
            return OpenTable("STUFFHDR2", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Returns each distinct doc_no and scn pair from the headers, ordered by doc_no. The query
        /// text does not include the Filter argument.
        /// </summary>
        public bool OpenStuffing(string Filter)
        {
            string SQL;
            SQL = "Select distinct doc_no, scn from Stuffhdr order by doc_no";

            return OpenTable("Stuffing", SQL, ref this.dsUser);
        }

        //Query StuffItem by Refno and vsl_id
        public bool OpenStuffItem(string Refno, string vsl_id)
        {
            // Both key values are escaped and quoted, so this is the one item query that needs no
            // caller-built filter. It fills the same STUFFITEM table as OpenStuffItems and
            // OpenStuffItemLoc.
            string SQL;
            SQL = "SELECT refno,vesselID, scn, cycleno, containerno, size, operator, location, tonnage, measurement, iedno, nopackage, packunit, cargotype, cargoDesc,marking,contstatus,phyLocationRight,phyLocationLeft,cfsloc,Port_Dest, newlocation FROM stuffitem WHERE REFNO='"
                    + EscapeSqlValue(Refno) + "' AND vesselID ='" + EscapeSqlValue(vsl_id) + "'";

            return OpenTable("STUFFITEM", SQL, ref this.dsUser);
        }

        //Query StuffItem by filter
        public bool OpenStuffItems(string Filter)
        {
            // Adds the WHERE keyword only when a filter is given. For example, "refno='A1'"
            // becomes " Where refno='A1'", while "" leaves the query unfiltered. Callers pass a
            // bare condition here, unlike the other Open methods.
            Filter = Filter == "" ? Filter : " Where " + Filter;
            string SQL;
            SQL = "SELECT refno,vesselID, scn, cycleno, containerno, size, operator, location, tonnage, measurement, iedno, nopackage," +
            "packunit, cargotype, cargoDesc,marking,contstatus,phyLocationRight,phyLocationLeft,cfsloc,Port_Dest, newlocation " +
            "FROM stuffitem " + Filter;

            return OpenTable("STUFFITEM", SQL, ref this.dsUser);
        }
        
        public bool OpenStuffItemLoc(string Filter)
        {
            String SQL;
            // The inner join keeps only items whose header exists with the same refno and
            // vesselID. The trader join also requires ah_code to be non-null, so an account holder
            // without that code leaves acctName null while the row still appears.
            SQL = "SELECT  i.refno,h.doc_no, i.scn,h.acctHolder, rta.short_name as acctName, mv.vsl_name,  i.cycleno, " +
                    "i.containerno, i.newlocation, tempLocation as New_Location, i.location, i.[size], i.operator, " +
                    "h.shipAgent, h.stuffon,  h.completedon, h.exporter FROM stuffitem i INNER JOIN" +
                    "           stuffhdr h ON i.refno = h.refno AND i.vesselID = h.vesselID " +
                    "Left Outer Join BrinenoEgateway.dbo.master_vessel mv On mv.vsl_id = h.vesselID  "+
                    "Left Outer Join BrinenoRefTable.dbo.ref_trader_profile rta On rta.trader_code = h.AcctHolder And ah_code is not null " +
                    Filter + "  Order By h.submitOn DESC, h.scn";
                    // Filter is placed before the ORDER BY, so it must be a WHERE clause or empty.
                    // Rows come newest submitOn first, then by scn.
                    SQL = SQL.Replace("BrinenoEgateway", sGateWay);
                    SQL = SQL.Replace("BrinenoRefTable", sreftbl);
            return OpenTable("STUFFITEM", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Loads the export header refno for one SCN into EXPORTHDR. The SCN is escaped, so a quote
        /// inside it cannot end the literal.
        /// </summary>
        public bool OpenSKEHeader(string SCN)
        {
            String SQL;
            SQL = "SELECT refno, SCN from ExportHdr Where SCN='" + EscapeSqlValue(SCN) + "'";

            return OpenTable("EXPORTHDR", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Returns true only when the query succeeds and finds at least one item row for this refno
        /// and SCN. A failed query and an empty result both give false.
        /// </summary>
        public bool GetContItem(string refNo, string SCN)
        {
            bool isOK = false;
            string SQL;
            SQL = "SELECT refno AS c FROM stuffitem WHERE refno = '" + EscapeSqlValue(refNo) + "' AND scn = '" + EscapeSqlValue(SCN) + "'";
            
            isOK = OpenTable("itm", SQL, ref this.dsUser);
            if (isOK)
            {
                // Reads the itm table by name right after OpenTable. The count therefore reflects
                // the rows OpenTable left in that table for this query.
                if (dsUser.Tables["itm"].Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;            
        }

        //Cancel Stuffing
        public bool OpenStuffContLoc(string Filter)
        {
            String SQL;
            // The inner join to contCurrentCY on cycle number and container keeps only items that
            // have a current yard record, which supplies the shipAgent and mode values used when
            // cancelling. The header join uses refno only.
            SQL = "SELECT i.refno, i.vesselID, mv.vsl_name, h.doc_no, i.scn, i.containerno, i.location, " +
                "c.shipAgent,i.size, i.contstatus, i.cycleno,c.mode " +
                "FROM stuffitem i INNER JOIN " +
               "contCurrentCY c ON i.cycleno = c.cycleno AND i.containerno = c.containerno " +
               "LEFT OUTER JOIN stuffhdr h ON i.refno=h.refno " +
               "Left Outer Join BrinenoEgateway.dbo.master_vessel mv On mv.vsl_Id = i.vesselID " + Filter;
            SQL = SQL.Replace("BrinenoEgateway", sGateWay);
            return OpenTable("CANCELSTUFF", SQL, ref this.dsUser);
        }

        /// <summary>
        /// Loads one job for printing in two steps: its header into stuffingHdr, then its items
        /// with tariff data into stuffingItm. The item query runs only when the header query
        /// succeeds.
        /// </summary>
        public bool LoadStuffTb(string sRef, string sSCN)
        {
            string SQL;
            bool isOK = false;
            SQL = "select distinct refNo,SCN,t.trader_name as agent,voy_no as voyNo,vsl_name as vesselName,stuffon,remark, "+
                "t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent, completedOn as voucherDate " +
                "   from stuffHdr i "+
                "left outer join KPCEGATEWAY.dbo.master_scn s "+
                "on i.scn = s.internal_scn " +
                " left outer join KPCREFTABLE.dbo.ref_trader_profile t "+
                "on t.trader_code =shipAgent " +
                "LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 " +
                "ON t1.trader_code = AcctHolder " +
                 " where i.refNo='" + EscapeSqlValue(sRef) + "' and SCN='" + EscapeSqlValue(sSCN) + "'";

            SQL = SQL.Replace("KPCEGATEWAY", sGateWay);
            SQL = SQL.Replace("KPCREFTABLE", sreftbl);
            // The header query joins master_scn on internal_scn and the trader profile twice, once
            // for the agent name and once for the account holder code and name.
            if (OpenTable("stuffingHdr", SQL, ref this.dsUser))
            {
                //Load From DataSet into DataTable
                SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, "+
                 " s.cargoDesc AS cargo_type, c.status as contStatus ," +
                 "cd.tariff_code, cd.rate ,cd.descr " +
                 "from stuffItem s " +
                 " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on" +
                 "(s.cargotype = ccd.code) " +
                 " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on" +
                 "((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                 " left outer join contCurrentCY c ON s.containerno = c.containerno " +
                " where s.refNo='" + EscapeSqlValue(sRef) + "' and s.scn='" + EscapeSqlValue(sSCN) + "'";
                SQL = SQL.Replace("KPCREFTABLE", sreftbl);
                // Items pick a tariff row where either of the cargo's two charge codes matches and
                // the container size matches. A cargo whose two codes both match a tariff of that
                // size gives two rows for the same container.
                isOK = OpenTable("stuffingItm", SQL, ref this.dsUser);
            }
            else
                isOK = false;
            return isOK;
        }
        /// <summary>
        /// Same two-step load as LoadStuffTb, but for every completed job. Filter is appended after
        /// the completedOn condition, so it must start with AND or be empty. Filter1 must be the
        /// whole WHERE clause for the item query.
        /// </summary>
        public bool LoadStuffVoucher(string Filter, string Filter1)
        {
            string SQL;
            bool isOK = false;
            // Header rows carry agent and account-holder names from two separate trader-profile
            // joins. completedOn also comes back aliased as voucherDate.
            SQL = "select distinct refNo,SCN,t.trader_name as agent,voy_no as voyNo,vsl_name as vesselName,stuffon,remark, " +
                "t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent, completedOn as voucherDate " +
                "   from stuffHdr i " +
                "left outer join KPCEGATEWAY.dbo.master_scn s " +
                "on i.scn = s.internal_scn " +
                " left outer join KPCREFTABLE.dbo.ref_trader_profile t " +
                "on t.trader_code =shipAgent " +
                "LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 " +
                "ON t1.trader_code = AcctHolder " +
                " where (i.completedOn Is Not Null Or i.completedOn <> Null) " + Filter;

            SQL = SQL.Replace("KPCEGATEWAY", sGateWay);
            SQL = SQL.Replace("KPCREFTABLE", sreftbl);
            // When the header load fails, the item query is not run and false is returned. Tables
            // loaded earlier under the same names stay as they were.
            if (OpenTable("stuffingHdr", SQL, ref this.dsUser))
            {
                //Load From DataSet into DataTable
                SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, " +
                 " s.cargoDesc AS cargo_type, c.status as contStatus , " +
                 " cd.tariff_code, " +
                 " cd.rate ,cd.descr  " +
                 " from stuffItem s " +
                 " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on " +
                 " (s.cargotype = ccd.code) " +
                 " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on " +
                 " ((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                 " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;

                SQL = SQL.Replace("KPCREFTABLE", sreftbl);
                isOK = OpenTable("stuffingItm", SQL, ref this.dsUser);
            }
            else
                isOK = false;
            return isOK;
        }

        /// <summary>
        /// Same as LoadStuffVoucher except that the header also returns the agent's trader_code as
        /// agentcode, and the item's contStatus comes from stuffItem itself instead of the yard
        /// record.
        /// </summary>
        public bool LoadStuffVoucherUrgent(string Filter, string Filter1)
        {
            string SQL;
            bool isOK = false;
           // Filter must begin with AND or a space, because it is concatenated directly after the
           // completedOn condition.
           SQL = "select distinct refNo,SCN, t.trader_code as agentcode, t.trader_name as agent,voy_no as voyNo,vsl_name as vesselName,stuffon,remark, " +
                "t1.ah_code AS AcctHolder, t1.trader_name AS ah_name, doc_no, urgent, completedOn as voucherDate " +
                "from stuffHdr i " +
                "left outer join KPCEGATEWAY.dbo.master_scn s " +
                "on i.scn = s.internal_scn " +
                " left outer join KPCREFTABLE.dbo.ref_trader_profile t " +
                "on t.trader_code =shipAgent " +
                "LEFT OUTER JOIN KPCREFTABLE.DBO.REF_TRADER_PROFILE t1 " +
                "ON t1.trader_code = AcctHolder " +
                 " where (i.completedOn Is Not Null Or i.completedOn <> Null) " + Filter;

            SQL = SQL.Replace("KPCEGATEWAY", sGateWay);
            SQL = SQL.Replace("KPCREFTABLE", sreftbl);            

            if (OpenTable("stuffingHdr", SQL, ref this.dsUser))
            {
                //Load From DataSet into DataTable
                SQL = "select s.refno, s.SCN,s.containerno as contNo, s.size as contSize, s.marking as cargoMarking, " +
                " s.cargoDesc AS cargo_type, s.contStatus as contStatus, " +
                " cd.tariff_code, cd.rate, cd.descr " +
                " from stuffItem s  left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on " +
                " (s.cargotype = ccd.code) " +
                " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code cd on " +
                " ((ccd.chrgcode = cd.code or ccd.ChrgCode4 = cd.code) and s.size = cd.size) " +
                " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;                
               
                SQL = SQL.Replace("KPCREFTABLE", sreftbl);
                isOK = OpenTable("stuffingItm", SQL, ref this.dsUser);
            }
            else
                isOK = false;
            return isOK;
        }

        /// <summary>
        /// Shapes completed headers into the StuffVouHdr column names, so the rows in stuffingHdr2
        /// line up with the source columns bound by SetSTUFFVOUHDRSqlCmdParameter.
        /// </summary>
        public bool LoadStuffVoucherGenerateHdr(string Filter)
        {
            string SQL;
            bool isOK = false;
            // refno becomes VoucherNo and doc_no becomes RefNo. TtlAmount starts at 0 and both By
            // columns start blank, so totals and user names have to be filled in on the rows
            // before they are saved.
            SQL = "SELECT DISTINCT refno AS VoucherNo, scn AS SCN, doc_no AS RefNo, AcctHolder AS AccountNo, t1.ah_code AS AccountCode, 0 AS TtlAmount, completed AS Vouchered, completedon AS VoucheredOn, '' AS VoucheredBy, printed AS VouPrinted," +
                "printedOn AS VouPrintedOn, '' AS VouPrintedBy, transferdate AS TransferedOn, transfer_ipms AS Tranfered, transferby AS TranferedBy, urgent AS Urgent, shipAgent AS ShipAgent, remark AS Remark " +
                "FROM stuffHdr i " +
                "LEFT OUTER JOIN KPCEGATEWAY.dbo.master_scn s " +
                "ON i.scn = s.internal_scn " +
                "LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t " +
                "ON t.trader_code =shipAgent " +
                "LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 " +
                "ON t1.trader_code = AcctHolder " +
                "WHERE (i.completedOn IS NOT NULL OR i.completedOn <> NULL)" + Filter; 

            SQL = SQL.Replace("KPCEGATEWAY", sGateWay);
            SQL = SQL.Replace("KPCREFTABLE", sreftbl);
            // Filter is joined right after the closing parenthesis with no space, so it must start
            // with a space, as in " AND scn='X'".
            if (OpenTable("stuffingHdr2", SQL, ref this.dsUser))
            {
                isOK = true;
            }
            else
                isOK = false;
            return isOK;
        }

        /// <summary>
        /// Loads item and tariff rows into stuffingItm2, adding the tariff's code column that the
        /// other voucher item queries leave out. Filter must be a full WHERE clause.
        /// </summary>
        public bool LoadStuffVoucherGenerateItm(string Filter)
        {
            string SQL;
            bool isOK = false;
            // Uses the same dual charge-code and size match as LoadStuffTb, so one container can
            // appear once per matching tariff row.
            SQL = "SELECT s.refno, s.SCN,s.containerno AS contNo, s.size AS contSize, s.marking AS cargoMarking, " +
                "s.cargoDesc AS cargo_type, s.contStatus AS contStatus, cd.tariff_code, cd.rate, cd.descr, cd.code AS code " +
                "FROM stuffItem s " +
                "LEFT OUTER JOIN KPCREFTABLE.dbo.OPR_Cargo ccd ON " +
                "(s.cargotype = ccd.code) " +
                "LEFT OUTER JOIN KPCREFTABLE.dbo.Ref_Tariff_Code cd ON " +
                "((ccd.chrgcode = cd.code OR ccd.ChrgCode4 = cd.code) AND s.size = cd.size) " +
                "LEFT OUTER JOIN contCurrentCY c ON s.containerno = c.containerno " + Filter;

            SQL = SQL.Replace("KPCREFTABLE", sreftbl);
            OpenTable("stuffingItm2", SQL, ref this.dsUser);
            if (OpenTable("stuffingItm2", SQL, ref this.dsUser))
            {
                isOK = true;
            }
            else
                isOK = false;
            return isOK;
        }
        /// <summary>
        /// Prices each container with the tariff rows of type URG for its size. Every matching row
        /// adds a line, and a container with no match keeps null tariff columns.
        /// </summary>
        public bool LoadUrgentCharge(string Filter1)
        {
            string SQL;
            bool isOK = false;
            //Load From DataSet into DataTable
            SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, " +
             " s.cargoDesc AS cargo_type, c.status as contStatus , " +
             " cd.tariff_code, cd.rate ,cd.descr  " +
             " from stuffItem s " +
             " LEFT OUTER JOIN  BRINENORefTable.dbo.Ref_Tariff_Code cd " +
             " ON s.[size] = cd.[size] AND cd.type = 'URG' " +

             " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;

            // Only the reference-database prefix is replaced. This query reaches no gateway table.
            SQL = SQL.Replace("BRINENORefTable", sreftbl);
            isOK = OpenTable("stuffingItm_1", SQL, ref this.dsUser);
            return isOK;
        }

        /// <summary>
        /// Looks up the urgent rate per customer: a Ref_UrgentStuffing row must match the container
        /// size and the header's shipAgent. The header is joined on refno alone.
        /// </summary>
        public bool LoadStuffUrgentChargeCustTariff(string Filter1)
        {
            string SQL;
            bool isOK = false;
            // All four urgent-charge loaders write to stuffingItm_1, so callers work with one of
            // these result sets at a time.
            SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, " +
                " s.cargoDesc AS cargo_type, s.contStatus as contStatus, " +
                " cd.tariff as tariff_code, cd.rate , " +
                " cd.Description AS descr " +
                " from stuffItem s INNER JOIN stuffHdr sh on s.refno=sh.refno " +
                " LEFT OUTER JOIN  BrinenoRefTable.dbo.Ref_UrgentStuffing cd " +
                " ON s.[size] = cd.[size] AND sh.shipAgent = cd.customer " +
                " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;

            SQL = SQL.Replace("BrinenoRefTable", sreftbl);
            isOK = OpenTable("stuffingItm_1", SQL, ref this.dsUser);
            return isOK;
        }

        /// <summary>
        /// Identical to LoadStuffUrgentChargeCustTariff, except that it also returns the tariff
        /// row's code column.
        /// </summary>
        public bool LoadStuffUrgentChargeCustTariff2(string Filter1)
        {
            string SQL;
            bool isOK = false;
            SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize,s.marking as cargoMarking, " +
                " s.cargoDesc AS cargo_type, s.contStatus as contStatus, " +
                " cd.tariff as tariff_code, cd.rate , " +
                " cd.Description AS descr, cd.code " +
                " from stuffItem s INNER JOIN stuffHdr sh on s.refno=sh.refno " +
                " LEFT OUTER JOIN  BrinenoRefTable.dbo.Ref_UrgentStuffing cd " +
                " ON s.[size] = cd.[size] AND sh.shipAgent = cd.customer " +
                " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;

            SQL = SQL.Replace("BrinenoRefTable", sreftbl);
            isOK = OpenTable("stuffingItm_1", SQL, ref this.dsUser);
            return isOK;
        }

        /// <summary>
        /// Urgent charge by size from Ref_Tariff_Code rows of type UGTST. It returns the tariff
        /// code column and takes contStatus from stuffItem.
        /// </summary>
        public bool LoadStuffUrgentCharge(string Filter1)
        {
            string SQL;
            bool isOK = false;
            //Load From DataSet into DataTable
            SQL = "select s.refno,s.SCN,s.containerno as contNo, s.size as contSize, s.marking as cargoMarking, " +
             " s.cargoDesc AS cargo_type, s.contStatus as contStatus, cd.tariff_code, cd.rate, cd.descr, cd.code " +
             " from stuffItem s " +
             " LEFT OUTER JOIN  BrinenoRefTable.dbo.Ref_Tariff_Code cd " +
             " ON s.[size] = cd.[size]  AND cd.type = 'UGTST' " +

             " left outer join contCurrentCY c ON s.containerno = c.containerno " + Filter1;
            SQL = SQL.Replace("BrinenoRefTable", sreftbl);
            isOK = OpenTable("stuffingItm_1", SQL, ref this.dsUser);
            return isOK;
        }
        //Save File Into Database File
        public bool UpdateTable(string TableName)
        {
            // Pushes the named dsUser table through whatever commands the adapter holds at that
            // moment. The matching Set...SqlCommand call must come first, or another table's SQL
            // will run.
            bool isSuccess = false;
            try
            {
                this.ad.Update(this.dsUser, TableName);
                isSuccess = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// Maps a table name to its command setup and saves it. The name is trimmed and upper-cased
        /// only for the switch, so " stuffinghdr " selects the header commands while the original
        /// string is passed on for the table lookup.
        /// </summary>
        public bool UpdateDB(string TableName)
        {
            bool isSuccess = false;
            try
            {
                // Recognized names: STUFFINGHDR, STUFFINGITEM and STUFFVOUHDR. The first two match
                // the tables loaded by OpenStuffingHeader and OpenStuffingItem.
                switch (TableName.Trim().ToUpper())
                {
                    case "STUFFINGHDR":
                        SetSTUFFHDRSqlCommand();

                        // UpdateTable here is the inherited three-argument overload, not the
                        // one-argument method above. When it fails, its error text is copied
                        // across through GetErrorMsg.
                        if (UpdateTable(TableName, ref this.ad, ref this.dsUser))
                            isSuccess = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;

                        
                    case "STUFFINGITEM":
                        SetSTUFFItemSqlCommand();

                        if (UpdateTable(TableName, ref this.ad, ref this.dsUser))
                            isSuccess = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;

                    case "STUFFVOUHDR":
                        SetSTUFFVOUHDRSqlCommand();

                        if (UpdateTable(TableName, ref this.ad, ref this.dsUser))
                            isSuccess = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;
                    
                    default:
                        // An unknown name raises an exception that the catch below turns into the
                        // message "<name> Not Exist!" and a false result.
                        throw new Exception(TableName + " Not Exist!");
                }  
                this.ad.Update(this.dsUser, TableName);
                isSuccess = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return isSuccess;
        }

        /// <summary>
        /// Same body as UpdateTable(string): it runs the adapter with the commands currently set,
        /// and which of them run depends on each row's state, not on this method's name.
        /// </summary>
        public bool InsertTable(string TableName)
        {
            bool isSuccess = false;
            try
            {
                this.ad.Update(this.dsUser, TableName);
                isSuccess = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return isSuccess;
        }


        /// <summary>
        /// Handles voucher saves only: STUFFVOUHDR sets the header commands and STUFFVOUITM the
        /// line commands before the inherited UpdateTable runs. Each case catches its own errors,
        /// so one failure sets the message and leaves the result false.
        /// </summary>
        public bool InsertDB(string TableName)
        {
            bool isSuccess = false;
            try
            {
                // Case-insensitive match on the trimmed name. StuffVouHdr and StuffVouItm, the
                // names used by the voucher Open methods, both match.
                switch (TableName.Trim().ToUpper())
                {
                    case "STUFFVOUHDR":
                        try
                        {
                            SetSTUFFVOUHDRSqlCommand();

                            // isSuccess becomes true only when the inherited save reports success,
                            // and otherwise the base error text is kept.
                            if (UpdateTable(TableName, ref this.ad, ref this.dsUser))
                                isSuccess = true;
                            else
                                SetErrorMsg = GetErrorMsg;
                        }
                        catch (Exception e)
                        { SetErrorMsg = e.Message; }

                        break;

                    case "STUFFVOUITM":
                        try
                        {
                            SetSTUFFVOUITMSqlCommand();

                            if (UpdateTable(TableName, ref this.ad, ref this.dsUser))
                                isSuccess = true;
                            else
                                SetErrorMsg = GetErrorMsg;
                        }
                        catch (Exception e)
                        { SetErrorMsg = e.Message; }
                        break;                  

                    default:
                        // Any other table name ends up in the outer catch as "<name> Not Exist!"
                        // and returns false.
                        throw new Exception(TableName + " Not Exist!");
                }
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return isSuccess;
        }

        //2012014
        public bool ChkStuffContCFS(string refNo)
        {
            // Asks whether the job's containers pass the procedure's CFS check, with the answer
            // returned through the @Valid output bit.
            System.Data.SqlClient.SqlCommand cmd = new SqlCommand();
            cmd.Parameters.Add(new SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 20, "refno"));            
            cmd.Parameters.Add(new SqlParameter("@Valid", System.Data.SqlDbType.Bit, 1, "Valid"));

            cmd.Parameters["@refno"].Value = refNo;            
            cmd.Parameters["@Valid"].Value = false;
            cmd.Parameters["@Valid"].Direction = System.Data.ParameterDirection.Output;

            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            cmd.CommandText = "dbo.UDF_CheckStuffContCFSIsValid";

            cmd.Connection = this.GetConnection;
            bool IsValid = false;
            try
            {
                cmd.ExecuteScalar();
                // If the procedure leaves @Valid as DBNull, the cast throws and the method returns
                // false with the message stored. A genuine "not valid" and an error therefore look
                // the same to the caller.
                IsValid = (Boolean)cmd.Parameters["@Valid"].Value;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return IsValid;
        }

        /// <summary>
        /// Same as UpdateTable(string). It is meant to follow SetstuffSqlCommand, which gives the
        /// adapter only the transfer-flag update.
        /// </summary>
        public bool UpdateTB(string TableName)
        {
            bool isSuccess = false;
            try
            {
                this.ad.Update(this.dsUser, TableName);
                isSuccess = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return isSuccess;
        }
        
        //2012014
        public Boolean OpenStuffHdrTB(string sscn, string srefno)
        {
            // Builds the transfer header for one job. The inner joins require a master_scn row
            // matching scn_no and at least one item, so a job with no items returns no row.
            string SQL = null;
            // ttlamt sums the matched tariff rate over all item rows, with 0 when none match. For
            // example, two containers each matched to a rate of 100 give 200.
            SQL = "select sh.refno, sh.completedon, ms.berth_no, t.AH_code as AcctHolder, sh.scn, "+
                " ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby, isnull(sum(td.rate), 0) as ttlamt from Stuffhdr sh inner join KPCEGATEWAY.dbo.master_scn ms on sh.scn = ms.scn_no "+
                " inner join Stuffitem si on sh.scn = si.scn and sh.refno=si.refno "+
                " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code ) "+
                " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on ( si.cargotype = ccd.code ) "+
                " left outer join KPCREFTABLE.dbo.Ref_Tariff_Code td on (( ccd.chrgcode = td.code or ccd.chrgcode4 = td.code) and si.size = td.size) "+
                " where sh.scn = '" + EscapeSqlValue(sscn) + "' and sh.refno = '" + EscapeSqlValue(srefno) + "' group by sh.refno, sh.completedon, ms.berth_no, t.AH_code, "+
                " sh.scn, ms.vsl_id, sh.transfer_ipms, sh.transferdate, sh.transferby ";

            SQL = SQL.Replace("KPCEGATEWAY", sGateWay);
            SQL = SQL.Replace("KPCREFTABLE", sreftbl);

            // On failure this method shows the base error text through GeneralError itself before
            // returning false, unlike the other Open methods, which only return false.
            if (!this.OpenTable("STUFFHDR_TR", SQL, ref this.dsUser))
            {
                ra.StandardUI.raMsgBox.GeneralError(this.GetErrorMsg, "");
                return false;
            }
            return true;
        }

        //2012014
        public Boolean OpenstuffItemTB(string sscn, string srefno)
        {
            // Groups one job's items by tariff parts, rate and cargo type, so each row is one
            // charge with its container count.
            string SQL = null;

            // The tariff code is split into its first 4 and last 3 characters, with '0000' and
            // '000' when it is null. For example, "ABCDEFG" gives trf_code "ABCD" and cc_code
            // "EFG". noCont counts the items in each group and amt sums their rates.
            SQL = "select sh.refno, sh.completedon, t.AH_code as AcctHolder, td.cc_code, td.trf_code, "+
                " isnull(td.rate, 0) as rate, isnull(sum(td.rate), 0) as amt , count(si.cargotype) as noCont "+
                " from Stuffitem si "+
                " left outer join (select refno, completedon, AcctHolder, scn from Stuffhdr) sh on sh.scn = si.scn and sh.refno=si.refno "+
                " left outer join KPCREFTABLE.dbo.OPR_Cargo ccd on ( si.cargotype = ccd.code ) "+
                " left outer join (select code, size, rate, "+ 
                " isnull(left(tariff_code,4), '0000') as trf_code, "+
                " isnull(right(tariff_code,3), '000') as cc_code from KPCREFTABLE.dbo.Ref_Tariff_Code) td on ( "+
                " ( ccd.chrgcode = td.code or ccd.chrgcode4 = td.code) and si.size = td.size) " +
                " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code ) "+
                " where  sh.scn = '" + EscapeSqlValue(sscn) + "' and sh.refno = '" + EscapeSqlValue(srefno) + "' "+
                " group by sh.refno, sh.completedon, t.AH_code,  td.cc_code, td.trf_code, rate ,si.cargotype";


            SQL = SQL.Replace("KPCREFTABLE", sreftbl);

            // Loads the result into STUFFITEM_TR and reports a failure through GeneralError, the
            // same way OpenStuffHdrTB does.
            if (!this.OpenTable("STUFFITEM_TR", SQL, ref this.dsUser))
            {
                ra.StandardUI.raMsgBox.GeneralError(this.GetErrorMsg, "");
                return false;
            }
            return true;
            
        }
        //2012014
        public void SetstuffSqlCommand()
        {
            // Writes only the transfer flag, the transfer date and the user back to Stuffhdr,
            // matched on SCN and refno. The insert and delete commands are left as they were.
            this.cmdUpdate.CommandText = "UPDATE Stuffhdr SET transfer_ipms=@transfer_ipms, transferdate=@transferdate, transferby=@transferby where scn=@SCN and refno=@refno ";

            SetstuffSqlCmdParameter(ref cmdUpdate);
            this.ad.UpdateCommand = this.cmdUpdate;
        }
        //2012014
        private void SetstuffSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            // Its source columns SCN, refno, transfer_ipms, transferdate and transferby are all
            // among the columns that OpenStuffHdrTB loads into STUFFHDR_TR.
            cmd.Connection = this.GetConnection;
            cmd.CommandType = System.Data.CommandType.Text;
            // Clearing before adding makes the shared update command carry only these five
            // parameters, whatever an earlier Set call bound to it.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SCN", System.Data.SqlDbType.NVarChar, 50, "SCN"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@refno", System.Data.SqlDbType.NVarChar, 50, "refno"));
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transfer_ipms", System.Data.SqlDbType.Bit, 1, "transfer_ipms"));            
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferdate", System.Data.SqlDbType.DateTime, 8, "transferdate"));            
            cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@transferby", System.Data.SqlDbType.NVarChar, 10, "transferby"));
            
        }

        
    }
}
