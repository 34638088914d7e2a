/*
 * Lets the user pick one of three reports and, on Ok, runs the matching builder. Each builder
 * fills a DataSet table named "transWErrCodes" and hands it to ShowReport, which picks the report
 * class from the check box and shows it in a viewer dialog. Transactions reads its date range and
 * filters from frmPurgeTrans. The two lot reports walk transaction rows device by device and use
 * each device's reader_2_in setting to decide which reader number counts as entry. They expect
 * rows for one device_name to arrive next to each other.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace GateSetup
{
    public partial class frmSelectReport : Form
    {
        public frmSelectReport()
        {
            InitializeComponent();
        }

        private void frmSelectReport_Load(object sender, EventArgs e)
        {
            // Starting at index 0 means Ok never runs with SelectedIndex -1, which would match no
            // case in btnOk_Click.
            cboReport.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the in-lot list for the last 14 days through today. Per device, an entry read
        /// adds the card unless it is already held, and an exit read removes it. What remains are
        /// cards with no later exit. Example: reader_2_in false makes 1 the entry reader; card 55
        /// reading 1 then 2 is dropped, and card 56 reading only 1 stays.
        /// </summary>
        private void InLotReport()
        {
            DBConnection cn = new DBConnection();

            System.Data.OleDb.OleDbDataAdapter dataAdapter = cn.getDataFromTransInLot(DateTime.Now.Date.AddDays(-14), DateTime.Now.Date);

            NorleRio.SqlStmt Cmd = Global.GetStmt();

            System.Data.DataTable dTable = new System.Data.DataTable();
            dataAdapter.Fill(dTable);
            System.Data.DataTable dTable2 = dTable.Clone();
            System.Data.DataTable dTable3 = dTable.Clone();

            // This sentinel differs from real device names, so the first row always triggers a
            // settings lookup.
            string DevName = "xxxxXXX";
            bool reader2In = false;

            foreach (System.Data.DataRow dr1 in dTable.Rows)
            {
                if (DevName != (string)dr1["device_name"])
                {
                    // Moves the finished device's held rows into the result before starting an
                    // empty working table. If one device's rows were not contiguous, that device
                    // would be processed twice.
                    foreach (System.Data.DataRow dr2 in dTable2.Rows)
                        dTable3.Rows.Add(dr2.ItemArray);
                    dTable2 = dTable.Clone();
                    DevName = (string)dr1["device_name"];
                    // Doubling apostrophes keeps a name containing a quote from breaking the SQL
                    // literal.
                    Cmd.DoSQLFormat("SELECT * FROM devices WHERE device_name = '{0}'", DevName.Replace("'", "''"));
                    reader2In = Cmd.tfetch("reader_2_in");
                }

                System.Data.DataRow[] dr3 = new System.Data.DataRow[0];
                try
                {
                    // The filter compares card_number without quotes. If the expression cannot be
                    // evaluated, the catch leaves dr3 empty and the row is treated as not yet
                    // held.
                    dr3 = dTable2.Select(string.Format("card_number = {0}", dr1["card_number"]));
                }
                catch
                {
                }

                // This is the exit reader, the opposite of the entry reader chosen in
                // LotUsageReport.
                if ((int)dr1["reader"] == (reader2In ? 1 : 2))
                {
                    foreach (System.Data.DataRow dr4 in dr3)
                    {
                        dr4.Delete();
                    }
                    // Commits the deletions so the rows leave the table. Otherwise the final copy
                    // loop would meet deleted rows, whose ItemArray cannot be read.
                    dTable2.AcceptChanges();
                }
                else if (dr3.Length == 0)
                {
                    dTable2.Rows.Add(dr1.ItemArray);
                    dTable2.AcceptChanges();
                }
            }

            // Flushes the last device, which the device-change branch never reaches.
            foreach (System.Data.DataRow dr2x in dTable2.Rows)
                dTable3.Rows.Add(dr2x.ItemArray);

            Cmd.Close();

            DataSet dataReport = new DataSet();
            dataReport.Tables.Add(dTable3);
            // Uses the same table name that TransReport fills, so either report class can bind to
            // it.
            dataReport.Tables[0].TableName = "transWErrCodes";
            ShowReport(dataReport);
        }

        /// <summary>
        /// Lists, for one chosen day, each card's first entry-reader row per device. Exit reads are
        /// ignored, so a card appears at most once per device however often it entered.
        /// </summary>
        private void LotUsageReport()
        {
            using (frmReportDate frm = new frmReportDate())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DBConnection cn = new DBConnection();

                    System.Data.OleDb.OleDbDataAdapter dataAdapter = cn.getDataFromTransInLot(frm.dtpDate.Value.Date, frm.dtpDate.Value.Date);

                    NorleRio.SqlStmt Cmd = Global.GetStmt();

                    System.Data.DataTable dTable = new System.Data.DataTable();
                    dataAdapter.Fill(dTable);

                    System.Data.DataTable dTable2 = dTable.Clone();
                    System.Data.DataTable dTable3 = dTable.Clone();

                    string DevName = "xxxxXXX";
                    bool reader2In = false;

                    foreach (System.Data.DataRow dr1 in dTable.Rows)
                    {
                        if (DevName != (string)dr1["device_name"])
                        {
                            foreach (System.Data.DataRow dr2 in dTable2.Rows)
                                dTable3.Rows.Add(dr2.ItemArray);
                            dTable2 = dTable.Clone();
                            DevName = (string)dr1["device_name"];
                            Cmd.DoSQLFormat("SELECT * FROM devices WHERE device_name = '{0}'", DevName.Replace("'", "''"));
                            reader2In = Cmd.tfetch("reader_2_in");
                        }
                        System.Data.DataRow[] dr3 = new System.Data.DataRow[0];
                        try
                        {
                            dr3 = dTable2.Select(string.Format("card_number = {0}", dr1["card_number"]));
                        }
                        catch
                        {
                        }

                        // With reader_2_in true, reader 2 is entry. A card already held keeps its
                        // earlier row.
                        if ((int)dr1["reader"] == (reader2In ? 2 : 1) && dr3.Length == 0)
                        {
                            dTable2.Rows.Add(dr1.ItemArray);
                            dTable2.AcceptChanges();
                        }
                    }

                    foreach (System.Data.DataRow dr2x in dTable2.Rows)
                        dTable3.Rows.Add(dr2x.ItemArray);

                    Cmd.Close();

                    DataSet dataReport = new DataSet();
                    dataReport.Tables.Add(dTable3);
                    dataReport.Tables[0].TableName = "transWErrCodes";
                    ShowReport(dataReport);
                }
            }
        }

        /// <summary>
        /// When the misc-fields box is checked, transReportEx is used; otherwise transReport. Both
        /// receive the same DataSet.
        /// </summary>
        private void ShowReport(DataSet dataReport)
        {
            using (frmReport frm = new frmReport())
            {
                if (chkMiscFields.Checked)
                {
                    transReportEx rpt = new transReportEx();
                    rpt.SetDataSource(dataReport);
                    frm.crystalReportViewer.ReportSource = rpt;
                }
                else
                {
                    transReport rpt = new transReport();
                    rpt.SetDataSource(dataReport);
                    frm.crystalReportViewer.ReportSource = rpt;
                }
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Reuses frmPurgeTrans as a range-and-filter picker by relabeling it and showing its
        /// selection groups.
        /// </summary>
        private void TransReport()
        {
            using (frmPurgeTrans frm = new frmPurgeTrans())
            {
                frm.grpSelect.Visible = true;
                frm.grpFilterErr.Visible = true;
                frm.Text = "Select Date Range for Report";
                frm.lblEndDate.Text = "End Date";
                frm.lblEndDate.Visible = true; frm.dtpEndDate.Visible = true;
                frm.lblStartDate.Text = "Start Date";
                frm.dtpEndDate.Value = DateTime.Today;
                frm.lblComment.Text = "";
                frm.btnPurge.Text = "&Ok";

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    DBConnection cn = new DBConnection();
                    int RecType = 0;
                    // RecType is 0 when neither radio is checked. If both were checked, the later
                    // check (card, 2) would win.
                    if (frm.radPassType.Checked) RecType = 1;
                    if (frm.radCard.Checked) RecType = 2;

                    int TransType = 0;
                    if (frm.radStatusOk.Checked) TransType = 1;
                    if (frm.radStatusErrors.Checked) TransType = 2;

                    System.Data.OleDb.OleDbDataAdapter dataAdapter = cn.getDataFromTrans(frm.dtpDate.Value, frm.dtpEndDate.Value, RecType, frm.txtCard.Text, frm.cboPassType.Text, TransType);

                    DataSet dataReport = new DataSet();
                    // Filling straight into "transWErrCodes" gives the report the same table name
                    // the lot reports set by hand.
                    dataAdapter.Fill(dataReport, "transWErrCodes");

                    ShowReport(dataReport);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Both buttons stay disabled while the report dialogs run, so Ok cannot start a second
            // report.
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                switch (cboReport.SelectedIndex)
                {
                    case 0: // Transactions
                        TransReport();
                        break;
                    case 1: // Currently In Lot
                        InLotReport();
                        break;
                    case 2: // Lot Usage
                        LotUsageReport();
                        break;
                }

                // Closes this dialog once the chosen report returns, even if its date dialog was
                // cancelled; on an exception the message is shown and the dialog stays open with its
                // buttons enabled again.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception message is shown, and re-enabling the buttons lets the user retry
                // or cancel.
                MessageBox.Show("Error: " + ex.Message);
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
            }
        }
    }
}
