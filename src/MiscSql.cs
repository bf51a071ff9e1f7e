/*
 * Loads, edits and saves miscellaneous voucher headers and their item lines, and clears form input
 * groups. Every query is written against fixed placeholder database names, which are swapped for
 * names read from the application settings before the SQL runs. Each result set lands in the
 * shared dsUser DataSet under a fixed table name. Edits are saved through one shared adapter.
 * Before saving, SetMISCHDRSqlCommand or SetMISCITEMSqlCommand must rewire that adapter's insert,
 * update and delete commands for the matching table, and UpdateDB does this itself for "MISCHDR1"
 * and "MISCITEM1".
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using Infragistics.Win;

namespace SolvoRio.SyriTia.Operations
{
    /// <summary>
    /// Builds on SqlBaseLib, which supplies GetConnection, OpenTable, the UpdateTable overload
    /// taking an adapter, and the SetErrorMsg/GetErrorMsg pair that callers read after a false
    /// result.
    /// </summary>
    public class MiscSql : SolvoRio.MSSqlConnect.SqlBaseLib
    {
        public SqlDataReader dr;
        /// <summary>
        /// Each of these fields holds a database name from the application settings and replaces a
        /// placeholder name in the query text; scmsdb, srefdb and svoudb are the ones the queries
        /// use most.
        /// </summary>
        string scmsdb = ConfigurationManager.AppSettings["CMSDatabase"];
        string svoudb = ConfigurationManager.AppSettings["VoucherSqlDatabase"];
        string srefdb = ConfigurationManager.AppSettings["RefDatabase"];
        string sstvdb = ConfigurationManager.AppSettings["StevedoreDatabase"];
         string  slcbdb = ConfigurationManager.AppSettings["lcbSqlDatabase"];
        /// <summary>
        /// Reads the "lcbSqlDatabase" setting, the same key as slcbdb, and LoadMiscTb substitutes
        /// it for the KPCEGATEWAY placeholder.
        /// </summary>
        string segatedb = ConfigurationManager.AppSettings["lcbSqlDatabase"];
        /// <summary>
        /// One set of commands and one adapter serve both MiscHdr and MiscItem, so whichever
        /// Set*SqlCommand ran last decides which table ad.Update writes to.
        /// </summary>
        System.Data.SqlClient.SqlCommand cmdDelete = new System.Data.SqlClient.SqlCommand();
        System.Data.SqlClient.SqlCommand cmdUpdate = new System.Data.SqlClient.SqlCommand();
        System.Data.SqlClient.SqlCommand cmdInsert = new System.Data.SqlClient.SqlCommand();
        System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter();
        System.Data.SqlClient.SqlDataAdapter adVH = new System.Data.SqlClient.SqlDataAdapter();
        /// <summary>
        /// Holds every table the Open methods load (MISCHDR, MISCITEM, MISCHDR1, MISCITEM1,
        /// MISCITEM2, GatePass, RefTafiffCode), and the update methods read their changes from it.
        /// </summary>
        public System.Data.DataSet dsUser = new System.Data.DataSet();

        public MiscSql()
        {
        }
        /// <summary>
        /// Points the adapter at MiscHdr. The insert ends with a SELECT so the adapter can copy the
        /// stored row back into the DataRow. The update and delete statements match on VoucherNo
        /// alone, so one voucher number stands for one header row.
        /// </summary>
        public void SetMISCHDRSqlCommand()
        {
            //Insert new record into database


            cmdInsert.CommandText = "INSERT INTO " + svoudb + ".dbo.MiscHdr(scn, VoucherNo, Service, ShipAgent, AcctHolder, Consignor, WharfNo, CreatedOn, Remark, RefNo, Cancel, VouPrinted, VouprintedOn, Confirmed, ConfirmedOn, LOLO,Amount,  transfer_ipms)" +

        " VALUES (@scn, @VoucherNo, @Service, @ShipAgent, @AcctHolder, @Consignor, @WharfNo, @CreatedOn, @Remark, @RefNo, @Cancel, @VouPrinted, @VouprintedOn, @Confirmed, @ConfirmedOn, @LOLO,@Amount, @transfer_ipms); " +

        "SELECT scn, VoucherNo, Service, ShipAgent, AcctHolder, Consignor, WharfNo, CreatedOn, Remark, RefNo, Cancel, VouPrinted, VouprintedOn, Confirmed, ConfirmedOn " +

        "FROM " + svoudb + ".dbo.MiscHdr " +

        "WHERE (VoucherNo = @VoucherNo) AND (scn = @scn)";

            // Each call clears the command's parameters first, so rerunning this method does not
            // pile up duplicate parameters.
            SetMISCHDRSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;

            // Update the record into database

            cmdUpdate.CommandText = "UPDATE " + svoudb + ".dbo.MiscHdr " +

           "SET scn=@scn, Service=@Service, ShipAgent=@ShipAgent, AcctHolder=@AcctHolder, Consignor=@Consignor, WharfNo=@WharfNo, CreatedOn=@CreatedOn, " +

           "Remark=@Remark, RefNo=@RefNo, Cancel=@Cancel, VouPrinted=@VouPrinted, VouprintedOn=@VouprintedOn, Confirmed=@Confirmed, ConfirmedOn=@ConfirmedOn, LOLO=@LOLO,Amount=@Amount,  transfer_ipms=@transfer_ipms  " +

           "WHERE VoucherNo=@VoucherNo";

            // Every MiscHdr column parameter is bound to the update and delete too; the delete
            // only reads @VoucherNo from the current row.
            SetMISCHDRSqlCmdParameter(ref cmdUpdate);
            ad.UpdateCommand = cmdUpdate;


            //Delete record from database

            cmdDelete.CommandText = "DELETE from  " + svoudb + ".dbo.MiscHdr " +

            "WHERE VoucherNo=@VoucherNo";

            SetMISCHDRSqlCmdParameter(ref cmdDelete);
            ad.DeleteCommand = cmdDelete;
        }

        /// <summary>
        /// Each parameter names a source column, so the adapter fills it from the matching column
        /// of each changed DataRow; a column missing from the DataTable makes the adapter fail for
        /// that row.
        /// </summary>
        private void SetMISCHDRSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Parameters.Clear();
            // Binds the command to the base class connection at the time of the call.
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;

            //Add variables for converting
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@VoucherNo", System.Data.SqlDbType.NVarChar, 20, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@Service", System.Data.SqlDbType.NVarChar, 15, "Service"));
            cmd.Parameters.Add(new SqlParameter("@ShipAgent", System.Data.SqlDbType.NVarChar, 10, "ShipAgent"));
            cmd.Parameters.Add(new SqlParameter("@AcctHolder", System.Data.SqlDbType.NVarChar, 10, "AcctHolder"));
            cmd.Parameters.Add(new SqlParameter("@Consignor", System.Data.SqlDbType.NVarChar, 10, "Consignor"));
            cmd.Parameters.Add(new SqlParameter("@WharfNo", System.Data.SqlDbType.NVarChar, 20, "WharfNo"));
            cmd.Parameters.Add(new SqlParameter("@CreatedOn", System.Data.SqlDbType.DateTime, 8, "CreatedOn"));
            cmd.Parameters.Add(new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar, 100, "Remark"));
            cmd.Parameters.Add(new SqlParameter("@RefNo", System.Data.SqlDbType.NVarChar, 30, "RefNo"));
            cmd.Parameters.Add(new SqlParameter("@Cancel", System.Data.SqlDbType.Bit, 1, "Cancel"));
            cmd.Parameters.Add(new SqlParameter("@VouPrinted", System.Data.SqlDbType.Bit, 1, "VouPrinted"));
            cmd.Parameters.Add(new SqlParameter("@VouprintedOn", System.Data.SqlDbType.DateTime, 8, "VouprintedOn"));
            cmd.Parameters.Add(new SqlParameter("@Confirmed", System.Data.SqlDbType.Bit, 1, "Confirmed"));
            cmd.Parameters.Add(new SqlParameter("@ConfirmedOn", System.Data.SqlDbType.DateTime, 8, "ConfirmedOn"));
            cmd.Parameters.Add(new SqlParameter("@LOLO", System.Data.SqlDbType.Bit, 1, "LOLO"));
            cmd.Parameters.Add(new SqlParameter("@Amount", System.Data.SqlDbType.Float, 8, "Amount"));
            cmd.Parameters.Add(new SqlParameter("@transfer_ipms", System.Data.SqlDbType.Bit, 1, "transfer_ipms"));

        }

        /// <summary>
        /// The filter is placed straight after the table alias, so it must carry its own "where"
        /// keyword. An empty filter returns every header, newest CreatedOn first, into table
        /// "MISCHDR".
        /// </summary>
        public bool OpenMISCHdr(string Filter)
        {
            string sqlstr = " Select VoucherNo,RefNo,scn,Service,CreatedOn,ConfirmedOn,AcctHolder,Cancel,VouPrinted,VouPrintedOn,Remark,ShipAgent,Consignor,WharfNo,Confirmed,  transferdate, transferby " +
              " From BrinenoVoucher.dbo.MiscHdr hdr " +
              Filter + " Order by CreatedOn desc ";

            // Replace is case-sensitive, so only the exact "BrinenoVoucher" spelling is swapped
            // for the configured voucher database.
            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);


            return OpenTable("MISCHDR", sqlstr, ref dsUser);
        }

        /// <summary>
        /// Items are joined to their header on both VoucherNo and scn, and to the container table
        /// for size and type. An item whose container number has no Container row is left out.
        /// </summary>
        public bool OpenMISCItm(string Filter)
        {
            string sqlstr = " SELECT itm.VoucherNo, itm.scn, itm.containerno, c.size, c.type, itm.contstatus, itm.DocRefNo, itm.BoxOperator " +
            "  FROM BrinenoVoucher.dbo.MiscItem itm  Inner Join BrinenoVoucher.dbo.MiscHdr hdr on (hdr.VoucherNo = itm.VoucherNo and hdr.scn=itm.scn) " +
            " Inner Join SyriTiaV2.dbo.Container c on (c.containerno=itm.containerno) " + Filter + " Order by itm.containerno ";

            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);
            sqlstr = sqlstr.Replace("SyriTiaV2", scmsdb);


            return OpenTable("MISCITEM", sqlstr, ref dsUser);
        }

        /// <summary>
        /// The name is trimmed and upper-cased only for the switch, and the original string is
        /// passed on to the dataset and adapter. For example, "MISCHDR1" selects the header
        /// commands, any other name throws, and the exception message is stored through
        /// SetErrorMsg. After the base-class UpdateTable call, ad.Update runs again on the same
        /// table before true is returned.
        /// </summary>
        public bool UpdateDB(string TableName)
        {
            bool status = false;
            try
            {
                switch (TableName.Trim().ToUpper())
                {
                    case "MISCHDR1":
                        SetMISCHDRSqlCommand();
                        if (!UpdateTable(TableName, ref ad, ref dsUser))
                            SetErrorMsg = GetErrorMsg;
                        else
                            status = true;
                        break;
                    case "MISCITEM1":
                        SetMISCITEMSqlCommand();
                        if (UpdateTable(TableName, ref ad, ref dsUser))
                            status = true;
                        else
                            SetErrorMsg = GetErrorMsg;
                        break;
                    // This throw is caught below, so the caller sees false and reads the message
                    // rather than an exception.
                    default: //< Invalid Table Name
                        throw new System.Exception(TableName + " Not Exist!");
                }

                ad.Update(dsUser, TableName);
                status = true;
            }
            catch (Exception e)
            {
                // Keeps the message, source and stack trace together in one string for the caller.
                SetErrorMsg = e.Message + e.Source + e.StackTrace;
            }

            return status;
        }

        /// <summary>
        /// Uses whatever commands the adapter holds now, so one of the Set*SqlCommand methods must
        /// have run for the same table first.
        /// </summary>
        public bool UpdateTable(string TableName)
        {
            bool status = false;
            try
            {
                ad.Update(dsUser, TableName);
                status = true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
            }
            return status;
        }

        public bool OpenLockGatePass(string Filter)
        {

            // Lists distinct outbound gate passes that have not been checked in and whose operator
            // has a trader profile; the rows go into table "GatePass".
            string sqlstr = "Select distinct g.gatepassno,g.scn,g.containerno, g.size, g.contType, g.contstatus, g.operator, g.iid_refno from SyriTiaV2.dbo.gatepass g inner join BRINENOReftable.dbo.ref_trader_profile r on r.trader_code =g.operator where gateType = 'OUT' and checkedin = '0'";

            sqlstr = sqlstr.Replace("SyriTiaV2", scmsdb);
            sqlstr = sqlstr.Replace("BRINENOReftable", srefdb);


            return OpenTable("GatePass", sqlstr, ref dsUser);
        }
        /*Open Misc Header and Item */
        public bool OpenMiscHeader(string Filter)
        {

            // The filter follows a fixed "where", so it must be a bare condition on MiscHdr
            // columns; the result fills "MISCHDR1", the table UpdateDB saves.
            string sqlstr = "Select * from BrinenoVoucher.dbo.MiscHdr where " + Filter;
            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);
           
            return OpenTable("MISCHDR1", sqlstr, ref dsUser);
        }
        public bool OpenMiscItem(string Filter)
        {

            // The text right before the filter is "itm.", so the filter has to begin with a
            // MiscItem column name. gatepass has no database prefix, so it resolves against the
            // connection's default database. The left joins keep items that have no container or
            // box operator row and give them null size, type and Opr.
            string sqlstr = "Select distinct itm.*,c.size,c.type,b.boxoperator as Opr from BrinenoVoucher.dbo.MiscItem itm "
                            + "inner join gatepass d on (itm.Containerno=d.Containerno) left outer join syriTiaV2.dbo.container c "
                            + "on(d.containerno = c.containerno) left outer join KPCREFTABLE.dbo.BoxOperator b on(itm.boxoperator = b.code)"
                            + "where itm." + Filter;
            // The lowercase "syriTiaV2" matches this query's spelling, because Replace will not
            // match "SyriTiaV2" here.
            sqlstr = sqlstr.Replace("syriTiaV2", scmsdb);
            sqlstr = sqlstr.Replace("KPCREFTABLE", srefdb);
            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);

            return OpenTable("MISCITEM1", sqlstr, ref dsUser);
        }

        public bool OpenMiscItem2(string Filter)
        {

            // Puts one row with column TotalRate into "MISCITEM2". SUM over no matching rows gives
            // a database null, not zero.
            string sqlstr = "Select sum(Rate) as TotalRate from BrinenoVoucher.dbo.MiscItem where " + Filter;
            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);
            return OpenTable("MISCITEM2", sqlstr, ref dsUser);
        }

        public bool OpenRefTariffCode(string Filter)
        {

            // Loads the whole tariff code table into "RefTafiffCode", spelled that way, so readers
            // must use that exact table name.
            string sqlstr = "Select * from KPCREFTABLE.dbo.ref_tariff_code";
            sqlstr = sqlstr.Replace("KPCREFTABLE", srefdb);
            return OpenTable("RefTafiffCode", sqlstr, ref dsUser);
        }

        /// <summary>
        /// Binds the ten MiscItem columns in the same way as the header. Sizes such as 17 for
        /// containerno and 3 for contstatus limit the length of the value sent.
        /// </summary>
        private void SetMISCITEMSqlCmdParameter(ref System.Data.SqlClient.SqlCommand cmd)
        {
            cmd.Parameters.Clear();
            cmd.Connection = GetConnection;
            cmd.CommandType = CommandType.Text;
            cmd.Parameters.Add(new SqlParameter("@VoucherNo", System.Data.SqlDbType.NVarChar, 20, "VoucherNo"));
            cmd.Parameters.Add(new SqlParameter("@scn", System.Data.SqlDbType.NVarChar, 10, "scn"));
            cmd.Parameters.Add(new SqlParameter("@containerno", System.Data.SqlDbType.NVarChar, 17, "containerno"));
            cmd.Parameters.Add(new SqlParameter("@contstatus", System.Data.SqlDbType.NVarChar, 3, "contstatus"));
            cmd.Parameters.Add(new SqlParameter("@DocRefNo", System.Data.SqlDbType.NVarChar, 30, "DocRefNo"));
            cmd.Parameters.Add(new SqlParameter("@BoxOperator", System.Data.SqlDbType.NVarChar, 50, "BoxOperator"));
            cmd.Parameters.Add(new SqlParameter("@ChargesCode", System.Data.SqlDbType.NVarChar, 15, "ChargesCode"));
            cmd.Parameters.Add(new SqlParameter("@TariffCode", System.Data.SqlDbType.NVarChar, 15, "TariffCode"));
            cmd.Parameters.Add(new SqlParameter("@TariffDesc", System.Data.SqlDbType.NVarChar, 100, "TariffDesc"));
            cmd.Parameters.Add(new SqlParameter("@Rate", System.Data.SqlDbType.Float, 8, "Rate"));
        }

        /// <summary>
        /// Points the shared adapter at MiscItem. Updates and deletes match on VoucherNo plus
        /// container number, so a voucher can hold several items, one for each container.
        /// </summary>
        public void SetMISCITEMSqlCommand()
        {
            //Insert new record into database
            cmdInsert.CommandText = "INSERT INTO " + svoudb + ".dbo.MiscItem(VoucherNo, scn, containerno, contstatus, DocRefNo, BoxOperator,ChargesCode,TariffCode,TariffDesc,Rate)" +
            " VALUES (@VoucherNo, @scn, @containerno, @contstatus, @DocRefNo, @BoxOperator,@ChargesCode,@TariffCode,@TariffDesc,@Rate); " +
            "SELECT VoucherNo, scn, containerno, contstatus, DocRefNo, BoxOperator,ChargesCode,TariffCode,TariffDesc,Rate " +
            "FROM " + svoudb + ".dbo.MiscItem WHERE (VoucherNo = @VoucherNo) AND (scn = @scn)";

            SetMISCITEMSqlCmdParameter(ref cmdInsert);
            ad.InsertCommand = cmdInsert;

            // Update the record into database
            cmdUpdate.CommandText = "UPDATE " + svoudb + ".dbo.MiscItem SET VoucherNo = @VoucherNo, scn = @scn, containerno = @containerno, " +
            "contstatus = @contstatus, DocRefNo = @DocRefNo, BoxOperator = @BoxOperator,ChargesCode=@ChargesCode,TariffCode=@TariffCode,TariffDesc=@TariffDesc,Rate=@Rate WHERE (VoucherNo = @VoucherNo) AND (containerno = @Original_containerno) ";



            SetMISCITEMSqlCmdParameter(ref cmdUpdate);
            // Takes containerno from the row's Original version, so a row whose container number
            // was edited from "A" to "B" is still found by its stored value "A". The plain
            // @containerno then writes "B".
            cmdUpdate.Parameters.Add(new SqlParameter("@Original_containerno", System.Data.SqlDbType.NVarChar, 17, ParameterDirection.Input, false, 0, 0, "containerno", DataRowVersion.Original, null));
            ad.UpdateCommand = cmdUpdate;


            //Delete record from database
            cmdDelete.CommandText = "DELETE FROM  " + svoudb + ".dbo.MiscItem WHERE (VoucherNo = @VoucherNo) AND (containerno = @containerno) ";
            SetMISCITEMSqlCmdParameter(ref cmdDelete);
            ad.DeleteCommand = cmdDelete;
        }
        /// <summary>
        /// Loads Details for MiscHDR
        /// </summary>
        /// <param name="sRef"></param>
        /// <param name="sSCN"></param>
        public bool LoadMiscTb(string sRef, string sSCN)
        {
            
            string sqlstr = "";
            bool status = false;
            // Loads one header into "MISCHDR1" with the consignor name (SA), account holder name,
            // voyage and vessel details, using left joins so missing reference rows give nulls.
            // The two keys are quoted through EscapeSqlLiteral.
            sqlstr = "select distinct i.*,t.trader_name as SA,voy_no as voyNo,s.vsl_name as vesselName,s.vsl_id as vesselID,  t1.trader_name AS ah_name,t1.ah_code AS AcctHolder from BrinenoVoucher.dbo.MiscHdr i " +
              " left outer join KPCEGATEWAY.dbo.master_scn s on i.scn = s.internal_scn " +
              " left outer join KPCREFTABLE.dbo.ref_trader_profile t on t.trader_code = i.consignor " +
              " LEFT OUTER JOIN KPCREFTABLE.dbo.ref_trader_profile t1 ON t1.trader_code = i.AcctHolder " +
              " left outer join KPCREFTABLE.dbo.Ref_CMSTariff_Code cs On cs.code = i.service where i.VoucherNo='" + EscapeSqlLiteral(sRef) + "' and SCN='" + EscapeSqlLiteral(sSCN) + "'";
         sqlstr = sqlstr.Replace("KPCREFTABLE", srefdb);
            sqlstr = sqlstr.Replace("BrinenoVoucher", svoudb);
            // The KPCEGATEWAY placeholder is replaced with segatedb, so master_scn is read from
            // that configured database.
            sqlstr = sqlstr.Replace("KPCEGATEWAY", segatedb);
            if (OpenTable("MISCHDR1", sqlstr, ref dsUser))
            {
                status = true;
            }

             return status;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, for example
        /// A'B becomes A''B; null becomes an empty string, so the match is on ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Clear all controls belonging to the passed groupbox
        /// </summary>
        /// <param name="groupbox"> Reference to a groupbox being passed </param>
        public void ClearGroupBoxContain(ref GroupBox groupbox)
        {
            // Only direct children are visited, except nested GroupBoxes, which are cleared by
            // recursion. Other containers such as panels are not entered.
            try
            {
                foreach (Control ctrl in groupbox.Controls)
                {
                    // Matches on the exact runtime type name, so a class derived from TextBox or
                    // another listed control has a different name and is left as it is.
                    if (ctrl.GetType().Name.Trim() == "TextBox")
                        ctrl.Text = "";
                    else if (ctrl.GetType().Name.Trim() == "CheckBox")
                    {
                        CheckBox chk = (CheckBox)ctrl;

                        chk.Checked = false;
                    }
                    else if (ctrl.GetType().Name.Trim() == "ComboBox")
                    {
                        ComboBox cbo = (ComboBox)ctrl;
                        cbo.Text = "";
                    }

                    else if (ctrl.GetType().Name.Trim() == "GroupBox") //< If Control is a groupbox
                    {
                        GroupBox grpbx1 = (GroupBox)ctrl;

                        ClearGroupBoxContain(ref grpbx1);

                    }
                    else if (ctrl.GetType().Name.Trim() == "UltraNumericEditor") //< If UltraNumericEditor
                    {
                        Infragistics.Win.UltraWinEditors.UltraNumericEditor uNumeric = (Infragistics.Win.UltraWinEditors.UltraNumericEditor)ctrl;
                        // Numeric editors are reset to 0, not cleared to empty.
                        uNumeric.Value = 0;

                    }
                    else if (ctrl.GetType().Name.Trim() == "UltraMaskedEdit") //< If UltraMaskedEdit
                    {
                        Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit uMaskEdit = (Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit)ctrl;
                        // A nullable masked edit is set to DBNull, so it shows as empty, and a
                        // non-nullable one gets an empty string.
                        if (uMaskEdit.Nullable)
                            uMaskEdit.Value = System.Convert.DBNull;
                        else
                            uMaskEdit.Value = "";
                    }
                    else if (ctrl.GetType().Name.Trim() == "UltraCombo") //< If UltraCombo
                    {
                        Infragistics.Win.UltraWinGrid.UltraCombo uCombo = (Infragistics.Win.UltraWinGrid.UltraCombo)ctrl;
                        uCombo.Value = "";

                    }
                }
            }
            catch (Exception e)
            {

                // Any failure stops the loop, so controls after the failing one keep their values,
                // and the message is left for the caller through SetErrorMsg.
                SetErrorMsg = e.Message;


            }
        }
    }
}
