using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorleRio;
using Xunit;

// The tests share the test folder's Gates.mdb, settings file and port 10001.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GateSetup.Tests
{
    static class TestData
    {
        // Empties both tables of the Gates.mdb beside GateSetup.exe (made from Gates.sql).
        public static void Clear()
        {
            SqlStmt stmt = Global.GetStmt();
            Assert.True(stmt.DoSQLFormat("DELETE FROM devices"));
            Assert.True(stmt.DoSQLFormat("DELETE FROM trans"));
            stmt.Close();
        }

        // Inserts one row, given as column, value, column, value...
        public static void Insert(string table, params object[] columnsAndValues)
        {
            SqlStmt stmt = Global.GetStmt();
            SqlHelper query = new SqlHelper();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                stmt.Add(query, (string)columnsAndValues[i], columnsAndValues[i + 1]);
            Assert.True(stmt.DoSQLFormat(query.BuildCmd(table, true)));
            stmt.Close();
        }

        public static void Trans(string device, int reader, string card, int errCode, string passType, DateTime date)
        {
            Insert("trans", "device_name", device, "reader", reader, "card_number", card, "err_code", errCode, "pass_type", passType, "trans_date", date);
        }

        // Shows form as a dialog and hands each form that then comes on top, once, to act, as a
        // user answers it; after 20 seconds whatever is on top is closed.
        public static void ShowDialog(Form form, Action<Form> act)
        {
            HashSet<Form> seen = new HashSet<Form>();
            DateTime deadline = DateTime.Now.AddSeconds(20);
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (DateTime.Now > deadline)
                        top.Close();
                    else if (seen.Add(top))
                        top.BeginInvoke(act, top);
                };
                timer.Start();
                form.ShowDialog();
            }
        }
    }
}
