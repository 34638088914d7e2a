/*
 * Collects column/value pairs and renders them as INSERT, UPDATE, WHERE or bare VALUES text for
 * several database dialects. Add, Change and Remove keep parallel lists aligned by index: column
 * names, values (strings, or ArrayLists for IN lists), quote flags and optional comparison
 * operators; every Build method walks them in insertion order. Reset, given an open connection,
 * reads column lengths from the table schema so that CheckVals can cut over-long string values as
 * they are added, so it has to run before the Adds it should affect. The dialect chooses date
 * literals, the current-time function and the identity query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using NorleRio;
using System.Collections;
using System.Globalization;

namespace NorleRio {
    public class SqlHelper {
        public enum dbType {
            SqlServer,
            Oracle,
            Access,
            DBF
        };
        /// <summary>
        /// Defaults to SqlServer; read by AddNow, the DateTime and date-string Adds, FixCRLF and
        /// LastAutoInc.
        /// </summary>
        private dbType DataSource = dbType.SqlServer;
        /// <summary>
        /// ColumnList, ValueList and QuotedList are appended and removed together by Add, Change
        /// and Remove, so an index from Add or FindIndex addresses the same entry in each;
        /// CompareList may be shorter, and a missing entry means =.
        /// </summary>
        private List<string> ColumnList = new List<string>();
        private List<object> ValueList = new List<object>();
        private List<bool> QuotedList = new List<bool>();
        private List<string> CompareList = new List<string>();
        /// <summary>
        /// FieldList and LengthList are filled together by Reset and hold only columns with a
        /// positive character maximum length, with the names lowercased.
        /// </summary>
        private List<string> FieldList = new List<string>();
        private List<int> LengthList = new List<int>();
        public MessLog mess = null;
        /// <summary>
        /// When true, the string Add appends even if the column already exists, so a WHERE clause
        /// can test one column twice, e.g. a range with &gt;= and &lt;=; it is set by Clear(true)
        /// or SetCompare.
        /// </summary>
        private bool inWhere = false;
        // construction
        public SqlHelper() { }
        public SqlHelper(dbType typ) {
            DataSource = typ;
        }
        public SqlHelper(string tableName, SqlConn conn) {
            Reset(tableName, conn);
        }
        /// <summary>
        /// Does nothing unless the connection is open, and the limits are cleared only in that
        /// case, so a closed connection leaves earlier limits in place. A schema row that fails to
        /// read is logged and skipped.
        /// </summary>
        public void Reset(string tableName, SqlConn conn) {
            if (conn != null && conn.dbConnection.State == ConnectionState.Open) {
                FieldList.Clear();
                LengthList.Clear();
                DataTable tab = conn.GetSchema(tableName);
                myDataRow dr = new myDataRow();
                foreach (DataRow tr in tab.Rows) {
                    try {
                        dr.DataRow = tr;
                        int len = 0;
                        // Columns without a positive maximum length, such as numeric ones, are
                        // left out, so CheckVals never truncates their values.
                        if (dr.ifetch("CHARACTER_MAXIMUM_LENGTH", out len) && len > 0) {
                            FieldList.Add(dr.sfetch("COLUMN_NAME").ToLower());
                            LengthList.Add(len);
                        }
                    } catch (Exception e) { Log("Exception! - Reset " + e.Message); }
                }
            }
        }
        public bool AnyQuery() {
            return ColumnList.Count > 0;
        }
        public int FindIndex(string colName) {
            // The name is lowercased and reserved words are bracketed before the lookup, matching
            // how Add stores names, so Order and order both find the entry [order].
            return ColumnList.IndexOf(CheckCols(colName.ToLower()));
        }
        /// <summary>
        /// Expects a plain string entry; a column that is not present gives an empty string rather
        /// than null.
        /// </summary>
        public string FindValue(string colName) {
            string str;
            int ndx = FindIndex(colName);
            if (ndx != -1) {
                str = (string)ValueList[ndx];
            } else str = "";
            return str;
        }
        public void Remove(string colName) {
            int ndx = FindIndex(colName);
            if (ndx != -1) {
                ColumnList.RemoveAt(ndx);
                ValueList.RemoveAt(ndx);
                QuotedList.RemoveAt(ndx);
                // CompareList only reaches ndx if SetCompare was called for that index or a later
                // one, hence the bounds check.
                if (ndx < CompareList.Count)
                    CompareList.RemoveAt(ndx);
            }
        }
        public int Add(string colName, string value, bool quotes) {
            int ndx = FindIndex(colName);
            // An existing column is left untouched and its index returned, unless inWhere allows a
            // second entry with the same name.
            if (ndx == -1 || inWhere) {
                string v;
                // Values are trimmed. A null value, or an empty unquoted one, becomes the literal
                // null and is stored unquoted; e.g. Add("a", null, true) stores null with quotes
                // false, while an empty quoted value stays '' quoted.
                if (value != null) {
                    v = value.Trim();
                    if (v.Length == 0 && !quotes) v = "null";
                } else {
                    v = "null";
                    quotes = false;
                }
                ColumnList.Add(CheckCols(colName.ToLower()));
                // CheckVals gets the raw colName and lowercases it itself for the FieldList
                // lookup.
                ValueList.Add(CheckVals(v, colName));
                QuotedList.Add(quotes);
                ndx = ColumnList.Count - 1;
            }
            return ndx;
        }
        /// <summary>
        /// Replaces the value and quote flag of the first matching entry, or adds a new entry when
        /// there is none; the trimming and null rules are the same as in Add.
        /// </summary>
        public int Change(string colName, string value, bool quotes) {
            int ndx = FindIndex(colName);
            if (ndx == -1) 
                ndx = Add(colName, value, quotes);
            else {
                string v;
                if (value != null) {
                    v = value.Trim();
                    if (v.Length == 0 && !quotes) v = "null";
                } else {
                    quotes = false;
                    v = "null";
                }
                ValueList[ndx] = CheckVals(v, colName);
                QuotedList[ndx] = quotes;
            }
            return ndx;
        }
        public int Change(string colName, string value) {
            return Change(colName, value, true);
        }
        public int Change(string colName, int i) {
            return Change(colName, i.ToString(), false);
        }
        public string CheckCols(string colName) {
            // Matching is exact against lowercase words, so callers pass a lowercased name; only
            // these five words get brackets.
            string[] reserved = { "order", "desc", "key", "user", "type" };
            foreach (string s in reserved)
                if (colName == s) return "[" + colName + "]";
            return colName;
        }
        void Log(string m) { if (mess != null) mess.Flush(m); }
        /// <summary>
        /// Truncates to the length Reset recorded for the column, and a value wrapped in single
        /// quotes is measured without them and keeps its closing quote. With a limit of 5,
        /// 'abcdefg' (9 chars, 7 inside the quotes) becomes Substring(0, 6) plus a quote, giving
        /// 'abcde', and abcdefg becomes abcde. The literal null passes through unchanged.
        /// </summary>
        public string CheckVals(string v, string colName) {
            string str = v;
            if (str.ToLower() != "null") {
                int ndx = FieldList.IndexOf(colName.ToLower());
                if (ndx >= 0) {
                    int len = str.Length;
                    try {
                        if (str.StartsWith("'") && str.EndsWith("'")) {
                            len -= 2;
                            if (len > LengthList[ndx]) 
                                str = str.Substring(0, LengthList[ndx] + 1) + "'";
                        } else {
                            if (len > LengthList[ndx]) 
                                str = str.Substring(0, LengthList[ndx]);
                        }
                    } catch (Exception ee) { Log("Exception! - CheckVals " + ee.Message); }
                }
            }
            return str;
        }
        /// <summary>
        /// Empties the query entries and resets inWhere but keeps FieldList and LengthList, so the
        /// limits from Reset still apply to the next statement.
        /// </summary>
        public void Clear() {
            ColumnList.Clear();
            ValueList.Clear();
            QuotedList.Clear();
            CompareList.Clear();
            inWhere = false;
        }
        public void Clear(bool where) {
            Clear();
            inWhere = where;
        }
        /// <summary>
        /// Loads entries from parallel ArrayLists such as those returned by GetValueList and
        /// GetQuoteList. The values are stored as given, without lowercasing, CheckCols, CheckVals
        /// or null handling, and CompareList stays empty.
        /// </summary>
        public void Clear(ArrayList fields, ArrayList values, ArrayList quotes) {
            Clear();
            ColumnList.AddRange((string[])fields.ToArray(typeof(string)));
            ValueList.AddRange((object[])values.ToArray(typeof(object)));
            QuotedList.AddRange((bool[])quotes.ToArray(typeof(bool)));
        }
        public int Add(string colName, string value) {
            return Add(colName, value, true);
        }
        public int Add(string colName, int i) {
            return Add(colName, i.ToString(), false);
        }
        /// <summary>
        /// The invariant culture keeps a decimal point, e.g. 1.5 stays 1.5 rather than 1,5 under a
        /// comma culture.
        /// </summary>
        public int Add(string colName, double f) {
            return Add(colName, f.ToString(CultureInfo.InvariantCulture), false);
        }
        /// <summary>
        /// Stored as an unquoted 1 or 0.
        /// </summary>
        public int Add(string colName, bool b) {
            if (b)
                return Add(colName, 1);
            else return Add(colName, 0);
        }
        /// <summary>
        /// Adds the dialect's current date-time function unquoted so that the database evaluates
        /// it; e.g. SqlServer gives GETDATE().
        /// </summary>
        public int AddNow(string colName) {
            string str = "";
            switch (DataSource) {
                case dbType.SqlServer:
                    str = "GETDATE()";
                    break;
                case dbType.Oracle:
                    str = "SYSDATE";
                    break;
                case dbType.Access:
                    str = "GETTIME()";
                    break;
                case dbType.DBF:
                    str = "DATETIME()";
                    break;
                default:
                    str = "NOW()";
                    break;
            }
            return Add(colName, str, false);
        }
        /// <summary>
        /// DateTime.MinValue stands for no date and becomes null. Oracle goes through the to_date
        /// form, DBF gets a date-only {^yyyy-MM-dd} literal that drops the time, and other dialects
        /// get a quoted yyyy-MM-dd HH:mm:ss string.
        /// </summary>
        public int Add(string colName, DateTime dt) {
            if (dt == DateTime.MinValue)
                return Add(colName, "null", false);
            if (DataSource == dbType.Oracle)
                return Add(colName, dt.ToString("yyyy-MM-dd HH:mm:ss"),
                    "YYYY-MM-DD HH24:MI:SS");
            if (DataSource == dbType.DBF)
                return Add(colName, "{^" + dt.ToString("yyyy-MM-dd") + "}", false);
            return Add(colName, dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// For Oracle, builds an unquoted to_date call with the quotes doubled in both arguments;
        /// other dialects add dt as a quoted string and ignore format.
        /// </summary>
        public int Add(string colName, string dt, string format) {
            if (DataSource == dbType.Oracle)
                return Add(colName, "to_date('" + FixUp(dt) + "','" + FixUp(format) + "')", false);
            return Add(colName, dt);
        }
        /// <summary>
        /// The bytes become an unquoted hexadecimal literal with a 0x prefix; null input or a
        /// failed conversion stores null.
        /// </summary>
        public int Add(string colName, byte[] bt) {
            string str = "null";
            try {
                if (bt != null)
                    str = "0x" + myConvert.ByteArrayToString(bt);
            } catch { str = "null"; }
            return Add(colName, str, false);
        }
        public int Add(string colName, List<string> o, bool quotes) {
            return Add(colName, new ArrayList(o), quotes);
        }
        public int Add(string colName, List<int> o) {
            return Add(colName, new ArrayList(o), false);
        }
        /// <summary>
        /// Stores the whole list as one value, which only BuildWhere renders, as an IN clause.
        /// Unlike the string Add, it ignores inWhere and adds nothing when the column exists.
        /// </summary>
        public int Add(string colName, ArrayList items, bool quotes) {
            int ndx = FindIndex(colName);
            if (ndx == -1) {
                ColumnList.Add(CheckCols(colName.ToLower()));
                ValueList.Add(items);
                QuotedList.Add(quotes);
                ndx = ColumnList.Count - 1;
            }
            return ndx;
        }
        // modify comparison operator to something other than default of '='
        public void SetCompare(int ndx, string Compare) {
            if (ndx < ColumnList.Count) {
                inWhere = true;
                while (CompareList.Count <= ndx)
                    CompareList.Add("=");
                CompareList[ndx] = Compare;
            }
        }
        public int Add(string colName, ArrayList items) {
            return Add(colName, items, true);
        }
        public int SafeAdd(string colName, object o) {
            return Add(colName, o);
        }
        public int Add(string colName, object o) {
            return Add(colName, o, false);
        }
        /// <summary>
        /// Dispatches on the runtime type to the typed Add; other value types, e.g. decimal or
        /// long, are converted with the invariant culture and added unquoted. Null, DBNull, other
        /// reference types and a failed conversion add an unquoted null unless NoNulls is set, in
        /// which case nothing is added and -1 is returned.
        /// </summary>
        public int Add(string colName, object o, bool NoNulls) {
            if (o != null && !(o is DBNull)) {
                if (o is string) return Add(colName, (string)o);
                else if (o is DateTime) return Add(colName, (DateTime)o);
                else if (o is int) return Add(colName, (int)o);
                else if (o is double) return Add(colName, (double)o);
                else if (o is bool) return Add(colName, (bool)o);
                else if (o is byte[]) return Add(colName, (byte[])o);
                else if (o.GetType().IsValueType) {
                    try {
                        return Add(colName, Convert.ToString(o, CultureInfo.InvariantCulture), false);
                    } catch { }
                }
            }
            if (!NoNulls)
                return Add(colName, "null", false);
            return -1;
        }
        public int Add(string colName, DataRow dr, string dn) {
            return Add(colName, dr, dn, false);
        }
        public int Add(string colName, DataRow dr, string dn, bool NoNulls) {
            return Add(colName, new myDataRow(dr), dn, NoNulls);
        }
        public int Add(string colName, myDataRow dr, string dn) {
            return Add(colName, dr, dn, false);
        }
        /// <summary>
        /// A null from ofetch adds nothing and returns -1 even when NoNulls is false, while a
        /// DBNull goes on and becomes null.
        /// </summary>
        public int Add(string colName, myDataRow dr, string dn, bool NoNulls) {
            int ndx = -1;
            object o = dr.ofetch(dn);
            if (o != null)
                ndx = Add(colName, o, NoNulls);
            return ndx;
        }
        /// <summary>
        /// Returns a new list, so entries added or removed later do not change it.
        /// </summary>
        public ArrayList GetValueList() {
            return new ArrayList(ValueList.ToArray());
        }
        public ArrayList GetQuoteList() {
            return new ArrayList(QuotedList.ToArray());
        }
        public void SetDataType(dbType typ) {
            DataSource = typ;
        }
        /// <summary>
        /// The Oracle form reads currval from a sequence named by tablename. Other dialects use
        /// IDENT_CURRENT, which gives the last identity value generated for that table in any
        /// session.
        /// </summary>
        public string LastAutoInc(string field, string tablename) {
            string str;
            switch (DataSource) {
                case dbType.Oracle: 
                    str = "select " + tablename + ".currval as " + field + " from dual";
                    break;
                default:
                    str = "SELECT IDENT_CURRENT('" + tablename + "') as " + field;
                    break;
            }
            return str;
        }
        /// <summary>
        /// Aligns the columns of two tables for a UNION. The first table's columns come first, with
        /// matching columns from the second table in the same slots and null where they are
        /// missing. The second table's remaining columns follow, with null in the first query. A
        /// TableNumber column of 0 or 1 tells the rows apart. Returns an empty string without a
        /// connection. whereClause2 is appended directly after with (nolock), so it needs its own
        /// leading space.
        /// </summary>
        public static string CreateUnion(string tableName1, string tableName2,
                string whereClause1, string whereClause2, string orderBy,   
                SqlConn conn) {
            string str = string.Empty;
            if (conn != null && conn.Connected()) {
                string qry1 = "select ";
                string qry2 = "select ";
                List<string> flist1 = new List<String>(conn.FieldList(tableName1));
                List<string> flist2 = new List<string>(conn.FieldList(tableName2));
                foreach (string cl in flist1) {
                    qry1 += cl + ",";
                    if (flist2.Contains(cl)) {
                        qry2 += cl + ",";
                        // Removing the shared column leaves flist2 holding only the columns the
                        // first table lacks, which the next loop appends.
                        flist2.Remove(cl);
                    } else qry2 += "null,";
                }
                foreach (string cl in flist2) {
                    qry2 += cl + ",";
                    qry1 += "null as " + cl + ",";
                }
                qry1 += "0 as TableNumber";
                qry2 += "1 as TableNumber";
                str = qry1 + 
                      " from " + tableName1 +" with (nolock) " + whereClause1 +
                      " union " +
                      qry2 + " from " + tableName2 +" with (nolock)" + whereClause2 +
                      " " + orderBy;
            }
            return str;
        }
        /// <summary>
        /// Doubles single quotes for a SQL string literal, e.g. it's becomes it''s.
        /// </summary>
        public static string FixUp(string Value) {
            return Value.Replace("'", "''");
        }
        /// <summary>
        /// Brackets only names containing a space; reserved words were already bracketed by
        /// CheckCols.
        /// </summary>
        private string FieldFixUp(string Field) {
            if (Field.IndexOf(' ') >= 0) 
                Field = '[' + Field + ']';
            return Field;
        }
        public string BuildCmd(string table, bool insert, string suffix) {
            return BuildCmd(table, insert, suffix, false);
        }
        /// <summary>
        /// suffix, typically a WHERE clause, and rowLock apply only to UPDATE; the INSERT path
        /// ignores both.
        /// </summary>
        public string BuildCmd(string table, bool insert, string suffix, bool rowLock) {
            string str;
            if (insert)
                str = BuildInsert("INSERT INTO " + table);
            else
                str = BuildUpdate("UPDATE " + table + (rowLock ? " with (rowlock)" : ""), suffix);
            return str;
        }
        public string BuildCmd(string table, bool insert) {
            return BuildCmd(table, insert, "");
        }
        /// <summary>
        /// For SQL Server, splits a CRLF inside a quoted literal into concatenated char(13) +
        /// char(10); e.g. quoted a\r\nb becomes 'a' + char(13) + char(10) + 'b'. Only BuildUpdate
        /// applies it.
        /// </summary>
        public string FixCRLF(string Value) {
            if (DataSource == dbType.SqlServer)
                Value = Value.Replace("\r\n", "' + char(13) + char(10) + '");
            return Value;
        }
        public string BuildUpdate(string prefix, string suffix) {
            StringBuilder str = new StringBuilder(prefix + " SET ");
            for (int i = 0; i < ColumnList.Count; i++) {
                if (i != 0) str.Append(",");
                str.Append(FieldFixUp(ColumnList[i]) + "=");
                string v = ValueList[i].ToString();
                // An empty value is always quoted, giving '' rather than a gap in the SQL, while
                // the stored word null stays unquoted and so means SQL NULL.
                if (QuotedList[i] || v.Length == 0) {
                    str.Append("'" + FixCRLF(FixUp(v)) + "'");
                } else
                    str.Append(v);
            }
            if (suffix.Length > 0) str.Append(" " + suffix);
            return str.ToString();
        }
        public string BuildUpdate(string prefix) {
            return BuildUpdate(prefix, "");
        }
        /// <summary>
        /// Writes the columns, then the values, in the same order, with mid between them (VALUES by
        /// default). suffix is appended right after the closing parenthesis without a space.
        /// </summary>
        public string BuildInsert(string prefix, string mid, string suffix) {
            StringBuilder str = new StringBuilder(prefix + " (");
            for (int i = 0; i < ColumnList.Count; i++) {
                if (i != 0)
                    str.Append(",");
                str.Append(FieldFixUp(ColumnList[i]));
            }
            str.Append(") " + mid + " (");
            for (int i = 0; i < ValueList.Count; i++) {
                if (i != 0)
                    str.Append(",");
                string v = (string)ValueList[i];
                if (QuotedList[i] || v.Length == 0) {
                    str.Append("'" + FixUp(v) + "'");
                } else
                    str.Append(v);
            }
            return str.Append(")" + suffix).ToString();
        }
        public string BuildInsert(string prefix, string mid) {
            return BuildInsert(prefix, mid, "");
        }
        public string BuildInsert(string prefix) {
            return BuildInsert(prefix, "VALUES", "");
        }
        /// <summary>
        /// Joins every entry with and. ArrayList entries become col in (...) and ignore
        /// CompareList. Other entries use their SetCompare operator or =, and = against null turns
        /// into is null, e.g. a=1 and b is null.
        /// </summary>
        public string BuildWhere(string prefix, string suffix) {
            string com, str;
            StringBuilder qry = new StringBuilder("");
            if(prefix.Length > 0) qry.Append(prefix + " ");
            for (int i = 0; i < ColumnList.Count; ++i) {
                if (i != 0) {
                    qry.Append(" and ");
                }
                if (ValueList[i] is ArrayList) {
                    ArrayList al = (ArrayList)ValueList[i];
                    string tmp = "";
                    for (int j = 0; j < al.Count; j++) {
                        // List items may be ints, which are written bare, or strings, which are
                        // quoted according to the entry's flag.
                        if (al[j] is int)
                            str = ((int)al[j]).ToString();
                        else str = (string)al[j];
                        if (QuotedList[i] || str.Length == 0)
                            str = "'" + FixUp(str) + "'";
                        if (j > 0) tmp += ",";
                        tmp += str;
                    }
                    qry.Append(FieldFixUp(ColumnList[i]) + " in (" + tmp + ")");
                } else {
                    if (i < CompareList.Count)
                        com = CompareList[i];
                    else com = "=";
                    str = (string)ValueList[i];
                    if (com == "=" && str.ToLower() == "null") com = " is ";
                    qry.Append(FieldFixUp(ColumnList[i]) + com);
                    if (QuotedList[i] || str.Length == 0) {
                        qry.Append("'" + FixUp(str) + "'");
                    } else
                        qry.Append(str);
                }
            }
            if (suffix.Length > 0)
                qry.Append(" " + suffix);
            return qry.ToString();
        }
        public string BuildWhere() {
            return BuildWhere("", "");
        }
        public string BuildWhere(string prefix) {
            return BuildWhere(prefix, "");
        }
        /// <summary>
        /// Sums the length of each value plus 2 for the quotes it will get; e.g. quoted abc and
        /// unquoted 12 give 5 + 2 = 7. Doubled quotes and CRLF expansion are not counted.
        /// </summary>
        public int DataSize() {
            int sz = 0;
            for (int i = 0; i < ValueList.Count; ++i) {
                int len = ((string)ValueList[i]).Length;
                if (QuotedList[i] || len == 0) len += 2;
                sz += len;
            }
            return sz;
        }
        /// <summary>
        /// Values only, separated by a comma and a space and quoted as in BuildInsert, with no CRLF
        /// handling.
        /// </summary>
        public string BuildValues() {
            string str = "";
            for (int i = 0; i < ValueList.Count; i++) {
                if (i != 0)
                    str += ", ";
                string s = (string)ValueList[i];
                if (QuotedList[i] || s.Length == 0)
                    str += "'" + FixUp(s) + "'";
                else
                    str += s;
            }
            return str;
        }
        /// <summary>
        /// Returns the names of this helper's columns whose string value differs from the one in
        /// qcmp or that qcmp lacks; a null qcmp marks every column. Columns found only in qcmp are
        /// not reported.
        /// </summary>
        public string[] Compare(SqlHelper qcmp) {
            List<string> cols = new List<string>();
            for (int i = 0; i < ColumnList.Count; ++i) {
                bool dif = true;
                if (qcmp != null) {
                    int ndx = qcmp.FindIndex(ColumnList[i]);
                    if (ndx >= 0)
                        dif = ((string)qcmp.ValueList[ndx] != (string)ValueList[i]);
                }
                if (dif) cols.Add(ColumnList[i]);
            }
            return cols.ToArray();
        }
    }
}
