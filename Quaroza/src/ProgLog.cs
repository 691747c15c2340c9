/*
 * Appends timestamped, tagged lines to one system log file under the common application data
 * folder. LogRotate renames that file to a dated backup and deletes any file in the folder not
 * written for more than 28 days. Every write and every rotation takes the same static ThreadLock,
 * so concurrent threads never interleave file access.
 */
using System;
using System.IO;
using System.Text;

namespace Quaroza
{
	public class ProgLog
    {
		private static readonly string SysLogPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quaroza\\\\Logs\\\\System\\\\");
		private static readonly string SysLogName = "syslog.log";

		public static bool LogRotate()
		{
			lock (ThreadLock)
			{
				// Rotate logs
				string bakLogName = SysLogPath + "syslog_" + DateTime.Now.ToString("MM_dd_yy") + ".log";
				if (File.Exists(SysLogPath + SysLogName) && (File.Exists(bakLogName) == false))
				{
					File.Move(SysLogPath + SysLogName, bakLogName);
				}
				if (!Directory.Exists(SysLogPath))
				{
					return true;
				}
				string[] files = Directory.GetFiles(SysLogPath);
				foreach (string name in files)
				{
					// Age is judged by last write time, so any file in the log folder goes once it
					// has been untouched for more than 28 days.
					DateTime creationTime = File.GetLastWriteTime(name);
					if ((DateTime.Now - creationTime).TotalDays > 28)
					{
						File.Delete(name);
					}
				}
			}
			return true;
		}

		public enum LogThread { None, Wireless, Alarms, IVR, WebIVR, Logs, WebLogs, WatchDog, MainUI, ServiceRecords, Mqtt, FirebaseDB }

		public enum LogTypes { Program, AC2610, ThreadState }

		static object ThreadLock = new object();
		public static void WriteThreadLog(LogThread Thread, string Message)
		{
			WriteLog(LogTypes.ThreadState, Thread, "", Message);
		}

		public static void WriteProgLog(LogThread Thread, string Message)
		{
			WriteLog(LogTypes.Program, Thread, "", Message);
		}

		public static void Write2620Log(LogThread Thread, string ID, string Message)
		{
			WriteLog(LogTypes.AC2610, Thread, ID, Message);
		}

		public static void WriteLog(LogTypes Type, LogThread Thread, string ID, string Message)
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append(DateTime.Now.ToString("MM/dd/yy HH:mm:ss.ff"));
			switch (Type)
			{
				case LogTypes.ThreadState:
					strBuilder.Append("[ Thread  ]");
					break;
				case LogTypes.Program:
					strBuilder.Append("[ Program ]");
					break;
				case LogTypes.AC2610:
					// For this type the entry reads "[ 2620-" followed by the ID and "]".
					strBuilder.Append("[ 2620-");
					strBuilder.Append(ID);
					strBuilder.Append("]");
					break;
			}
			switch(Thread)
			{
				case LogThread.Alarms: strBuilder.Append("[ Alarms ]: "); break;
				case LogThread.IVR: strBuilder.Append("[  IVR   ]: "); break;
				case LogThread.WebIVR: strBuilder.Append("[Web IVR ]: "); break;
				case LogThread.Wireless: strBuilder.Append("[Wireless]: "); break;
				case LogThread.Logs: strBuilder.Append("[Logging ]: "); break;
				case LogThread.WebLogs: strBuilder.Append("[Web log ]: "); break;
				case LogThread.WatchDog: strBuilder.Append("[WatchDog]: "); break;
				case LogThread.MainUI: strBuilder.Append("[Main UI ]: "); break;
				case LogThread.ServiceRecords: strBuilder.Append("[Records ]: "); break;
				case LogThread.Mqtt: strBuilder.Append("[  Mqtt  ]: "); break;
				// FirebaseDB has no case, so its entries carry no thread tag.
				case LogThread.None: strBuilder.Append("[  None  ]: "); break;
			}
			// Only the timestamp and tags go to the console; the message is added afterwards.
			System.Console.WriteLine(strBuilder.ToString());
			// Line breaks inside the message become "<br>", so each entry takes exactly one line
			// of the file.
			strBuilder.Append(Message.Replace("\r\n", "<br>"));
			strBuilder.Append("\r\n");

			lock (ThreadLock)
			{
				try
				{
					if (!Directory.Exists(Path.GetDirectoryName(SysLogPath)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(SysLogPath));
					}
					File.AppendAllText(SysLogPath + SysLogName, strBuilder.ToString());
				}
				catch
				{
					// Write failures are dropped silently, so logging never throws to the caller.
					return;
				}
			}
		}
	}
}
