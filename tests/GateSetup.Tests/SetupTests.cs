/*
 * Tests SetupForm and Global.SendCmd. The device list shows each devices row as name and IP
 * address, and SendSetup sends one device's setup string to a listener on TCPComm.Port and reports
 * the reply. An unreachable unit gives false and an empty reply. The list's column widths come
 * back after the form is closed and reopened, through the SetupColumnWidth setting.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorleRio;
using Xunit;

namespace GateSetup.Tests
{
    public class SetupTests
    {
        static ListView Devices(Form form)
        {
            return (ListView)form.Controls["lstDevices"];
        }

        [Fact]
        public void SetupFormListsTheDevices()
        {
            TestData.Clear();
            TestData.Insert("devices", "device_name", "West", "ip_address", "127.0.0.1");
            TestData.Insert("devices", "device_name", "East", "ip_address", "127.0.0.1");
            string[] listed = null;
            TestData.ShowDialog(new SetupForm(), top =>
            {
                listed = Devices(top).Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
                top.Close();
            });
            // West was inserted first, yet East is expected first, so the list is ordered by name.
            Assert.Equal(new[] { "East 127.0.0.1", "West 127.0.0.1" }, listed);
        }

        [Fact]
        public async Task SendSetupSendsTheRowsSetupStringAndShowsTheReply()
        {
            TestData.Clear();
            // Each field gets a distinct value so that its place in the sent string can be
            // checked.
            TestData.Insert("devices", "device_name", "Gate A", "ip_address", "127.0.0.1",
                "reader1pulse", 5, "reader2pulse", 6, "site_code", 11, "site_code2", 12, "site_code3", 13, "site_code4", 14,
                "passback", 1, "passback2", 2, "def_text1", "Welcome", "def_text2", "Bye", "wiegand", "26",
                "acceptcoin", true, "pback_type", 3, "passive_pb", false,
                "switchopen", true, "serhid", true, "sermag", false, "switchopen2", true, "serhid2", false, "sermag2", true,
                "read_delay", 4, "lane_1", 1, "lane_2", 2, "lane_3", 3, "lane_4", 4, "lane_5", 5,
                "lane_6", 6, "lane_7", 7, "lane_8", 8, "lane_9", 9, "lane_10", 10);

            // The test takes the gate unit's part on TCPComm.Port; Start throws if something else
            // already holds that port.
            TcpListener unit = new TcpListener(IPAddress.Loopback, TCPComm.Port);
            unit.Start();
            Task<string> received = Task.Run(() =>
            {
                using (TcpClient client = unit.AcceptTcpClient())
                {
                    NetworkStream ns = client.GetStream();
                    StringBuilder cmd = new StringBuilder();
                    int c;
                    while ((c = ns.ReadByte()) != '\r')
                        cmd.Append((char)c);
                    // Replies with ACK and a carriage return, four bytes in all.
                    ns.Write(Encoding.ASCII.GetBytes("ACK\r"), 0, 4);
                    return cmd.ToString();
                }
            });
            string shown = new SetupForm().SendSetup("Gate A");
            unit.Stop();

            // The fields follow S, each ending with a tab; acceptcoin true and passive_pb false
            // are sent as 1 and 0.
            Assert.Equal("S\t5\t6\t11\t12\t13\t14\t1\t2\tWelcome\tBye\t26\t1\t3\t0\t2\t3\t4\t1\t2\t3\t4\t5\t6\t7\t8\t9\t10\t", await received);
            // The carriage return is not part of the shown reply.
            Assert.Equal("Gate A replied: ACK", shown);
        }

        [Fact]
        public void UnreachableUnitGivesFalseAndAnEmptyReply()
        {
            string reply;
            // Nothing listens during this test, so the send fails.
            Assert.False(Global.SendCmd("127.0.0.1", "S\t", out reply));
            Assert.Equal("", reply);
        }

        [Fact]
        public void ColumnWidthsComeBackAfterARestart()
        {
            TestData.Clear();
            TestData.ShowDialog(new SetupForm(), top =>
            {
                Devices(top).Columns[0].Width = 150;
                Devices(top).Columns[1].Width = 95;
                top.Close();
            });
            // Closing the form stores the column widths in the default settings, comma-joined in
            // column order.
            Assert.Equal("150,95", new MyAppSettings()["SetupColumnWidth"]);

            int[] widths = null;
            TestData.ShowDialog(new SetupForm(), top =>
            {
                widths = Devices(top).Columns.Cast<ColumnHeader>().Select(c => c.Width).ToArray();
                top.Close();
            });
            Assert.Equal(new[] { 150, 95 }, widths);
        }
    }
}
