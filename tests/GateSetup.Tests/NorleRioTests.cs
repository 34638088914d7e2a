/*
 * Checks NorleRio's helpers against the shared test database and file system. It covers SqlHelper
 * trimming text to column lengths and building WHERE clauses, and SqlStmt's fetch helpers on a
 * found row and on an empty result. It also checks that a failing statement is written to a
 * MessLog, that a new MyAppSettings instance reads back what Save stored, and that myFile.Move
 * picks a free numbered name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using NorleRio;
using Xunit;

namespace GateSetup.Tests
{
    public class NorleRioTests
    {
        [Fact]
        public void SqlHelperResetCutsTextToItsColumnOnly()
        {
            SqlConn conn = new SqlConn(Global.GetConnectionString);
            SqlHelper query = new SqlHelper("devices", conn);
            // The connection is closed before any Add, so the test expects the column lengths that
            // BuildCmd trims to be read when the SqlHelper is built.
            conn.Close();
            // The value is passed already quoted, with false; the expected command keeps the
            // quotes but cuts the 19 letters inside them to 15.
            query.Add("ip_address", "'abcdefghijklmnopqrs'", false);
            query.Add("def_text1", new string('x', 60));
            query.Add("reader1pulse", 123456789);
            Assert.Equal("INSERT INTO devices (ip_address,def_text1,reader1pulse) VALUES ('abcdefghijklmno','" + new string('x', 50) + "',123456789)",
                query.BuildCmd("devices", true));
        }

        [Fact]
        public void SqlHelperWhereUsesTheIndexAddReturnsAndInvariantNumbers()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma, so the expected 1.5 and 2.5 show that
            // numbers are formatted without the current culture.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                SqlHelper query = new SqlHelper();
                // A list of ints is expected to become reader in (1,2); the value Add returns is
                // the index that SetCompare and FindIndex use.
                int readers = query.Add("reader", new List<int> { 1, 2 });
                int date = query.Add("trans_date", "2024-01-01");
                query.Add("amount", 1.5);
                query.Add("fee", 2.5m);
                query.SetCompare(date, ">=");
                Assert.Equal(query.FindIndex("reader"), readers);
                Assert.Equal("reader in (1,2) and trans_date>='2024-01-01' and amount=1.5 and fee=2.5", query.BuildWhere());
            }
            finally
            {
                // Restores the culture so that later tests in the process keep their formatting.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SqlStmtExtBindsAnInsertThatFetchesReadBack()
        {
            TestData.Clear();
            // The apostrophe in O'Hare exercises quoting on insert; the query below doubles it
            // itself for the literal.
            TestData.Insert("devices", "device_name", "O'Hare", "read_delay", 42, "acceptcoin", true);
            SqlStmt stmt = Global.GetStmt();
            Assert.True(stmt.DoSQLFormat("SELECT * FROM devices WHERE device_name = '{0}'", "O'Hare".Replace("'", "''")));
            Assert.Equal("O'Hare", stmt.fetch("device_name"));
            Assert.Equal(42, stmt.ifetch("read_delay"));
            Assert.True(stmt.tfetch("acceptcoin"));
            Assert.False(stmt.tfetch("sermag"));
            // An unknown column gives 0 from ifetch rather than an error.
            Assert.Equal(0, stmt.ifetch("no_such_column"));

            // A query that matches no row still returns true; the fetch helpers then give empty
            // text, 0 and false.
            Assert.True(stmt.DoSQLFormat("SELECT * FROM devices WHERE device_name = 'none'"));
            Assert.Equal("", stmt.fetch("device_name"));
            Assert.Equal(0, stmt.ifetch("read_delay"));
            Assert.False(stmt.tfetch("acceptcoin"));
            stmt.Close();
        }

        [Fact]
        public void SqlErrorIsWrittenToTheMessLogWithItsStatement()
        {
            MessLog log = new MessLog("log\\SqlError.log");
            SqlStmt stmt = Global.GetStmt();
            stmt.Mess = log;
            Assert.False(stmt.DoSQLFormat("SELECT * FROM {0}", "no_such_table"));
            stmt.Close();
            // The log file is found through GetDtFileName and must hold the text of the statement
            // that failed.
            Assert.Contains("SELECT * FROM no_such_table", File.ReadAllText(log.GetDtFileName()));
        }

        [Fact]
        public void AppSettingsSavedAreReadByAFreshInstance()
        {
            MyAppSettings settings = new MyAppSettings("SettingsTest");
            settings.PrinterName = "Front desk";
            settings.MonitorScreenWidth = 640;
            settings.ChangeKey("Barrier", true);
            DateTime sent = new DateTime(2024, 3, 2, 14, 5, 9);
            settings.ChangeKey("LastSent", sent);
            // The values reach the fresh instance below through Save.
            settings.Save();

            MyAppSettings fresh = new MyAppSettings("SettingsTest");
            Assert.Equal("Front desk", fresh.PrinterName);
            Assert.Equal(640, fresh.MonitorScreenWidth);
            Assert.True(fresh.GetKeyDefault("Barrier", false));
            Assert.Equal(sent, fresh.GetKeyDateTime("LastSent"));
        }

        [Fact]
        public void MoveMakesAUniqueNameFromTheOriginalBase()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string target = Path.Combine(dir, "report.txt");
            File.WriteAllText(target, "old");
            File.WriteAllText(Path.Combine(dir, "report_1.txt"), "older");
            File.WriteAllText(Path.Combine(dir, "new.txt"), "new");

            // With report.txt and report_1.txt taken, the move is expected to land at
            // report_2.txt: the suffix counts up from report, not from report_1.
            string moved = myFile.Move(Path.Combine(dir, "new.txt"), target, true);
            Assert.Equal(Path.Combine(dir, "report_2.txt"), moved);
            Assert.Equal("new", File.ReadAllText(moved));
            // A missing source gives null.
            Assert.Null(myFile.Move(Path.Combine(dir, "missing.txt"), Path.Combine(dir, "other.txt"), true));
            Directory.Delete(dir, true);
        }
    }
}
