/*
 * Datasource wraps one SQLite connection, which the constructor opens and CloseDatabase closes.
 * ExecSQL, ExecScalar and GetData each build a command from a raw SQL string and swallow any
 * exception. They report failure through their return value: false, null, or an empty or partly
 * filled table. The command and reader fields are shared by all three helpers, and each call
 * replaces them.
 */
using System;

using System.Data.SQLite;
using System.Data;

namespace Si2
{
    public class Datasource
    {

        private SQLiteConnection sqliteConn;
        private SQLiteCommand sqliteCmd;
        private SQLiteDataReader sqlRdr;

        private bool isConnected = false;
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }
        }

        private string connString = string.Empty;

        public Datasource(string conn)
        {
            connString = conn;
            Connect();
        }

        private void Connect()
        {
            sqliteConn = new SQLiteConnection(connString);
            try
            {
                sqliteConn.Open();
                isConnected = true;
            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying only the message, and isConnected stays
                // false.
                throw new Exception(ex.Message);
            }
        }

        public bool ExecSQL(string sql)
        {
            int isSuccess = 0;
            try
            {
                sqliteCmd = sqliteConn.CreateCommand();
                sqliteCmd.CommandText = sql;
                isSuccess = sqliteCmd.ExecuteNonQuery();
            }
            catch
            {

            }
            // Any nonzero count of affected rows gives true, while zero rows, such as an UPDATE
            // matching nothing, or a caught exception gives false.
            return Convert.ToBoolean(isSuccess);
        }

        public object ExecScalar(string sql)
        {
            object obj = null;
            try
            {
                sqliteCmd = sqliteConn.CreateCommand();
                sqliteCmd.CommandText = sql;
                obj = sqliteCmd.ExecuteScalar();
            }
            catch
            {

            }

            // Null means either an exception or a query that returned no row.
            return obj;
        }

        public DataTable GetData(string sql)
        {
            DataTable table = new DataTable();

            

            try
            {
                sqliteCmd = sqliteConn.CreateCommand();
                sqliteCmd.CommandText = sql;
                sqlRdr = sqliteCmd.ExecuteReader();

                // One buffer sized to the column count is reused for every row.
                object[] values = new object[sqlRdr.FieldCount];
                // Columns are added unnamed, so they take default names and callers read them by
                // position.
                for (int i = 0; i < sqlRdr.FieldCount; i++)
                    table.Columns.Add();


                int rowCount = 0;
                while (sqlRdr.Read())
                {
                    // Adds a blank row, then fills it from the buffer by index; if an exception is
                    // caught, the table keeps the rows read so far.
                    table.Rows.Add();
                    int fieldCount = sqlRdr.GetValues(values);
                    for (int i = 0; i < fieldCount; i++)
                    {
                        table.Rows[rowCount][i] = values[i];
                    }
                    rowCount++;
                }
                sqlRdr.Close();

            }
            catch
            {

            }
            
            return table;
        }

        public void CloseDatabase()
        {
            sqliteConn.Close();
        }

    }
}
