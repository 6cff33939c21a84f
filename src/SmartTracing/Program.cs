using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using AVI;

namespace SmartTracing
{
	static class Program
	{
		static private Mutex _appMutex;

		/// <summary>
		/// Joins exactly six arguments, each followed by a comma; "1 2 3 4 5 6" gives
		/// "1,2,3,4,5,6,". Any other count returns false and an empty string.
		/// </summary>
		static private bool MakeScheduleToString(string[] commandLine, out string scheduleString)
		{
			bool result = false;
			string res = string.Empty;

			if (commandLine.Length == 6)
			{
                res = string.Format("{0},{1},{2},{3},{4},{5},",commandLine[0],commandLine[1],commandLine[2],commandLine[3],commandLine[4],commandLine[5]);
				result = true;
			}

			scheduleString = res;

			return result;
		}

		static private bool IsSingleInstance()
		{
			bool isSuccess = false;

			// The mutex is requested as initially owned; only the first process gets createdNew
			// true and holds it until it exits.
			_appMutex = new Mutex(true, "SMTRC_MUTEX", out isSuccess);

			if (! isSuccess)
			{
				// A later process drops its handle at once so it never keeps the name alive.
				_appMutex.Close();
				_appMutex = null;
			}

			return isSuccess;
		}

		static private bool IsCloseCommand(string[] commandLine)
		{
			bool res = false;

			// Only a single argument "close", in any case, counts as the close command.
			if (commandLine.Length == 1)
				if (commandLine[0].ToUpper() == "CLOSE") res = true;

			return res;
		}

		[STAThread]
		static void Main(string[] args)
		{			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			bool isClosedCmd = IsCloseCommand(args);

			//SmartTracing.exe is single mode.
			if (IsSingleInstance())
			{
				//No other SmartTracing.exe is running.
				//When SmartTracing.exe open mode is close, no window is opened.
				if (! isClosedCmd)
				{
					Application.Run(new MainForm(args));
				}
			}
			else
			{
				//Another SmartTracing.exe is already running.
				//Find that process and close it,
				//or send the schedule information to it.

				string schedule = string.Empty;
				Process currentProcess  = Process.GetCurrentProcess();
				// Processes are matched by executable name, so the current one must be skipped.
				Process[] allProcess = Process.GetProcessesByName(currentProcess.ProcessName);

				bool isMakeSchedule = MakeScheduleToString(args, out schedule);

                foreach (Process process in allProcess)
                {
                    if (process.Id != currentProcess.Id)
                    {
						//Kill Process when SmartTracing.exe open mode is close.
						if (isClosedCmd)
						{
							process.Kill();
						}
						else 
						//Send a schedule data to other SmartTracing.exe process.
						if (isMakeSchedule)
                        {
							IntPtr dataPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(schedule);
                            API.COPYDATASTRUCT copyData = new API.COPYDATASTRUCT();
                            copyData.dwData = IntPtr.Zero;
                            // Byte count is the string length plus one; an ANSI copy of an ASCII
                            // schedule has one byte per character plus a terminator.
                            copyData.cbData = schedule.Length + 1;
                            copyData.lpData = dataPtr;
                            // SendMessage blocks until the receiver handles WM_COPYDATA, so the
                            // buffer may be freed right after it returns.
                            API.SendMessage(process.MainWindowHandle, API.WM_COPYDATA, 0, ref copyData);
							System.Runtime.InteropServices.Marshal.FreeHGlobal(dataPtr);
                        }
                    }
                }
			}
		}
	}
}
