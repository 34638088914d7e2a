/*
 * Wraps directory existence checks and creation so that exceptions are swallowed: Exists answers
 * false when the check throws, and Create fails silently.
 */
namespace NorleRio
{
	public static class myDirectory
	{
		/*-----------------------------------------------------------------*/
		public static bool Exists(string Path)
		{
			bool Result = false;

			try
			{
				Result = System.IO.Directory.Exists(Path);
			}
			catch
			{
			}

			return Result;
		}
		/*-----------------------------------------------------------------*/
		public static void Create(string Path)
		{
			try
			{
				System.IO.Directory.CreateDirectory(Path);
			}
			catch
			{
			}
		}
	}
}
