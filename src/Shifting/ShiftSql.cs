/*
 * Reads yard containers and export headers into dsUser. It records a shift as one transaction that
 * inserts a SHIFTING row and moves the container in contCurrentCY. It works on the connection
 * handed over through SetConnection, and on failure each method returns false with the reason in
 * GetErrorMsg.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using SolvoRio.MSSqlConnect;

namespace SolvoRio.SyriTia.Operations.Shifting
{
	public class ShiftSql : SqlBaseLib
	{
		/// <summary>
		/// Holds the ContCurrentCY and EXPORTHDR tables; each open empties and refills its table in
		/// place through FillTable.
		/// </summary>
		public DataSet dsUser = new DataSet("LocationCY");

		//Containers in the yard; Code (the container number) first for the lookup
		public bool OpenContCurrentCY(string Filter)
		{
			// Filter goes between FROM and ORDER BY as given, so it must be "" for all rows or a
			// complete WHERE clause; containerno is selected twice so that both Code and contno
			// carry it.
			string sql = "SELECT containerno AS Code, containerno AS contno, scn, location AS Loc, cycleno, [size] AS ContSize, type, status AS Status, " +
				"operator AS BoxOperator, contAgent, shipAgent FROM contCurrentCY " + Filter + " ORDER BY containerno";
			return OpenTable("ContCurrentCY", sql, ref dsUser);
		}

		public bool OpenSKEHeader(string SCN)
		{
			// SCN is bound as a parameter, so it needs no quote doubling, unlike the string
			// filters.
			SqlCommand cmd = new SqlCommand("SELECT refno, SCN FROM ExportHdr WHERE SCN=@scn");
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10)).Value = SCN;
			return FillTable("EXPORTHDR", cmd, dsUser);
		}

		//Shift to a special location (CFS...): no physical yard slots
		public bool UpdateNCShifting(string cycleNo, string scn, string contNo, string activity, string status, string contSize, string boxOperator, string shipAgent, string newLoc, string remark, string contAgent, string type, double rate, double amount)
		{
			// Passes "" for both physical slots, so the UPDATE sets phyLocationRight and
			// phyLocationLeft to empty strings.
			return UpdateNCShiftingInYard(cycleNo, scn, contNo, activity, status, contSize, boxOperator, shipAgent, newLoc, remark, contAgent, type, rate, amount, "", "");
		}

		//Moves the container to newLoc (a 40-foot one also to its two physical slots) and records the shift;
		//the record takes the old location from contCurrentCY, remark is the text the screen gives
		public bool UpdateNCShiftingInYard(string cycleNo, string scn, string contNo, string activity, string status, string contSize, string boxOperator, string shipAgent, string newLoc, string remark, string contAgent, string type, double rate, double amount, string physicalRight, string physicalLeft)
		{
			SqlCommand cmd = new SqlCommand();
			// The INSERT must run before the UPDATE: its SELECT copies the current location into
			// oldLocation, which the UPDATE then replaces with @location.
			cmd.CommandText =
				"INSERT INTO SHIFTING(cycleno, scn, containerno, activity, status, size, operator, shipAgent, location, oldLocation, remark, contAgent, type, rate, amount, shiftedOn) " +
				"SELECT @cycleno, @scn, @containerno, @activity, @status, @size, @operator, @shipAgent, @location, location, @remark, @contAgent, @type, @rate, @amount, GETDATE() " +
				"FROM contCurrentCY WHERE containerno=@containerno AND cycleno=@cycleno; " +
				"UPDATE contCurrentCY SET location=@location, phyLocationRight=@physicalRight, phyLocationLeft=@physicalLeft " +
				"WHERE containerno=@containerno AND cycleno=@cycleno";
			cmd.Parameters.Add(new SqlParameter("@cycleno", SqlDbType.NVarChar, 20)).Value = cycleNo;
			cmd.Parameters.Add(new SqlParameter("@scn", SqlDbType.NVarChar, 10)).Value = scn;
			cmd.Parameters.Add(new SqlParameter("@containerno", SqlDbType.NVarChar, 17)).Value = contNo;
			cmd.Parameters.Add(new SqlParameter("@activity", SqlDbType.NVarChar, 3)).Value = activity;
			cmd.Parameters.Add(new SqlParameter("@status", SqlDbType.NVarChar, 10)).Value = status;
			// contSize must be a whole number as text; this conversion runs before the try, so a
			// FormatException reaches the caller instead of a false return.
			cmd.Parameters.Add(new SqlParameter("@size", SqlDbType.Int)).Value = Convert.ToInt32(contSize);
			cmd.Parameters.Add(new SqlParameter("@operator", SqlDbType.NVarChar, 50)).Value = boxOperator;
			cmd.Parameters.Add(new SqlParameter("@shipAgent", SqlDbType.NVarChar, 50)).Value = shipAgent;
			cmd.Parameters.Add(new SqlParameter("@location", SqlDbType.NVarChar, 10)).Value = newLoc;
			cmd.Parameters.Add(new SqlParameter("@remark", SqlDbType.NVarChar, 100)).Value = remark;
			cmd.Parameters.Add(new SqlParameter("@contAgent", SqlDbType.NVarChar, 50)).Value = contAgent;
			cmd.Parameters.Add(new SqlParameter("@type", SqlDbType.NVarChar, 10)).Value = type;
			cmd.Parameters.Add(new SqlParameter("@rate", SqlDbType.Float)).Value = rate;
			cmd.Parameters.Add(new SqlParameter("@amount", SqlDbType.Float)).Value = amount;
			cmd.Parameters.Add(new SqlParameter("@physicalRight", SqlDbType.NVarChar, 10)).Value = physicalRight;
			cmd.Parameters.Add(new SqlParameter("@physicalLeft", SqlDbType.NVarChar, 10)).Value = physicalLeft;
			cmd.Connection = GetConnection;
			SqlTransaction tran = null;
			try
			{
				// The transaction makes the SHIFTING record and the location change succeed or
				// fail together; BeginTransaction needs the connection to be open already.
				tran = GetConnection.BeginTransaction();
				cmd.Transaction = tran;
				// With one matching contCurrentCY row, the batch affects 1 inserted plus 1 updated
				// row, giving 2; no match gives 0, and any count other than 2 rolls back.
				if (cmd.ExecuteNonQuery() != 2)
				{
					tran.Rollback();
					SetErrorMsg = "Container " + contNo + " is not in the yard.";
					return false;
				}
				tran.Commit();
				return true;
			}
			catch (Exception e)
			{
				SetErrorMsg = e.Message;
				// A failing Rollback is ignored so that the first exception's message stays in
				// GetErrorMsg.
				try { if (tran != null) tran.Rollback(); } catch (Exception) { }
				return false;
			}
		}
	}
}
