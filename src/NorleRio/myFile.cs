/*
 * Wraps file checks, deletes, moves and creation so that errors are caught rather than thrown. The
 * shorter overloads pass false for any flag they omit.
 */
using System.IO;
using System.Windows.Forms;

namespace NorleRio
{
	public static class myFile
	{
		/*-----------------------------------------------------------------*/
		public static bool Exists(string Filename)
		{
			return myFile.Exists(Filename, false);
		}
		/*-----------------------------------------------------------------*/
		public static bool Exists(string Filename, bool showMsg)
		{
			// Stays false if the check throws, so an error reads as a missing file.
			bool Result = false;

			try
			{
				Result = System.IO.File.Exists(Filename);
			}
			catch
			{
			}

			return Result;
		}
		/*-----------------------------------------------------------------*/
		public static void Delete(string Filename)
		{
			myFile.Delete(Filename, false);
		}
		/*-----------------------------------------------------------------*/
		public static void Delete(string Filename, bool showMsg)
		{
			try
			{
				System.IO.File.Delete(Filename);
			}
			catch (System.Exception e)
			{
				// With showMsg false, the error is dropped silently.
				if (showMsg)
					MessageBox.Show(e.Message);
			}
		}
		/*-----------------------------------------------------------------*/
		public static void Move(string fFilename, string tFilename)
		{
			myFile.Move(fFilename, tFilename, false, false);
		}
		/*-----------------------------------------------------------------*/
		public static string Move(string fFilename, string tFilename, bool mkUnique)
		{
			return myFile.Move(fFilename, tFilename, mkUnique, false);
		}
		/*-----------------------------------------------------------------*/
		public static string Move(string fFilename, string tFilename, bool mkUnique, bool overwrite)
		{
			if (mkUnique)
			{
				int idx = 1;
				// The base name comes from the original target, so suffixes replace each other
				// instead of stacking: if report.txt and report_1.txt both exist, the loop tries
				// report_1.txt and then settles on report_2.txt.
				string fname = System.IO.Path.GetFileNameWithoutExtension(tFilename);
				while (myFile.Exists(tFilename))
				{
					tFilename = System.IO.Path.Combine(
						System.IO.Path.GetDirectoryName(tFilename),
						fname + "_" +
						(idx++).ToString() +
						System.IO.Path.GetExtension(tFilename));
				}
			}
			try
			{
				// This runs inside the try, so a failed delete also makes the method return null.
				if (overwrite && File.Exists(tFilename))
				{
					File.Delete(tFilename);
				}
				// The source must exist and, without overwrite, the target must be free, or the
				// catch returns null.
				System.IO.File.Move(fFilename, tFilename);
			}
			catch
			{
				tFilename = null;
			}

			// Null means the move failed; otherwise the name the file was moved to.
			return tFilename;
		}
		/*-----------------------------------------------------------------*/
		public static System.IO.FileStream Create(string Filename)
		{
			System.IO.FileStream fstr = null;
			try
			{
				// The caller owns the returned stream and must dispose it; null means creation
				// failed.
				fstr = System.IO.File.Create(Filename);
			}
			catch
			{
			}
			return fstr;
		}
	}
}
