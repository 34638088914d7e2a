/*
 * Wraps a DataRow that may be null and reads columns by name without throwing. A missing row or
 * column gives null, "" or false.
 */
using System;
using System.Data;

namespace NorleRio {
    public class myDataRow {
        public DataRow DataRow { get; set; }
        // construction
        public myDataRow() { }
        public myDataRow(DataRow dr) {
            DataRow = dr;
        }
        // null for a missing column
        public object ofetch(string name) {
            if (DataRow == null || !DataRow.Table.Columns.Contains(name))
                return null;
            return DataRow[name];
        }
        public string sfetch(string name) {
            object o = ofetch(name);
            if (o == null || o is DBNull) return "";
            return o.ToString();
        }
        // false for a missing column, DBNull or a non-number
        public bool ifetch(string name, out int value) {
            value = 0;
            object o = ofetch(name);
            if (o == null || o is DBNull) return false;
            try {
                // Convert.ToInt32 rounds a double such as 2.5 to 2 and parses numeric strings;
                // when it throws, value stays 0.
                value = Convert.ToInt32(o);
            } catch { return false; }
            return true;
        }
    }
}
