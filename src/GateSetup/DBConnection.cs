using System;
using System.Data.OleDb;

namespace GateSetup
{
	/// <summary>
	/// Data adapters on Gates.mdb for the device list and the reports; every value is a parameter.
	/// </summary>
	class DBConnection
	{
		/// <summary>
		/// The devices, by name
		/// </summary>
		public OleDbDataAdapter getDataFromDevices()
		{
			return new OleDbDataAdapter(new OleDbCommand("SELECT device_name, ip_address FROM devices ORDER BY device_name", new OleDbConnection(Global.GetConnectionString)));
		}

		/// <summary>
		/// Transactions by date; recType 1 keeps passType, 2 keeps card, 0 all; transType 1 keeps
		/// OK readings, 2 errors, 0 all.
		/// </summary>
		public OleDbDataAdapter getDataFromTrans(DateTime start, DateTime end, int recType, string card, string passType, int transType)
		{
			OleDbCommand cmd = TransCommand(start, end);
			string sql = cmd.CommandText;
			if (recType == 1)
			{
				sql += " AND pass_type = @pass_type";
				cmd.Parameters.AddWithValue("@pass_type", passType);
			}
			else if (recType == 2)
			{
				sql += " AND card_number = @card_number";
				cmd.Parameters.AddWithValue("@card_number", card);
			}
			if (transType == 1)
				sql += " AND err_code = 0";
			else if (transType == 2)
				sql += " AND err_code <> 0";
			cmd.CommandText = sql + " ORDER BY trans_date";
			return new OleDbDataAdapter(cmd);
		}

		/// <summary>
		/// Transactions by date, each device's rows together in time order
		/// </summary>
		public OleDbDataAdapter getDataFromTransInLot(DateTime start, DateTime end)
		{
			OleDbCommand cmd = TransCommand(start, end);
			cmd.CommandText += " ORDER BY device_name, trans_date";
			return new OleDbDataAdapter(cmd);
		}

		// Whole days, from start's date to the end of end's date.
		private OleDbCommand TransCommand(DateTime start, DateTime end)
		{
			OleDbCommand cmd = new OleDbCommand("SELECT * FROM trans WHERE trans_date >= @start AND trans_date < @end", new OleDbConnection(Global.GetConnectionString));
			cmd.Parameters.AddWithValue("@start", start.Date);
			cmd.Parameters.AddWithValue("@end", end.Date.AddDays(1));
			return cmd;
		}
	}
}
