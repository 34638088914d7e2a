/*
 * Lists gate devices from a database, remembers the list's column widths in app settings, and
 * sends a chosen device a tab-separated setup line over TCP. On load, rows from DBConnection fill
 * the list and the saved widths are applied; on closing, the current widths are written back. The
 * send button looks the device up by name with a parameterized query, builds the setup line from
 * that row, sends it through Global.SendCmd, then logs and shows the outcome. Global holds the
 * shared helpers: a connection string built once, one shared log, and number conversions that
 * never throw.
 */
using System;
using System.Windows.Forms;

namespace GateSetup
{
	//--------------------------------
	// GateOpenItem
	//--------------------------------
	public class GateOpenItem
	{
		public string Desc {get;set;}
		public int Id {get;set;}
		
		public GateOpenItem(int id, string desc)
		{
			Desc = desc;
			Id = id;			
		}
		
		/// <summary>
		/// List boxes and combo boxes show an item through ToString, so they display the
		/// description rather than the type name.
		/// </summary>
		public override string ToString()
		{
			return Desc;
		}
	}
	

	//--------------------------------
	// SetupForm, the main window
	//--------------------------------
	public partial class SetupForm : Form
	{
		public SetupForm()
		{
			InitializeComponent();
		}

		private void SetupForm_Load(object sender, EventArgs e)
		{
			System.Data.DataTable dTable = new System.Data.DataTable();
			new DBConnection().getDataFromDevices().Fill(dTable);
			foreach (System.Data.DataRow dr in dTable.Rows)
			{
				// Text is device_name, which SendSetup later uses as the lookup key; ip_address
				// becomes the second column.
				lstDevices.Items.Add(new ListViewItem(new string[] { dr["device_name"].ToString(), dr["ip_address"].ToString() }));
			}
			// The saved setting is a comma list of widths, and any column without a saved value
			// gets 80.
			Global.GetColumnWidths(lstDevices, NorleRio.MyAppSettings.Default["SetupColumnWidth"]);
		}

		private void SetupForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Global.SetColumnWidths(lstDevices, "SetupColumnWidth");
		}

		private void btnSendSetup_Click(object sender, EventArgs e)
		{
			if (lstDevices.SelectedItems.Count == 0)
			{
				MessageBox.Show("Select a device first.");
				return;
			}
			// Only the first selected device is sent, even when several are selected.
			MessageBox.Show(SendSetup(lstDevices.SelectedItems[0].Text));
		}

		/// <summary>
		/// Send a device its setup; returns the line to show
		/// </summary>
		internal string SendSetup(string deviceName)
		{
			NorleRio.SqlStmt stmt = Global.GetStmt();
			stmt.Add("@device_name", deviceName);
			stmt.DoSQLFormat("SELECT * FROM devices WHERE device_name = @device_name");
			// The address and the whole setup line are read from the fetched row before the
			// statement is closed.
			string ip = stmt.fetch("ip_address");
			string setup = Global.BuildSetupString(stmt);
			stmt.Close();

			string reply;
			string msg;
			// False means only that the connection failed; once connected, whatever Write returns
			// is reported, even an empty reply.
			if (Global.SendCmd(ip, setup, out reply))
			{
				msg = deviceName + " replied: " + reply;
			}
			else
			{
				msg = "The unit at " + ip + " could not be reached.";
			}
			// The outcome is logged whether or not the unit answered, then returned for the
			// message box.
			Global.messLog.Flush(msg);
			return msg;
		}

		private void btnReports_Click(object sender, EventArgs e)
		{
			using (frmSelectReport frm = new frmSelectReport())
			{
				frm.ShowDialog(this);
			}
		}
	}

	//--------------------------------
	// Global Class
	//--------------------------------
	class Global
	{
		/// <summary>
		/// Get The Connection String For Our Access Database
		/// </summary>
		public static string GetConnectionString
		{
			get
			{
				// Built on first access and cached in the static field; the file name is appended
				// to ApplicationPath with no separator added.
				if (ConnectionString == null)
				{
					ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + NorleRio.MessLog.ApplicationPath() + @"Gates.mdb";
				}
				return ConnectionString;
			}
		}

		/// <summary>
		/// Get A list Of readers and devices
		/// </summary>
		public static void GetIntList(string list, out int[] readers, out int[] devIds)
		{
			readers = new int[0];
			devIds = new int[0];
			// Entries come in reader,device pairs, so "3,10,4,11" gives readers [3,4] and devIds
			// [10,11]; an empty list gives two empty arrays, and unlike atoi, a non-numeric entry
			// throws.
			if (list != string.Empty)
			{
				string[] s = list.Split(',');
				readers = new int[s.Length/2];
				devIds = new int[s.Length/2];
				int i = 0;
				for (int j = 0; j < s.Length; j += 2)
				{
					readers[i] = Convert.ToInt32(s[j]);
					devIds[i++] = Convert.ToInt32(s[j + 1]);
				}
			}
		}

		/// <summary>
		/// Get an instance of the database
		/// </summary>
		public static NorleRio.SqlStmt GetStmt()
		{
			NorleRio.SqlStmt stmt = new NorleRio.SqlStmt();
			// Every statement shares the one log and the cached connection string.
			stmt.Mess = messLog;
			stmt.ConnectionData = GetConnectionString;
			return stmt;
		}

		/// <summary>
		/// Get The error string for passback errors, etc
		/// </summary>
		public static string ErrorString(int err)
		{
			string s = "OK";

			// Codes 1 to 14 have text; 0 and any other value fall through to "OK".
			switch (err)
			{
				case 1:
					s = "Not on file"; break;
				case 2:
					s = "Access Time"; break;
				case 3:
					s = "Access Day"; break;
				case 4:
					s = "Access Error"; break;
				case 5:
					s = "Invalid Site"; break;
				case 6:
					s = "Out Of Date"; break;
				case 7:
					s = "Passback Error"; break;
				case 8:
					s = "Pass Empty"; break;
				case 9:
					s = "Expired"; break;
				case 10:
					s = "Date Range"; break;
				case 11:
					s = "Card Expiry"; break;
				case 12:
					s = "Read Timer"; break;
				case 13:
					s = "Deleted"; break;
				case 14:
					s = "Invalid Lane"; break;
			}
			return s;
		}

		/// <summary>
		/// Build the string to send to the unit
		/// </summary>
		public static string BuildSetupString(NorleRio.SqlStmt stmt)
		{
			System.Text.StringBuilder s = new System.Text.StringBuilder();

			// The line starts with "S" and is followed by fields in a fixed order, each one ending
			// in a tab, the last included. Flags are sent as 1 or 0.
			s.Append("S\t");
			s.Append(stmt.ifetch("reader1pulse"));
			s.Append("\t");
			s.Append(stmt.ifetch("reader2pulse"));
			s.Append("\t");
			s.Append(stmt.ifetch("site_code"));
			s.Append("\t");
			s.Append(stmt.ifetch("site_code2"));
			s.Append("\t");
			s.Append(stmt.ifetch("site_code3"));
			s.Append("\t");
			s.Append(stmt.ifetch("site_code4"));
			s.Append("\t");
			s.Append(stmt.ifetch("passback"));			// passback type
			s.Append("\t");
			s.Append(stmt.ifetch("passback2"));
			s.Append("\t");
			s.Append(stmt.fetch("def_text1"));
			s.Append("\t");
			s.Append(stmt.fetch("def_text2"));
			s.Append("\t");
			s.Append(stmt.fetch("wiegand"));
			s.Append("\t");
			s.Append(stmt.tfetch("acceptcoin")?1:0);
			s.Append("\t");
			s.Append(stmt.ifetch("pback_type"));			// On Ty To Off Ty
			s.Append("\t");
			s.Append(stmt.tfetch("passive_pb")?1:0);
			s.Append("\t");
			// Later checks overwrite earlier ones, so with switchopen and sermag both set the mode
			// is 3, and with none set it is 0.
			int i  = 0;
			if ( stmt.tfetch("switchopen")) { i = 1; }
			if ( stmt.tfetch("serhid")) { i = 2; }
			if ( stmt.tfetch("sermag")) { i = 3; }
			s.Append(i);
			s.Append("\t");
			i  = 0;
			if ( stmt.tfetch("switchopen2")) { i = 1; }
			if ( stmt.tfetch("serhid2")) { i = 2; }
			if ( stmt.tfetch("sermag2")) { i = 3; }
			s.Append(i);
			s.Append("\t");
			s.Append(stmt.ifetch("read_delay"));
			s.Append("\t");


			s.Append(stmt.ifetch("lane_1"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_2"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_3"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_4"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_5"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_6"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_7"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_8"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_9"));
			s.Append("\t");
			s.Append(stmt.ifetch("lane_10"));
			s.Append("\t");

			return s.ToString();
		}

		/// <summary>
		/// Convert a string to integer, avoiding exceptions
		/// </summary>
		public static int atoi(string s)
		{
			// Any text that won't convert, or that overflows, gives 0 instead of an exception, so
			// "12" gives 12 and "x" gives 0.
			int i = 0;
			try {
				i = Convert.ToInt32(s);
			} catch{}
			return i;
		}

		/// <summary>
		/// Convert string to double, avoiding exceptions
		/// </summary>
		public static double atod(string s)
		{
			double d = 0;
			try {
				d = Convert.ToDouble(s);
			} catch {}
			return d;
		}

		/// <summary>
		/// Fills len slots with def and then overwrites them in order from the comma list, dropping
		/// extra entries: "100,200" with len 3 and def 80 gives [100,200,80]. A single value with
		/// no comma, or an empty string, leaves every slot at def, and blank entries become 0.
		/// </summary>
		public static int[] GetIntArray(string param, int len, int def)
		{
			string[] e = param.Split(',');
			int[] arr = new int[len];

			int i;
			for (i = 0; i < arr.Length; i ++)
			{
				arr[i] = def;
			}

			int j = 0;
			if (e.Length > 1)
			{
				foreach (string e1 in e)
				{
					if (j < len)
					{
						arr[j++] = atoi(e1);
					}
				}
			}
			return arr;
		}

		/// <summary>
		/// Joins with commas, so [100,200,80] gives "100,200,80" and an empty array gives "".
		/// </summary>
		public static string PutIntArray(int [] array)
		{
			string s = "";
			foreach (int i in array)
			{
				if (s != string.Empty)
				{
					s += ",";
				}
				s += i.ToString();
			}
			return s;
		}

		public static void GetColumnWidths(System.Windows.Forms.ListView view, string param)
		{
			int j = 0;
			int[] arr = GetIntArray(param, view.Columns.Count, 80);

			foreach (System.Windows.Forms.ColumnHeader ch in view.Columns)
			{
				ch.Width = arr[j++];
			}
		}

		public static void SetColumnWidths(System.Windows.Forms.ListView view, string param)
		{
			int j = 0;
			int[] arr = new int[view.Columns.Count];

			foreach (System.Windows.Forms.ColumnHeader ch in view.Columns)
			{
				 arr[j++] = ch.Width;
			}
			// The new widths are saved right away, so they outlast the process.
			NorleRio.MyAppSettings.Default.ChangeKey(param, PutIntArray(arr));
			NorleRio.MyAppSettings.Default.Save();
		}

		/// <summary>
		/// Send A command
		/// </summary>
		public static bool SendCmd(string ip, string cmd, out string data)
		{
			data = "";
			bool ok = true;

			// The port is closed whether or not Connect succeeded, and data stays "" when it
			// failed.
			TCPComm port = new TCPComm();
			if (port.Connect(ip) == false)
			{
				ok = false;
			}

			if (ok)
			{
				port.Write(cmd, out data);
			}
			port.Close();
			return ok;
		}

		/// <summary>
		/// Stays null until GetConnectionString is first read.
		/// </summary>
		static string ConnectionString = null;
		public static NorleRio.MessLog messLog = new NorleRio.MessLog("log\\GateSetup.log");
	}
}
