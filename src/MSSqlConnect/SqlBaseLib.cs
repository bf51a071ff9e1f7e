using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace SolvoRio.MSSqlConnect
{
    /// <summary>
    /// Base of every *Sql and *UtilIPMS class: one SQL Server connection, opened here from the
    /// settings (or from SqlServerName... when set) or shared through SetConnection. The data
    /// methods return false and leave the error in GetErrorMsg.
    /// </summary>
    public class SqlBaseLib : IDisposable
    {
        private SqlConnection conn;
        private bool bOwnConn;
        private string sErrorMsg = "";
        private string sServerName;
        private string sDatabaseName;
        private string sUserName;
        private string sUserPass;

        public string SqlServerName { get { return sServerName; } set { sServerName = value; } }
        public string SqlDatabaseName { get { return sDatabaseName; } set { sDatabaseName = value; } }
        public string SqlUserName { get { return sUserName; } set { sUserName = value; } }
        public string SqlUserPass { get { return sUserPass; } set { sUserPass = value; } }

        public SqlConnection GetConnection { get { return conn; } }
        public SqlConnection SetConnection { set { conn = value; bOwnConn = false; } }
        public string GetErrorMsg { get { return sErrorMsg; } }
        public string SetErrorMsg { set { sErrorMsg = value; } }

        //Opens a connection of its own: to SqlServerName/SqlDatabaseName when set, else to the App.config server
        public bool OpenSqlConnection()
        {
            bool bNamed = !string.IsNullOrEmpty(SqlServerName);
            try
            {
                SqlConnectionStringBuilder sb = new SqlConnectionStringBuilder();
                sb.DataSource = bNamed ? SqlServerName : ConfigurationManager.AppSettings["SqlServer"];
                sb.InitialCatalog = bNamed ? SqlDatabaseName : ConfigurationManager.AppSettings["SqlDatabase"];
                sb.UserID = bNamed ? SqlUserName : ConfigurationManager.AppSettings["UserID"];
                sb.Password = bNamed ? SqlUserPass : ConfigurationManager.AppSettings["Password"];
                sb.Encrypt = false;
                SqlConnection cn = new SqlConnection(sb.ConnectionString);
                cn.Open();
                Dispose();
                conn = cn;
                bOwnConn = true;
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        //Fills the named table; an existing one is emptied and refilled in place, so its relations stay
        public bool OpenTable(string TableName, string sql, ref DataSet ds)
        {
            return FillTable(TableName, new SqlCommand(sql), ds);
        }

        protected bool FillTable(string TableName, SqlCommand cmd, DataSet ds)
        {
            try
            {
                if (ds.Tables.Contains(TableName))
                    ds.Tables[TableName].Clear();
                cmd.Connection = conn;
                new SqlDataAdapter(cmd).Fill(ds, TableName);
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        public bool UpdateTable(string TableName, ref SqlDataAdapter ad, ref DataSet ds)
        {
            try
            {
                ad.Update(ds, TableName);
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        public bool ExecuteNonQuery(string sql)
        {
            try
            {
                new SqlCommand(sql, conn).ExecuteNonQuery();
                return true;
            }
            catch (Exception e)
            {
                SetErrorMsg = e.Message;
                return false;
            }
        }

        //Closes the connection if this object opened it; a shared one stays with its owner
        public void Dispose()
        {
            if (bOwnConn && conn != null)
                conn.Dispose();
            conn = null;
            bOwnConn = false;
        }
    }
}
