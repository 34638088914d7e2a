/*
 * Buffers timestamped messages in memory and appends them to a log file when flushed. Every
 * constructor calls startMessL, which resolves the file path, picks the target file (with a
 * day-number suffix when OnePerDay is set), may delete an old file, ensures the folder exists and
 * queues a "Start Log" line. Add and Flush feed iFlush, which writes the buffer to OpenFile and
 * clears it. The finalizer makes a last flush.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using NorleRio;


namespace NorleRio
{
	/// <summary>
	/// This class handles the Message logging function for the application. It simply extends the ArrayList class
	/// to add one or more lines to the arraylist, and then allows them to be written to a file if required and reset for new messages.
	/// </summary>
	public class MessLog : ArrayList
	{
		/// <summary>
		/// Zero or less turns off auto-flush; with 250, the 250th Add writes the buffer out.
		/// </summary>
		public int maxItems = 250;

		const string DATEFORMAT = "HH:mm:ss.fff dd/MM/yy";
		string fLogFileName;
		string fLogPath;
		string OpenFile;
		bool OverWrite = false;
		bool OnePerDay = false;
		bool FullMonth = false;
		bool AddVersion = true;
		bool noStartMsg = false;
		/// <summary>
		/// Day number built into the current file name, -1 until GetDtFileName runs; iFlush
		/// compares it with today's day number to detect a new day.
		/// </summary>
		int LDayOfWeek = -1;

		public MessLog(string FileName)
		{
			fLogFileName = FileName;
			OverWrite = true;
			OnePerDay = true;
			FullMonth = false;
			noStartMsg = false;
			startMessL();
		}
		public MessLog(string FileName, bool noLeadMsg)
		{
			fLogFileName = FileName;
			OverWrite = true;
			OnePerDay = true;
			FullMonth = false;
			noStartMsg = noLeadMsg;
			startMessL();
		}
		public MessLog(string FileName, bool OverWr, bool OnePD, bool KeepMonth)
		{
			fLogFileName = FileName;
			FullMonth = KeepMonth;
			OverWrite = OverWr;
			OnePerDay = OnePD;
			noStartMsg = false;
			startMessL();

		}
		public MessLog(string FileName, bool OverWr, bool OnePD, bool KeepMonth, bool noLeadMsg)
		{
			fLogFileName = FileName;
			FullMonth = KeepMonth;
			OverWrite = OverWr;
			OnePerDay = OnePD;
			noStartMsg = noLeadMsg;
			startMessL();

		}
		~MessLog()
		{
			if (!noStartMsg)
			{
				Flush("End Log");
			}
			else
			{
				Flush("");
			}
		}
		private void startMessL()
		{
			if (fLogFileName.Length == 0) fLogFileName = "Messages.log";

			// A name that neither starts with a backslash nor has a drive colon at index 1 is
			// taken as relative to ApplicationPath.
			if (!fLogFileName.StartsWith("\\") && fLogFileName.Substring(1, 1) != ":")
				fLogFileName = ApplicationPath() + fLogFileName;

			fLogFileName = Path.GetFullPath(fLogFileName);
			fLogPath = Path.GetDirectoryName(fLogFileName);

			if (this.OnePerDay)
			{
				// Under OnePerDay the file is not deleted here; iFlush deletes it when the day
				// number changes and OverWrite is set.
				OpenFile = GetDtFileName();
			}
			else
			{
				OpenFile = fLogFileName;
				if (OverWrite)
				{
					if (myFile.Exists(OpenFile))
						myFile.Delete(OpenFile);
				}
			}

			try
			{
				if (!myDirectory.Exists(Path.GetDirectoryName(OpenFile)))
				{
					myDirectory.Create(Path.GetDirectoryName(OpenFile));
				}
			}
			catch { }

			if(!noStartMsg) Add("Start Log");
			// The version header goes out on the first flush only when start messages are on.
			AddVersion = !noStartMsg;
		}

		/// <summary>
		/// Appends text to the last buffered line without a new timestamp, returning Count, or
		/// Add's result when the buffer is empty.
		/// </summary>
		public int AddToLast(string mess)
		{
			int ret = this.Count;
			if (Count > 0) 
			{
				try { this[Count-1] = this[Count-1] + mess;}
				catch{}
			}
			else
				ret = this.Add(mess);
			return ret;
		}

		public override int Add(object mess)
		{
			int ret = 0;
			try		
			{
				ret = base.Add(DateTime.Now.ToString(DATEFORMAT) + " - " + mess);
			}
			catch{}
			// Reaching the limit flushes and clears the list, so 0 is returned instead of the
			// index.
			if(maxItems>0 && Count >= maxItems)
			{
				iFlush("");
				ret = 0;
			}
			return ret;
		}

		public void Flush(string msg, params object[] args)
		{
			iFlush(string.Format (msg, args)); 
		}
		public void Flush(string msg)
		{
			iFlush(msg); 
		}
		public void Flush()
		{
			iFlush(""); 

		}
		private void iFlush(string msg)
		{
			try
			{
				if (msg.Length > 0)
				{
					try 
					{
						// Uses base.Add so the closing line cannot trigger Add's auto-flush back
						// into iFlush.
						base.Add (DateTime.Now.ToString(DATEFORMAT) + " - " + msg);
					}
					catch{}
				}
				if (Count > 0)
				{
					int DayN;
					if (OnePerDay)
					{
						if (FullMonth)
						{
							DayN = DateTime.Now.Day;
						}
						else
						{
							DayN = 1+(int)DateTime.Now.DayOfWeek ;
						}
						// On a new day the file switches; with OverWrite the week-old (or
						// month-old) file of that number is replaced and the version header
						// re-armed.
						if (LDayOfWeek != DayN)
						{
							OpenFile = GetDtFileName();
							if (OverWrite)
							{
								if (myFile.Exists(OpenFile))
									myFile.Delete(OpenFile);
								AddVersion = !noStartMsg;
							}
						}
					}
					try 
					{
						using (FileStream tfs = new FileStream(OpenFile,FileMode.OpenOrCreate))
						{
							using(StreamWriter tsw = new StreamWriter(tfs))
							{
								// OpenOrCreate plus a seek to the end makes every flush append.
								tfs.Seek(0,SeekOrigin.End);
								if (AddVersion)
								{
									try{tsw.WriteLine(".....................  Version - " + Assembly.GetExecutingAssembly().GetName().Version.ToString()) ;}catch{}
									AddVersion = false;
								}
								for(int i =0; i < Count;i++)
								{															
									tsw.WriteLine(this[i]);
								}
								// If writing throws, the exception is swallowed before this line
								// and the lines stay buffered for the next flush.
								this.Clear();
							}
						}

					}				
					catch{}
				}
			}
			catch{}
		}
		public string GetDtFileName()
		{
			string OFExt = Path.GetExtension(fLogFileName);
			if (FullMonth)
			{
				LDayOfWeek = DateTime.Now.Day;
			}
			else
			{
				// DayOfWeek counts Sunday as 0, giving suffixes 1–7, so Messages.log on a Tuesday
				// becomes Messages3.log; FullMonth uses 1–31.
				LDayOfWeek = 1 + (int)DateTime.Now.DayOfWeek;
			}
			return  fLogPath +"\\"+
				Path.GetFileNameWithoutExtension( fLogFileName ) + LDayOfWeek.ToString() +
				OFExt;
		}
		public static string ApplicationPath()
		{
			string prg = Assembly.GetExecutingAssembly().GetName().CodeBase;
			int inx = prg.LastIndexOf("/");
			if (inx >= 0) 
			{
				prg = prg.Replace ('/','\\');
			}
			if (prg.ToLower().StartsWith("file:"))
			{
				prg = prg.Substring(5);
				inx = prg.IndexOf(":");
				if (inx >= 0)
				{
					prg = prg.Substring(inx-1);
				}
			}
			inx = prg.LastIndexOf("\\");
			if (inx == -1)
			{
				prg = "";
			}
			else
			{
				prg = prg.Remove(inx+1,prg.Length - inx-1);
			}
			// Drops a trailing bin\ so the folder above bin is used.
			if (prg.ToLower().EndsWith("\\bin\\"))
			{
				prg = prg.Substring(0,prg.Length -4);
			}
			return prg;
		}


	}
}
