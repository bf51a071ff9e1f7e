/*
 * Loads change-status header and item rows into named tables of the dsUser DataSet, and writes
 * edited rows back through the shared adapter ad. Each Open/Load method builds a SELECT, sometimes
 * joining reference and gateway databases named in app settings, and hands it to the base
 * OpenTable. Writing back needs the matching Set...SqlCommand call first, because the insert,
 * update and delete commands are single reused objects and the last setup decides what ad runs;
 * UpdateDB does this pairing itself. Values placed inside quoted SQL literals go through SqlText
 * or SqlTextList, while Filter arguments are appended exactly as passed. Status changes themselves
 * run through two stored procedures in UpdateChangeStatusSqlCmd.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;


namespace SolvoRio.SyriTia.Operations.ChangeStatus
{
    /// <summary>
    /// GetConnection, OpenTable, the UpdateTable overload that takes an adapter, SetErrorMsg and
    /// GetErrorMsg all come from the base class; failures here are reported by setting SetErrorMsg
    /// and returning false rather than by throwing.
    /// </summary>
    public class ChgStatusSql : SolvoRio.MSSqlConnect.SqlBaseLib
    {
        public SqlDataReader dr;
        /// <summary>
        /// The three commands are created once and reused by every Set...SqlCommand method, which
        /// each rewrite their text and parameters, so they hold only the most recent setup.
        /// </summary>
        SqlCommand cmdDelete = new SqlCommand();
        SqlCommand cmdUpdate = new SqlCommand();
        SqlCommand cmdInsert = new SqlCommand();
        /// <summary>
        /// Its InsertCommand, UpdateCommand and DeleteCommand point at the shared commands above;
        /// every Update call writes dsUser through whichever set was assigned last.
        /// </summary>
        public SqlDataAdapter ad = new SqlDataAdapter();
        SqlDataAdapter adVH = new SqlDataAdapter();
        /// <summary>
        /// Every Open/Load method except Openhdr fills its result tables into this DataSet, and the
        /// update methods write back from it by table name.
        /// </summary>
        public DataSet dsUser = new DataSet("LocationCY");
        public DataSet dsUser2 = new DataSet("LocationCY");

        /// <summary>
        /// Uses DBFeGateway when it is set and non-empty, otherwise falls back to
        /// GatewaySqlDatabase; the value is spliced into queries as the database prefix of
        /// master_scn.
        /// </summary>
        string sGateWay = ((System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"] != "") && (System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"] != null)) ? System.Configuration.ConfigurationManager.AppSettings["DBFeGateway"] : System.Configuration.ConfigurationManager.AppSettings["GatewaySqlDatabase"];
        /// <summary>
        /// Same fallback for the reference database name, used as the prefix of the trader profile
        /// and tariff tables.
        /// </summary>
        string sreftbl = ((System.Configuration.ConfigurationManager.AppSettings["RefDatabase"] != "") && (System.Configuration.ConfigurationManager.AppSettings["RefDatabase"] != null)) ? System.Configuration.ConfigurationManager.AppSettings["RefDatabase"] : System.Configuration.ConfigurationManager.AppSettings["RefSqlDatabase"];

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, which C# concatenation then turns into an empty
        /// literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Takes several values already joined by "','" and escapes each one on its own, so the
        /// caller can wrap the result in ('...') for an IN list.
        /// </summary>
        private static string SqlTextList(string values)
        {
            if (values == null)
                return null;
            // Splitting on the separator first keeps the separator quotes intact: "R1','R'2"
            // splits into R1 and R'2, and rejoins as "R1','R''2".
            string[] items = values.Split(new string[] { "','" }, StringSplitOptions.None);
            return string.Join("','", Array.ConvertAll(items, new Converter<string, string>(SqlText)));
        }

        #region TB
        /// <summary>
        /// Points ad at CHGSTATUSHDR; it must run before writing that table, since the item setup
        /// reuses the same command objects and would otherwise leave item SQL in place.
        /// </summary>
        public void SetChgStatusHdrSqlCommand()
        {
            cmdInsert.CommandText = "INSERT INTO CHGSTATUSHDR(docRefNo,refno, scn, shipAgent, AcctHolder,importer, submiton, requiredon,  completedon, tonnage, measurement, no20, no40, remark,newstatus,oldstatus,completed,  contractor, printed, chargeable) VALUES (@docRefNo,@refno, @scn, @shipAgent, @AcctHolder,@importer, @submiton, @requiredon, @completedon, @tonnage, @measurement, @no20, @no40, @remark, @newstatus,@oldstatus,@completed, @contractor, @printed, @chargeable)";
            SetChgStatuHdrSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;

            // refno is left out of the SET list because it identifies the row; the second
            // statement in the batch copies the header's new scn onto all of its items with the
            // same refno.
            cmdUpdate.CommandText = " UPDATE CHGSTATUSHDR SET docRefNo=@docRefNo,scn=@scn,shipAgent=@shipAgent, importer=@importer, submiton=@submiton, requiredon=@requiredon,  completedon=@completedon, tonnage=@tonnage,measurement=@measurement,remark=@remark,newstatus=@newstatus,oldstatus=@oldstatus,completed=@completed, AcctHolder=@AcctHolder, contractor=@contractor,printed=@printed,chargeable=@chargeable WHERE refno=@refno ";
            cmdUpdate.CommandText += " UPDATE CHGSTATUSITEM SET scn=@scn WHERE refno=@refno ";
            SetChgStatuHdrSqlCmdParameter(ref cmdUpdate);
            ad.UpdateCommand = cmdUpdate;

            // The batch removes the header and all its items in one command, so deleting a header
            // row in dsUser also clears its items in the database.
            cmdDelete.CommandText = " DELETE from CHGSTATUSHDR WHERE refno=@refno ";
            cmdDelete.CommandText += " DELETE from CHGSTATUSITEM WHERE refno=@refno ";
            SetChgStatuHdrSqlCmdParameter(ref cmdDelete);
            ad.DeleteCommand = cmdDelete;
        }
        /// <summary>
        /// Each parameter takes its value from the DataRow column named last, so dsUser's
        /// CHGSTATUSHDR table must contain every one of these columns; delete and update use the
        /// same full list although they reference only some of it.
        /// </summary>
        private void SetChgStatuHdrSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            // Clearing first is required because the command objects are shared; without it a
            // second setup would add duplicate parameter names and the call would fail.
            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@docRefNo", SqlDbType.NVarChar, 30, "docRefNo"));
            cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@shipAgent", SqlDbType.NVarChar, 10, "shipAgent"));
            cmd.Parameters.Add(new SqlParameter("@importer", SqlDbType.NVarChar, 50, "importer"));
            cmd.Parameters.Add(new SqlParameter("@submiton", SqlDbType.DateTime, 8, "submiton"));
            cmd.Parameters.Add(new SqlParameter("@requiredon", SqlDbType.DateTime, 8, "requiredon"));
            cmd.Parameters.Add(new SqlParameter("@AcctHolder", SqlDbType.NVarChar, 10, "AcctHolder"));
            cmd.Parameters.Add(new SqlParameter("@completedon", SqlDbType.DateTime, 8, "completedon"));
            cmd.Parameters.Add(new SqlParameter("@tonnage", SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@measurement", SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new SqlParameter("@no20", SqlDbType.Int, 4, "no20"));
            cmd.Parameters.Add(new SqlParameter("@no40", SqlDbType.Int, 4, "no40"));
            cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 100, "remark"));
            cmd.Parameters.Add(new SqlParameter("@newstatus", SqlDbType.NVarChar, 100, "newstatus"));
            cmd.Parameters.Add(new SqlParameter("@oldstatus", SqlDbType.NVarChar, 100, "oldstatus"));
            cmd.Parameters.Add(new SqlParameter("@completed", SqlDbType.Bit, 1, "completed"));
            cmd.Parameters.Add(new SqlParameter("@contractor", SqlDbType.NVarChar, 10, "contractor"));
            cmd.Parameters.Add(new SqlParameter("@printed", SqlDbType.Bit, 1, "printed"));
            cmd.Parameters.Add(new SqlParameter("@chargeable", SqlDbType.Bit, 1, "chargeable"));
        }

        /// <summary>
        /// Points ad at CHGSTATUSITEM and replaces any header setup; items are keyed by refno plus
        /// containerno for update and delete.
        /// </summary>
        public void SetChgStatusItemSqlCommand()
        {
            // scn is written only on insert; later scn changes reach items through the header
            // update batch instead.
            cmdInsert.CommandText = "INSERT INTO CHGSTATUSITEM(refno, scn, cycleno, containerno, size, operator, location, tonnage, measurement, packinglistno, nopackage, packunit, cargotype, cargoDesc,marking,phyLocationRight,phyLocationLeft,contStatus,newcontStatus) VALUES (@refno2, @scn2, @cycleno,@containerno, @size, @operator, @location, @tonnage2, @measurement2, @packinglistno, @nopackage, @packunit, @cargotype, @cargoDesc,@marking,@phyLocationRight,@phyLocationLeft,@contStatus,@newcontStatus)";
            SetChgStatusItemSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;

            cmdUpdate.CommandText = "UPDATE CHGSTATUSITEM SET cycleno=@cycleno, size=@size, operator=@operator, location=@location, tonnage=@tonnage2, measurement=@measurement2, packinglistno=@packinglistno, nopackage=@nopackage, packunit=@packunit, cargotype=@cargotype, cargoDesc=@cargoDesc,marking=@marking,phyLocationRight=@phyLocationRight,phyLocationLeft=@phyLocationLeft,contStatus=@contStatus,newcontStatus=@newcontStatus WHERE refno=@refno2 and containerno=@containerno";
            SetChgStatusItemSqlCmdParameter(ref cmdUpdate);
            ad.UpdateCommand = cmdUpdate;

            cmdDelete.CommandText = "DELETE from CHGSTATUSITEM WHERE refno=@refno2 and containerno=@containerno ";
            SetChgStatusItemSqlCmdParameter(ref cmdDelete);
            ad.DeleteCommand = cmdDelete;
        }
        /// <summary>
        /// The parameters ending in 2 still read the plain refno, scn, tonnage and measurement
        /// columns of the row.
        /// </summary>
        private void SetChgStatusItemSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@refno2", SqlDbType.NVarChar, 10, "refno"));
            cmd.Parameters.Add(new SqlParameter("@scn2", SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@cycleno", SqlDbType.NVarChar, 10, "cycleno"));
            cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@size", SqlDbType.Int, 4, "size"));
            cmd.Parameters.Add(new SqlParameter("@contStatus", SqlDbType.NVarChar, 3, "contStatus"));
            cmd.Parameters.Add(new SqlParameter("@newcontStatus", SqlDbType.NVarChar, 3, "newcontStatus"));
            cmd.Parameters.Add(new SqlParameter("@operator", SqlDbType.NVarChar, 10, "operator"));
            cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 10, "location"));
            cmd.Parameters.Add(new SqlParameter("@phyLocationRight", SqlDbType.NVarChar, 10, "phyLocationRight"));
            cmd.Parameters.Add(new SqlParameter("@phyLocationLeft", SqlDbType.NVarChar, 10, "phyLocationLeft"));
            cmd.Parameters.Add(new SqlParameter("@tonnage2", SqlDbType.Float, 8, "tonnage"));
            cmd.Parameters.Add(new SqlParameter("@measurement2", SqlDbType.Float, 8, "measurement"));
            cmd.Parameters.Add(new SqlParameter("@packinglistno", SqlDbType.NVarChar, 15, "packinglistno"));
            cmd.Parameters.Add(new SqlParameter("@nopackage", SqlDbType.Int, 4, "nopackage"));
            cmd.Parameters.Add(new SqlParameter("@packunit", SqlDbType.NVarChar, 3, "packunit"));
            cmd.Parameters.Add(new SqlParameter("@cargotype", SqlDbType.NVarChar, 10, "cargotype"));
            cmd.Parameters.Add(new SqlParameter("@cargoDesc", SqlDbType.NVarChar, 50, "cargoDesc"));
            cmd.Parameters.Add(new SqlParameter("@marking", SqlDbType.NVarChar, 100, "marking"));
        }

        /// <summary>
        /// Resets a command to the shared connection, text mode and an empty parameter list without
        /// setting any SQL.
        /// </summary>
        private void clear(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Clear();
        }

        /// <summary>
        /// Runs one of two stored procedures for a status change and returns true only if it
        /// executes without an exception, with the message saved in SetErrorMsg otherwise.
        /// </summary>
        public bool UpdateChangeStatusSqlCmd(string EditMode, string scn, string refno, string Status, DateTime ChangeOn)
        {
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10, "scn"));
            sqlCmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 10, "refno"));
            sqlCmd.Parameters.Add(new SqlParameter("@newStatus", SqlDbType.NVarChar, 3, "newStatus"));
            sqlCmd.Parameters.Add(new SqlParameter("@changeOn", SqlDbType.DateTime, 8, "changeOn"));

            sqlCmd.Parameters["@scn"].Value = scn;
            sqlCmd.Parameters["@refno"].Value = refno;
            sqlCmd.Parameters["@newStatus"].Value = Status;
            sqlCmd.Parameters["@changeOn"].Value = ChangeOn;
            // The four parameter values are set directly here, so the source column names given to
            // them play no part in this call.
            sqlCmd.CommandType = CommandType.StoredProcedure;

            // EditMode is compared case-sensitively and must not be null, since Equals runs before
            // the try block; any other value leaves CommandText empty, so execution fails and
            // false is returned.
            if (EditMode.Equals("INSERT"))
                sqlCmd.CommandText = "dbo.UDF_ChangeContStatus_Insert";
            else if (EditMode.Equals("CANCEL"))
                sqlCmd.CommandText = "dbo.UDF_ChangeContStatus_Cancel";


            sqlCmd.Connection = GetConnection;
            bool blnFlag = false;
            try
            {
                sqlCmd.ExecuteNonQuery();
                blnFlag = true;
            }
            catch (Exception Err)
            {
                SetErrorMsg = Err.Message;
            }
            return blnFlag;
        }


        #endregion

        #region OPEN DB
        /// <summary>
        /// Filter is appended right after the joins, so it must start with its own WHERE clause, or
        /// be empty for all headers; rows come back newest refno first.
        /// </summary>
        public bool OpenChgStatusHdr(string Filter)
        {
            string strBuilder = "SELECT chs.docRefNo,chs.refno, chs.scn, chs.shipAgent, rtf.short_name as Agent, chs.AcctHolder, rta.short_name as AccHolder,";
            strBuilder = strBuilder + "chs.submiton, chs.requiredon, chs.completedon, chs.oldStatus, chs.newStatus, ";
            strBuilder = strBuilder + "chs.tonnage, chs.no20, chs.no40,chs.measurement,chs.importer, chs.remark, chs.completed, chs.contractor,chs.printed,chs.chargeable, ";
            strBuilder = strBuilder + "chs.transfer_ipms, chs.transferdate, chs.transferby ";
            strBuilder = strBuilder + "FROM CHGSTATUSHDR chs ";
            // Left joins keep headers whose agent or account holder has no profile; Agent and
            // AccHolder are then null.
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rtf ";
            strBuilder = strBuilder + "On rtf.trader_code = chs.shipAgent ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rta ";
            strBuilder = strBuilder + "On rta.trader_code = chs.AcctHolder ";

            strBuilder = strBuilder + Filter;
            strBuilder = strBuilder + " Order By chs.refno desc";
            return OpenTable("CHGSTATUSHDR", strBuilder, ref dsUser);
        }

        /// <summary>
        /// Loads full rows with no joins into table CHGSTATUSHDR2; Filter follows the same rule as
        /// above and must bring its own WHERE.
        /// </summary>
        public bool OpenChgStatusHdr2(string Filter)
        {
            string strBuilder = "select * from CHGSTATUSHDR ";
            strBuilder = strBuilder + Filter;
            return OpenTable("CHGSTATUSHDR2", strBuilder, ref dsUser);
        }

        /// <summary>
        /// Loads every item of one reference into table CHGSTATUSITEM, the same table name that
        /// both OpenChgStatusItem overloads use.
        /// </summary>
        public bool OpenChgStatusItemWithRef(string Refno)
        {
            string strBuilder = @"SELECT refno, scn, cycleno, containerno,contstatus, size, operator, location, tonnage, measurement,
                             packinglistno, nopackage, packunit, cargotype, cargoDesc,newcontstatus,phyLocationRight,phyLocationLeft,marking "
                            + " FROM chgstatusitem "
                            + " WHERE refno='" + SqlText(Refno) + "'";
            return OpenTable("CHGSTATUSITEM", strBuilder, ref dsUser);
        } 

        /// <summary>
        /// Narrows to a single container of one reference; both values are escaped into quoted
        /// literals.
        /// </summary>
        public bool OpenChgStatusItem(string Refno, string ContainerNo)
        {
            string strBuilder = @"SELECT refno, scn, cycleno, containerno,contstatus, size, operator, location, tonnage, measurement,
                             packinglistno, nopackage, packunit, cargotype, cargoDesc,newcontstatus,phyLocationRight,phyLocationLeft,marking "
                            + " FROM chgstatusitem "
                            + " WHERE refno='" + SqlText(Refno) + "' AND containerno='" + SqlText(ContainerNo) + "'";
            return OpenTable("CHGSTATUSITEM", strBuilder, ref dsUser);
        }

        /// <summary>
        /// DISTINCT collapses duplicate name/code/short-name combinations, and rows are sorted by
        /// trader name for display.
        /// </summary>
        public bool OpenTrader()
        {
            string strBuilder="Select distinct Trader_Name as Name,Trader_Code as Code,Short_Name from " + sreftbl + ".dbo.REF_TRADER_PROFILE order by Trader_name" ;
            return OpenTable("TRADER", strBuilder, ref dsUser);
        }

        /// <summary>
        /// Filter here is a bare condition: an empty string loads all items, anything else gets "
        /// Where " put in front of it.
        /// </summary>
        public bool OpenChgStatusItem(string Filter)
        {
            Filter = (Filter == "") ? Filter : " Where " + Filter;
            string strBuilder = @"SELECT refno, scn, cycleno, containerno,contstatus, size, operator, location, tonnage, measurement,
                             packinglistno, nopackage, packunit, cargotype, cargoDesc,newcontstatus,phyLocationRight,phyLocationLeft,marking "
                            + " FROM chgstatusitem "
                            + Filter;
            return OpenTable("CHGSTATUSITEM", strBuilder, ref dsUser);
        }

        /// <summary>
        /// Loads one reference for printing in two steps: the header with agent, account holder and
        /// vessel details first, then its items with tariff rates only if the header load
        /// succeeded.
        /// </summary>
        public bool LoadChgStatusTb(string sRef)
        {
            string strBuilder = "";
            bool isValid = false;
            strBuilder = "SELECT chs.docrefno,chs.refNo, chs.SCN, chs.shipAgent, rtf.short_name as Agent, rta.ah_code as AcctHolder, rta.trader_name as ah_name, ";
            strBuilder = strBuilder + "chs.completedon as voucherDate, ms.vsl_name as vesselName, ms.voy_no as voyNo, chs.remark ";
            strBuilder = strBuilder + "FROM CHGSTATUSHDR chs ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rtf ";
            strBuilder = strBuilder + "On rtf.trader_code = chs.shipAgent ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rta ";
            strBuilder = strBuilder + "On rta.trader_code = chs.AcctHolder ";
            // This query matches master_scn on scn_no, while the voucher and transfer queries
            // below match on internal_scn.
            strBuilder = strBuilder + "Left Outer Join " + sGateWay + ".dbo.master_scn ms ";
            strBuilder = strBuilder + "On ms.scn_no = chs.scn ";
            strBuilder = strBuilder + "Where refNo = '" + SqlText(sRef) + "' ";
            strBuilder = strBuilder.Replace("KPCEGATEWAY", sGateWay);
            if (OpenTable("changeStatusHdr", strBuilder, ref dsUser))
            {
                strBuilder = "SELECT distinct chi.containerNo,chi.refno, chi.scn,  chi.size as contSize, chi.operator, chi.location, chg.oldStatus as oldStatus, chg.newStatus as newStatus, ";
                strBuilder = strBuilder + "chi.cargodesc as cargo, r.tariff_code as tarrif_code, r.rate as rate  FROM chgstatusitem chi  Left Outer Join chgstatushdr chg On chg.refNo = chi.refNo ";
                // A tariff row matches only when sizes agree, its type is 'CHG' and both item and
                // tariff status are 'FCL'; any other item keeps its row with null tariff_code and
                // rate.
                strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Tariff_code r on (chi.size = r.size and r.type = 'CHG') and (chi.contStatus = 'FCL'and r.status= 'FCL')";
                strBuilder = strBuilder + "WHERE chi.REFNO='" + SqlText(sRef) + "'";
                isValid = OpenTable("changeStatusItem", strBuilder, ref dsUser);
            }
            else
                isValid = false;
            return isValid;
        }

        /// <summary>
        /// Runs the same two-step load as LoadChgStatusTb into the same table names but fetches
        /// only the key columns.
        /// </summary>
        public bool TestLoadChgStatusTb(string sRef)
        {
            string strBuilder = "";
            bool isValid = false;

            strBuilder = "SELECT refNo, SCN FROM CHGSTATUSHDR ";
            strBuilder = strBuilder + "Where refNo = '" + SqlText(sRef) + "' ";
            
            if (OpenTable("changeStatusHdr", strBuilder, ref dsUser))
            {
                strBuilder = "SELECT containerno " +
                                 " FROM chgstatusitem " +                             
                                 " WHERE REFNO='" + SqlText(sRef) + "'";
                isValid = OpenTable("changeStatusItem", strBuilder, ref dsUser);
            }
            else
                isValid = false;
            return isValid;
        }

        /// <summary>
        /// Fills a DataSet supplied by the caller instead of dsUser; ds is passed to this method by
        /// value, so the caller sees the rows only through the same DataSet object.
        /// </summary>
        public bool Openhdr(DataSet ds)
        {
            string strBuilder = "SELECT refno from CHGSTATUSHDR";
            return OpenTable("changeStatusHdr", strBuilder, ref ds);
        }

        /// <summary>
        /// Loads completed headers and their items for vouchers; Filter is appended after
        /// "completedOn IS NOT Null" and so must start with AND, while Filter1 follows the joins
        /// and must bring its own WHERE.
        /// </summary>
        public bool LoadChgStatusVoucher(string Filter, string Filter1)
        {
            string strBuilder;
            bool isValid = false;

            strBuilder = "SELECT chs.docrefno, chs.refNo,chs.scn, chs.shipAgent, rtf.short_name as Agent, rta.ah_code as AcctHolder, rta.trader_name as ah_name, ";
            strBuilder = strBuilder + " chs.completedon as voucherDate, ms.vsl_name as vesselName, ms.voy_no as voyNo, chs.remark FROM CHGSTATUSHDR chs ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rtf ";
            strBuilder = strBuilder + "On rtf.trader_code = chs.shipAgent ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rta ";
            strBuilder = strBuilder + "On rta.trader_code = chs.AcctHolder ";
            strBuilder = strBuilder + "Left Outer Join " + sGateWay + ".dbo.master_scn ms ";
            strBuilder = strBuilder + "On ms.internal_scn = chs.scn ";
            // Only headers with a completedon date are loaded, so unfinished changes never appear
            // on a voucher.
            strBuilder = strBuilder + " where chs.completedOn IS NOT Null " + Filter;
            strBuilder = strBuilder.Replace("KPCEGATEWAY", sGateWay);
            strBuilder = strBuilder.Replace("BrinenoRefTable", sreftbl);
            isValid = OpenTable("changeStatusHdr", strBuilder, ref dsUser);
            if (isValid)
            {
                strBuilder = "SELECT chi.refno, chi.scn, chi.containerno, chi.size as contSize, chi.contStatus, chi.operator, chi.location, chg.oldStatus,  t.tariff_code as tarrif_code, ";
                strBuilder = strBuilder + "t.rate as rate, chg.newstatus, chi.cargodesc as cargo FROM chgstatusitem chi ";
                strBuilder = strBuilder + "Left Outer Join chgstatushdr chg ";
                strBuilder = strBuilder + "On chi.refNo = chg.refNo ";
                strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Tariff_Code t ";
                strBuilder = strBuilder + "ON (t.Size = chi.size AND t.type = 'CHG') and (chi.contStatus = 'FCL'and t.status= 'FCL') ";
                // The item query is limited only by Filter1, so it returns items for the same
                // headers only if Filter1 repeats the header condition.
                strBuilder = strBuilder + Filter1;
                isValid = OpenTable("changeStatusItem", strBuilder, ref dsUser);
            }
            else
                isValid = false;
            return isValid;
        }
        #endregion

    

        #region UPDATE DATABASE
        /// <summary>
        /// Writes changes in one dsUser table with whatever commands ad holds now; it sets none
        /// itself, so a matching Set...SqlCommand call must come first.
        /// </summary>
        public bool UpdateTable(string TableName)
        {
            bool blnFlag = false;
            try
            {
                ad.Update(dsUser, TableName);
                blnFlag = true;
            }
            catch (Exception Err)
            {
                SetErrorMsg = Err.Message;
            }
            return blnFlag;
        }
        /// <summary>
        /// Picks the command setup by table name, ignoring case and surrounding spaces, then
        /// writes; an unknown or null name ends in the catch and returns false with the message.
        /// </summary>
        public bool UpdateDB(string TableName)
        {
            bool blnFlag = false;
            try
            {
                switch (TableName.Trim().ToUpper())
                {
                    case "CHGSTATUSHDR":
                        SetChgStatusHdrSqlCommand();
                        // The untrimmed TableName is passed on, so it must match the dsUser table
                        // name exactly as given.
                        if (UpdateTable(TableName, ref ad, ref dsUser))
                            blnFlag = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;
                    case "CHGSTATUSITEM":
                        SetChgStatusItemSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref dsUser))
                            blnFlag = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;
                    // The thrown message, e.g. "ABC Not Exist!", ends up in SetErrorMsg through
                    // the catch below.
                    default:
                        throw (new Exception(TableName + " Not Exist!"));
                }
                ad.Update(dsUser, TableName);
                blnFlag = true;
            }
            catch (Exception Err)
            {
                SetErrorMsg = Err.Message;
            }
            return blnFlag;
        }
        #endregion


        #region
        /// <summary>
        /// Builds one row per completed header for a transfer, with ttlamt as the sum of matching
        /// tariff rates across its items; srefno takes several refnos joined by "','".
        /// </summary>
        public bool OpenChgHdrTB(string sscn, string srefno)
        {
            string strBuilder = null;
            strBuilder = "SELECT chs.refNo, chs.completedon, ms.berth_no, rta.ah_code as AcctHolder,";
            strBuilder = strBuilder + "chs.scn, ms.vsl_id, chs.transfer_ipms, chs.transferdate, chs.transferby, isnull(sum(cd.rate), 0) as ttlamt ";
            strBuilder = strBuilder + "FROM CHGSTATUSHDR chs ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rtf ";
            strBuilder = strBuilder + "On rtf.trader_code = chs.shipAgent ";
            strBuilder = strBuilder + "Left Outer Join " + sreftbl + ".dbo.Ref_Trader_Profile rta ";
            strBuilder = strBuilder + "On rta.trader_code = chs.AcctHolder ";
            strBuilder = strBuilder + "Left Outer Join " + sGateWay + ".dbo.master_scn ms ";
            strBuilder = strBuilder + "On ms.internal_scn = chs.scn  ";
            // The inner join drops headers with no item of the same scn and refno, so they yield
            // no row at all.
            strBuilder = strBuilder + "inner join chgstatusitem chi on chs.scn = chi.scn and chs.refno=chi.refno ";
            strBuilder = strBuilder + "left outer join " + sreftbl + ".dbo.Ref_Tariff_Code cd on  ";
            // Worked example: two FCL items whose size matches a CHG/FCL tariff rate of 50 give
            // ttlamt 100; items that match no tariff add null, which SUM skips, and isnull turns
            // an all-null total into 0.
            strBuilder = strBuilder + " (chi.Size = cd.size AND cd.type = 'CHG') and (chi.contStatus = 'FCL'and cd.status= 'FCL') ";
            strBuilder = strBuilder + "where chs.completedOn IS NOT Null ";
            strBuilder = strBuilder + "And chs.refno in ('" + SqlTextList(srefno) + "') ";
            strBuilder = strBuilder + "And chs.scn ='" + SqlText(sscn) + "'";
            strBuilder = strBuilder + "group by chs.refNo,chs.scn, chs.completedon, ms.berth_no, rta.ah_code , ms.vsl_id, chs.transfer_ipms, chs.transferdate, chs.transferby ";
            strBuilder = strBuilder.Replace("KPCEGATEWAY", sGateWay);
            strBuilder = strBuilder.Replace("BrinenoRefTable", sreftbl);
            // On failure the base error text is passed to GeneralError before returning false.
            if (!OpenTable("CHGSTATUSHDR_TR", strBuilder, ref dsUser))
            {
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Replaces only the update command, which sets the three transfer columns by scn and
        /// refno; ad keeps whatever insert and delete commands were set earlier.
        /// </summary>
        public void SetchgSqlCommand()
        {
            cmdUpdate.CommandText = "UPDATE chgstatushdr SET transfer_ipms=@transfer_ipms, transferdate=@transferdate, transferby=@transferby where scn=@SCN and refno=@refno ";
            SetchgSqlCmdParameter(ref cmdUpdate);
            ad.UpdateCommand = cmdUpdate;
        }

        /// <summary>
        /// The scn parameter reads the row column SCN, which the transfer header query returns as
        /// chs.scn; DataTable column lookups ignore case when the name is unique.
        /// </summary>
        private void SetchgSqlCmdParameter(ref SqlCommand cmd)
        {
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            cmd.Parameters.Clear();
            cmd.Parameters.Add(new SqlParameter("@SCN", SqlDbType.NVarChar, 50, "SCN"));
            cmd.Parameters.Add(new SqlParameter("@refno", SqlDbType.NVarChar, 50, "refno"));
            cmd.Parameters.Add(new SqlParameter("@transfer_ipms", SqlDbType.Bit, 1, "transfer_ipms"));
            cmd.Parameters.Add(new SqlParameter("@transferdate", SqlDbType.DateTime, 8, "transferdate"));
            cmd.Parameters.Add(new SqlParameter("@transferby", SqlDbType.NVarChar, 10, "transferby"));
        }

        /// <summary>
        /// Same write as UpdateTable; after SetchgSqlCommand, modified rows update only
        /// transfer_ipms, transferdate and transferby.
        /// </summary>
        public bool UpdateTB(string TableName)
        {
            bool blnFlag = false;
            try
            {
                ad.Update(dsUser, TableName);
                blnFlag = true;
            }
            catch (Exception Err)
            {
                SetErrorMsg = Err.Message;
            }
            return blnFlag;
        }


        /// <summary>
        /// Breaks one header's charges down per tariff: rate is the single tariff rate and amt the
        /// sum of that rate over all matching items of the reference.
        /// </summary>
        public bool OpenchgItemTB(string sscn, string srefno)
        {
            string strBuilder = null;

            strBuilder = "select sh.refno, sh.completedon, t.AH_code as AcctHolder, cd.cc_code, cd.trf_code, isnull(cd.rate, 0) as rate, isnull(sum(cd.rate), 0) as amt ";
            strBuilder = strBuilder + " from CHGSTATUSHDR sh ";
            // The inner join to master_scn means a header whose scn has no internal_scn entry
            // returns no rows; the database names written here are replaced further down.
            strBuilder = strBuilder + " inner join KPCeGateway.dbo.master_scn ms on sh.scn = ms.internal_scn ";
            strBuilder = strBuilder + " inner join chgstatusitem si on sh.scn = si.scn and sh.refno=si.refno ";
            strBuilder = strBuilder + " left outer join (select code, size, rate, type, status, ";
            // Splits each tariff code into two parts: for a code ABCDEFG, trf_code is ABCD and
            // cc_code is EFG; a null code yields '0000' and '000'.
            strBuilder = strBuilder + " isnull(right(tariff_code,3), '000') as cc_code, ";
            strBuilder = strBuilder + " isnull(left(tariff_code,4), '0000') as trf_code ";
            strBuilder = strBuilder + " from KPCREFTABLE.dbo.Ref_Tariff_Code) cd on (si.size = cd.size and cd.type='CHG') ";
            strBuilder = strBuilder + " and (si.contStatus = 'FCL' and cd.status = 'FCL') ";
            strBuilder = strBuilder + " left outer join KPCREFTABLE.dbo.REF_TRADER_PROFILE t on ( sh.AcctHolder = t.trader_code ) ";
            // Worked example: three items matching a tariff of rate 40 group into one row with
            // rate 40 and amt 120; items matching no tariff group into a row with rate 0.
            strBuilder = strBuilder + " where sh.scn = '" + SqlText(sscn) + "' and sh.refno = '" + SqlText(srefno) + "' ";
            strBuilder = strBuilder + "  group by sh.refno, sh.completedon, t.AH_code, cd.cc_code, cd.trf_code, cd.rate ";
            // Replace is case-sensitive, so it matches only the exact database names typed in the
            // query above and swaps in the configured gateway and reference names.
            strBuilder = strBuilder.Replace("KPCeGateway", sGateWay);
            strBuilder = strBuilder.Replace("KPCREFTABLE", sreftbl);
            // Failure is shown through GeneralError, the same as in OpenChgHdrTB, and the method
            // returns false.
            if (!OpenTable("CHGSTATUSITEM_TR", strBuilder, ref dsUser))
            {
                ra.StandardUI.raMsgBox.GeneralError(GetErrorMsg, "");
                return false;
            }
            else
                return true;
        }

        #endregion
    }
}
