// Stand-in for the Loger library: appends each message, after its time, to a file for the day.
using System;
using System.IO;
namespace Loger
{
	public class log
	{
		private static readonly object _WriteLock = new object();
		private string _Folder;

		public log(string folder)
		{
			_Folder = folder;
			Directory.CreateDirectory(folder);
		}
		public void logWrite(string message)
		{
			lock (_WriteLock)
			{
				DateTime now = DateTime.Now;
				File.AppendAllText(Path.Combine(_Folder, now.ToString("yyyyMMdd") + ".log"), now.ToString("HH:mm:ss.fff") + " " + message + Environment.NewLine);
			}
		}
	}
}
