/*
 * Drives the reports as a user does. RunReport opens frmSelectReport through TestData.ShowDialog,
 * picks a report and its options, lets each test answer any date dialog that follows, and reads
 * back the rows the viewer grid shows. One test calls DBConnection.getDataFromTrans directly to
 * check its date, pass type, card and status filters. Another checks that a failing report leaves
 * the selection dialog's Cancel usable. All times are offsets from Day, so the data follows
 * today's date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GateSetup.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Day is three days before today at midnight; each transaction below is placed by an
        /// offset from it.
        /// </summary>
        static readonly DateTime Day = DateTime.Today.AddDays(-3);

        // Runs a report from frmSelectReport as a user does; fill answers its date dialog. Returns
        // the rows the report window shows as "device card yyyy-MM-dd HH:mm".
        static List<string> RunReport(int report, bool miscFields, Action<Form> fill)
        {
            // This stays null unless a frmReport appears, so a report that never opens fails the
            // assertion instead of matching.
            List<string> shown = null;
            TestData.ShowDialog(new frmSelectReport(), top =>
            {
                if (top is frmSelectReport)
                {
                    ((ComboBox)top.Controls["cboReport"]).SelectedIndex = report;
                    ((CheckBox)top.Controls["chkMiscFields"]).Checked = miscFields;
                    ((Button)top.Controls["btnOk"]).PerformClick();
                }
                else if (top is frmReport)
                {
                    shown = ((frmReport)top).crystalReportViewer.Rows.Cast<DataGridViewRow>()
                        .Select(r => r.Cells["device_name"].Value + " " + r.Cells["card_number"].Value + " " + ((DateTime)r.Cells["trans_date"].Value).ToString("yyyy-MM-dd HH:mm"))
                        .ToList();
                    top.Close();
                }
                else
                    fill(top);
            });
            return shown;
        }

        static string Row(string device, string card, DateTime date)
        {
            return device + " " + card + " " + date.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// Adds four rows: card 111 at 08:00 on Day and at midnight the day after, card 222 with
        /// err_code 7 at 23:30 on Day, and card 333 with err_code 1 one minute before Day.
        /// </summary>
        static void AddTransactions()
        {
            TestData.Clear();
            TestData.Trans("North", 1, "111", 0, "Monthly", Day.AddHours(8));
            TestData.Trans("North", 2, "222", 7, "Daily", Day.AddHours(23.5));
            TestData.Trans("North", 1, "111", 0, "Daily", Day.AddDays(1));
            TestData.Trans("North", 1, "333", 1, "Monthly", Day.AddMinutes(-1));
        }

        [Fact]
        public void TransactionsReportShowsTheRowsTheDialogPicks()
        {
            AddTransactions();
            List<string> shown = RunReport(0, true, top =>
            {
                frmPurgeTrans frm = (frmPurgeTrans)top;
                frm.dtpDate.Value = Day.AddDays(-1);
                frm.dtpEndDate.Value = Day.AddDays(1);
                frm.radCard.Checked = true;
                frm.txtCard.Text = "111";
                frm.radStatusOk.Checked = true;
                frm.btnPurge.PerformClick();
            });
            // The card and status filters drop 222 and 333; the 111 row at midnight after Day is
            // kept, since the end date falls exactly on it.
            Assert.Equal(new[] { Row("North", "111", Day.AddHours(8)), Row("North", "111", Day.AddDays(1)) }, shown);
        }

        [Fact]
        public void TransFiltersKeepWholeDaysPassTypeCardAndStatus()
        {
            AddTransactions();
            DBConnection cn = new DBConnection();
            Func<int, string, string, int, string[]> cards = (recType, card, passType, transType) =>
            {
                DataTable tab = new DataTable();
                // Passes Day at 15:00 and Day at midnight; the expected cards are exactly the two
                // stamped on Day, so both bounds are expected to widen to that whole day and leave
                // out the rows just before and just after it.
                cn.getDataFromTrans(Day.AddHours(15), Day, recType, card, passType, transType).Fill(tab);
                return tab.Rows.Cast<DataRow>().Select(r => (string)r["card_number"]).ToArray();
            };
            Assert.Equal(new[] { "111", "222" }, cards(0, "", "", 0));
            Assert.Equal(new[] { "111" }, cards(1, "", "Monthly", 0));
            Assert.Equal(new[] { "222" }, cards(2, "222", "", 0));
            // transType 1 keeps only the err_code 0 row, and transType 2 below keeps only the
            // err_code 7 row.
            Assert.Equal(new[] { "111" }, cards(0, "", "", 1));
            Assert.Equal(new[] { "222" }, cards(0, "", "", 2));
        }

        [Fact]
        public void InLotReportKeepsEarliestUnmatchedEntryByReader2In()
        {
            TestData.Clear();
            // reader_2_in sets which reader counts as the entry at each device: reader 2 at North,
            // reader 1 at South.
            TestData.Insert("devices", "device_name", "North", "reader_2_in", true);
            TestData.Insert("devices", "device_name", "South", "reader_2_in", false);
            // North: reader 2 enters, reader 1 exits.
            TestData.Trans("North", 2, "100", 0, "", Day.AddHours(9));
            TestData.Trans("North", 2, "100", 0, "", Day.AddHours(10));
            TestData.Trans("North", 2, "200", 0, "", Day.AddHours(9));
            TestData.Trans("North", 1, "200", 0, "", Day.AddHours(11));
            // Card 200 enters and then exits, so it is matched and left out; card 300 only exits
            // and is left out too.
            TestData.Trans("North", 1, "300", 0, "", Day.AddHours(12));
            // South: reader 1 enters, reader 2 exits.
            TestData.Trans("South", 1, "100", 0, "", Day.AddHours(13));
            TestData.Trans("South", 1, "400", 0, "", Day.AddHours(9));
            TestData.Trans("South", 2, "400", 0, "", Day.AddHours(14));
            // This entry is unmatched but twenty days old, and is expected not to be shown.
            TestData.Trans("South", 1, "500", 0, "", DateTime.Today.AddDays(-20));

            List<string> shown = RunReport(1, false, null);
            // North's card 100 shows its earlier 09:00 entry, not the 10:00 one.
            Assert.Equal(new[] { Row("North", "100", Day.AddHours(9)), Row("South", "100", Day.AddHours(13)) }, shown);
        }

        [Fact]
        public void ReportErrorLeavesTheDialogClosable()
        {
            TestData.Clear();
            // The only data is a trans row with no device name and no devices rows; with it,
            // report 1 is expected to fail.
            TestData.Insert("trans", "reader", 1, "card_number", "100", "trans_date", Day);
            bool cancelEnabled = false;
            TestData.ShowDialog(new frmSelectReport(), top =>
            {
                if (top is frmSelectReport)
                {
                    ((ComboBox)top.Controls["cboReport"]).SelectedIndex = 1;
                    ((Button)top.Controls["btnOk"]).PerformClick();
                    // Read right after the failed run, before Cancel is clicked.
                    cancelEnabled = top.Controls["btnCancel"].Enabled;
                    ((Button)top.Controls["btnCancel"]).PerformClick();
                }
                else
                    top.Close();
            });
            Assert.True(cancelEnabled);
        }

        [Fact]
        public void LotUsageReportShowsFirstEntryPerCardAndDevice()
        {
            TestData.Clear();
            TestData.Insert("devices", "device_name", "North", "reader_2_in", true);
            TestData.Insert("devices", "device_name", "South", "reader_2_in", false);
            TestData.Trans("North", 2, "100", 0, "", Day.AddHours(8));
            TestData.Trans("North", 2, "100", 0, "", Day.AddHours(12));
            TestData.Trans("North", 1, "200", 0, "", Day.AddHours(9));
            TestData.Trans("South", 1, "100", 0, "", Day.AddHours(9));
            // This entry comes after the chosen date of Day at 17:00, and North's card 200 comes
            // in at reader 1, which is the exit there, so neither row is expected.
            TestData.Trans("South", 1, "300", 0, "", Day.AddDays(1));

            List<string> shown = RunReport(2, false, top =>
            {
                ((frmReportDate)top).dtpDate.Value = Day.AddHours(17);
                ((Button)top.Controls["btnOk"]).PerformClick();
            });
            Assert.Equal(new[] { Row("North", "100", Day.AddHours(8)), Row("South", "100", Day.AddHours(9)) }, shown);
        }
    }
}
