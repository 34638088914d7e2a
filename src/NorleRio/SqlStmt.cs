/*
 * Runs SQL through a SqlConn that is opened with ConnectionData on first use and kept until Close.
 * Values queued with Add are bound to the next DoSQLFormat and cleared after it, whether it
 * succeeds or not. An error is reported through Mess when Mess is set, and it makes DoSQLFormat
 * return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace NorleRio {
    public class SqlStmt {
        public MessLog Mess = null;
        public string ConnectionData = "";
        private SqlConn conn = null;
        private List<string> BindNames = new List<string>();
        private List<object> BindValues = new List<object>();
        // the first row of the last query; none gives "", 0 and false
        private myDataRow current = new myDataRow();
        // construction
        public SqlStmt() { }
        // binds a value for the next DoSQLFormat
        public void Add(string bindName, object value) {
            BindNames.Add(bindName);
            // Null is stored as DBNull.Value, the value an OleDb parameter uses for a database
            // NULL.
            BindValues.Add(value == null ? DBNull.Value : value);
        }
        public bool DoSQLFormat(string format, params object[] args) {
            bool ok = true;
            string sql = format;
            // This is cleared first, so after a failed query the fetch methods return defaults,
            // not the previous row.
            current.DataRow = null;
            try {
                // The args go into the text by string.Format, so literal braces in the SQL must be
                // doubled; a format error is caught and logged with the raw text.
                sql = string.Format(format, args);
                if (conn == null) conn = new SqlConn(ConnectionData);
                using (OleDbCommand cmd = new OleDbCommand(sql, conn.dbConnection)) {
                    for (int i = 0; i < BindNames.Count; i++)
                        cmd.Parameters.AddWithValue(BindNames[i], BindValues[i]);
                    DataTable tab = new DataTable();
                    using (OleDbDataAdapter da = new OleDbDataAdapter(cmd))
                        da.Fill(tab);
                    if (tab.Rows.Count > 0) current.DataRow = tab.Rows[0];
                }
            } catch (Exception e) {
                ok = false;
                if (Mess != null) Mess.Flush("SQL error: " + e.Message + " - " + sql);
            }
            BindNames.Clear();
            BindValues.Clear();
            return ok;
        }
        public string fetch(string col) {
            return current.sfetch(col);
        }
        public int ifetch(string col) {
            int i;
            current.ifetch(col, out i);
            return i;
        }
        public bool tfetch(string col) {
            object o = current.ofetch(col);
            return o is bool && (bool)o;
        }
        public void Close() {
            if (conn != null) conn.Close();
            conn = null;
        }
    }
}
