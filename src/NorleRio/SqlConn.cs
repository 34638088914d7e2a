/*
 * Holds one OleDb connection, which the constructor opens, so a bad connection string throws there
 * rather than at first use. GetSchema puts the table name in the third restriction slot, which for
 * the Columns collection is TABLE_NAME. FieldList sorts those rows by ORDINAL_POSITION and reads
 * COLUMN_NAME through one myDataRow that is reused for every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace NorleRio {
    public class SqlConn {
        public OleDbConnection dbConnection = null;
        // construction
        public SqlConn(string connectionString) {
            dbConnection = new OleDbConnection(connectionString);
            dbConnection.Open();
        }
        public bool Connected() {
            return dbConnection != null && dbConnection.State == ConnectionState.Open;
        }
        // the provider's "Columns" schema rows of one table
        public DataTable GetSchema(string tableName) {
            return dbConnection.GetSchema("Columns", new string[] { null, null, tableName, null });
        }
        // column names in table order
        public List<string> FieldList(string tableName) {
            List<string> list = new List<string>();
            myDataRow dr = new myDataRow();
            foreach (DataRow tr in GetSchema(tableName).Select("", "ORDINAL_POSITION")) {
                dr.DataRow = tr;
                list.Add(dr.sfetch("COLUMN_NAME"));
            }
            return list;
        }
        public void Close() {
            if (dbConnection != null) dbConnection.Close();
        }
    }
}
