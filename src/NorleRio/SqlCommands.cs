/*
 * Builds SQL Server DDL and utility statements as plain strings from the names passed in. Every
 * method treats the table the same way: a name containing a dot is inserted as given, so a
 * qualified name keeps its parts, while a bare name is wrapped in square brackets. Column and
 * index names are bracketed, while field lists and column descriptions are inserted verbatim.
 */
using System;

namespace NorleRio {
    public static class SqlCommands {
        /// <summary>
        /// fields goes unchanged between the parentheses, so it may list several columns; e.g. name
        /// ix, table Orders, fields "a, b" gives CREATE INDEX [ix] ON [Orders] (a, b).
        /// </summary>
        public static String CreateIndex(String name, String table,
                        String fields) {
            string str = @"CREATE INDEX [" + name + "] ON ";
            if (table.Contains("."))
                str += table;
            else
                str += "[" + table + "]";
            str = str + " (" + fields + ")";
            return str;
        }
        /// <summary>
        /// Uses the table.index form, e.g. DROP INDEX [Orders].[ix]; with a dotted table the
        /// bracketed index is appended after the qualified name.
        /// </summary>
        public static String DropIndex(String name, String table) {
            string str = "DROP INDEX ";
            if (table.Contains("."))
                str += table;
            else
                str += "[" + table + "]";
            str = str + ".[" + name + "]";
            return str;
        }
        /// <summary>
        /// Shared by AddColumn and AlterColumn: Alter picks ALTER COLUMN over ADD, and colDesc
        /// supplies the type and option text after the bracketed column.
        /// </summary>
        static String ModifyColumn(String table, String column, 
                String colDesc, bool Alter) {
            string str = "ALTER TABLE ";
            if (table.Contains("."))
                str += table;
            else str += "[" + table + "]";

            if (Alter)
                str += " ALTER COLUMN ";
            else str += " ADD ";
            str += "[" + column + "] " + colDesc;
            return str;
        }
        public static String AddColumn(String table, String column, 
                                      String colDesc) {
            return ModifyColumn(table, column, colDesc, false);
        }
        public static String AlterColumn(string table, string column,              
                                      String colDesc) {
            return ModifyColumn(table, column, colDesc, true);
        }
        /// <summary>
        /// The maximum comes back in a column aliased last; on an empty table MAX yields a single
        /// row holding NULL.
        /// </summary>
        public static string GetMaxID(string table, string IDColumn) {
            string str = "SELECT MAX([" + IDColumn + "]) AS last FROM ";
            if (table.Contains("."))
                str += table;              
            else
                str += "[" + table + "]";
            return str;
        }
        /// <summary>
        /// on picks ON or OFF; the table rule matches the other builders.
        /// </summary>
        public static String SetIdentityInsert(String table, bool on) {
            string str = "SET IDENTITY_INSERT ";
            if (table.Contains("."))
                str += table;
            else
                str += "[" + table + "]";
            if (on)
                str += " ON";
            else str += " OFF";
            return str;       
        }
    }
}
