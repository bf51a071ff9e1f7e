using System;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.SyriTia.Operations
{
    /// <summary>
    /// The rows that each module's IPMS util adds to its '##' BL_SHP_MISC_HDR_FILE and
    /// BL_SHP_MISC_DTL_FILE tables before UpdateTB inserts them.
    /// </summary>
    public static class IPMSFile
    {
        /// <summary>
        /// Adds the row's original COMPANY_CODE and DOC_NO (and LINE_NO for a detail row) that an
        /// IPMS UPDATE's WHERE matches, so that it rewrites that row alone.
        /// </summary>
        public static void AddOriginalKey(SqlCommand cmd, bool bLineNo)
        {
            cmd.Parameters.Add(new SqlParameter("@Original_COMPANY_CODE", SqlDbType.Char, 2, ParameterDirection.Input, false, 0, 0, "COMPANY_CODE", DataRowVersion.Original, null));
            cmd.Parameters.Add(new SqlParameter("@Original_DOC_NO", SqlDbType.Char, 20, ParameterDirection.Input, false, 0, 0, "DOC_NO", DataRowVersion.Original, null));
            if (bLineNo)
                cmd.Parameters.Add(new SqlParameter("@Original_LINE_NO", SqlDbType.SmallInt, 2, ParameterDirection.Input, false, 0, 0, "LINE_NO", DataRowVersion.Original, null));
        }

        /// <summary>
        /// One header row for each voucher of dtHdr (its *_TR header) and one detail row for each
        /// charge line of dtItem, in the GL period loaded into dsSet; "" or the error.
        /// </summary>
        public static string AddRows(DataSet dsSet, string sCompCode, string sBankCode, DataTable dtHdr, DataTable dtItem)
        {
            DataTable dtPeriod = dsSet.Tables["GL_PERIOD_TABLE"];
            if (dtPeriod.Rows.Count == 0)
            {
                return "No GL period covers the document date.";
            }
            foreach (DataRow drHdr in dtHdr.Rows)
            {
                DataRow dr = dsSet.Tables["BL_SHP_MISC_HDR_FILE"].NewRow();
                dr["COMPANY_CODE"] = sCompCode;
                dr["DOC_NO"] = drHdr["refno"];
                dr["DOC_DATE"] = drHdr["completedon"];
                dr["WKPT_CODE"] = drHdr["berth_no"];
                dr["AH_CODE"] = drHdr["AcctHolder"];
                dr["VOYAGE_CODE"] = drHdr["scn"];
                dr["VESSEL_CODE"] = drHdr["vsl_id"];
                dr["BANK_CODE"] = sBankCode;
                dr["TOTAL_AMT"] = dr["OS_AMT"] = drHdr["ttlamt"];
                dr["YEAR_NO"] = dtPeriod.Rows[0]["YEAR_NO"];
                dr["PERIOD_NO"] = dtPeriod.Rows[0]["PERIOD_NO"];
                dr["ENTRY_ID"] = Environment.UserName;
                dr["DATE_ADD"] = dr["DATE_UPDATE"] = DateTime.Now;
                dsSet.Tables["BL_SHP_MISC_HDR_FILE"].Rows.Add(dr);
            }
            short nLine = 0;
            foreach (DataRow drItem in dtItem.Rows)
            {
                DataRow dr = dsSet.Tables["BL_SHP_MISC_DTL_FILE"].NewRow();
                dr["COMPANY_CODE"] = sCompCode;
                dr["DOC_NO"] = drItem["refno"];
                dr["AH_CODE"] = drItem["AcctHolder"];
                dr["LINE_NO"] = ++nLine;
                dr["SERVICE_DATE"] = drItem["completedon"];
                dr["CC_CODE"] = drItem["cc_code"];
                dr["TRF_CODE"] = drItem["trf_code"];
                dr["TRF_RATE"] = drItem["rate"];
                dr["AMT"] = drItem["amt"];
                dsSet.Tables["BL_SHP_MISC_DTL_FILE"].Rows.Add(dr);
            }
            return "";
        }
    }
}
