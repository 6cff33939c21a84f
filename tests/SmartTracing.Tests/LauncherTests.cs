/*
 * Runs SmartLauncher.exe as a separate process from a fresh folder, with HOME pointing at a new
 * save folder so that the launcher's Schedule.XML is found there. Launcher copies the exe and its
 * companion file next to each other. Start runs the companion file with the quoted exe path first,
 * followed by any arguments. One test puts a compiled SMTRC.exe next to the launcher that only
 * appends its arguments to args.txt. The other test checks that a "close" start ends a launcher
 * that is already running.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace SmartTracing.Tests
{
	/// <summary>
	/// SmartLauncher.exe runs as its own process, as the README starts it, with HOME (and so its
	/// Schedule.XML) in a new folder.
	/// </summary>
	public class LauncherTests
	{
		static string Launcher(string folder)
		{
			// Climbs one folder at a time from the test's base folder until one holds
			// bin/SmartLauncher.exe.
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "bin", "SmartLauncher.exe"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			foreach (string file in new[] { "SmartLauncher.exe", "SmartLauncher" })
				File.Copy(Path.Combine(dir, "bin", file), Path.Combine(folder, file));
			return Path.Combine(folder, "SmartLauncher");
		}

		static Process Start(string launcher, string home, string args)
		{
			ProcessStartInfo info = new ProcessStartInfo(launcher, "\"" + launcher + ".exe\" " + args);
			info.UseShellExecute = false;
			info.EnvironmentVariables["HOME"] = home;
			// Mono's IOMAP setting makes it ignore differences of case and slash direction in file
			// paths.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(info);
		}

		static string Schedule(DateTime date, string mode)
		{
			// The date is written in the current culture's short form, which the assertions later
			// search for with ToShortDateString.
			return "<Schedule><Date>" + date.ToShortDateString() + " " + date.TimeOfDay + "</Date><StreamMode>" + mode +
				"</StreamMode><Sensitive>1</Sensitive><Dicibel>2</Dicibel><LimitMode>Space</LimitMode><LimitValue>3</LimitValue></Schedule>";
		}

		[Fact]
		public void LauncherStartsTheRecorderAtTheScheduledMinuteAndRemovesPastSchedules()
		{
			string home = Ui.NewSaveFolder(), bin = Path.Combine(home, "bin");
			Directory.CreateDirectory(Path.Combine(home, "Smart Tracing"));
			Directory.CreateDirectory(bin);
			// A recorder that only writes down its arguments, one launch after the other.
			CompilerParameters options = new CompilerParameters();
			options.GenerateExecutable = true;
			options.OutputAssembly = Path.Combine(bin, "SMTRC.exe");
			CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(options,
				"class R { static void Main(string[] a) { System.IO.File.AppendAllLines(System.AppDomain.CurrentDomain.BaseDirectory + \"/args.txt\", a); } }");
			Assert.Empty(built.Errors);

			// From second 45 on, it sleeps into the next minute so there is time before the minute
			// ends; at second 50 it sleeps 11 s.
			if (DateTime.Now.Second >= 45) Thread.Sleep((61 - DateTime.Now.Second) * 1000);
			DateTime now = DateTime.Now, minute = now.Date.AddHours(now.Hour).AddMinutes(now.Minute);
			string xmlFile = Path.Combine(home, "Smart Tracing", "Schedule.XML");
			// Four schedules are written: one from a day and five minutes ago, one for this
			// minute, one for the same minute tomorrow and one for the same minute next week.
			File.WriteAllText(xmlFile, "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><catalog>" + Schedule(minute.AddDays(-1).AddMinutes(-5), "Video") +
				Schedule(minute, "Audio") + Schedule(minute.AddDays(1), "Video") + Schedule(minute.AddDays(7), "Video") + "</catalog>");

			Process launcher = Start(Launcher(bin), home, "");
			string argsFile = Path.Combine(bin, "args.txt");
			// Waits up to 30 s for the recorder's first launch.
			for (int i = 0; i < 300 && !File.Exists(argsFile); i++) Thread.Sleep(100);
			// Long enough for a second start of the recorder, and for the next tick of the timer.
			Thread.Sleep(11000);
			launcher.Kill();

			// Only the schedule of this minute starts, once; the one of the same minute next week does not.
			string[] args = File.ReadAllLines(argsFile);
			// One launch writes the date and five values; a second launch would make twelve lines.
			Assert.Equal(6, args.Length);
			Assert.Equal(minute, DateTime.Parse(args[0]));
			Assert.Equal(new[] { "1", "2", "3", "1", "2" }, new[] { args[1], args[2], args[3], args[4], args[5] });
			string xml = File.ReadAllText(xmlFile);
			// The past schedule is gone from the file, and the future ones remain.
			Assert.DoesNotContain(minute.AddDays(-1).AddMinutes(-5).ToShortDateString(), xml);
			Assert.Contains(minute.AddDays(1).ToShortDateString(), xml);
			Assert.Contains(minute.AddDays(7).ToShortDateString(), xml);
		}

		[Fact]
		public void CloseEndsTheOtherLauncher()
		{
			string home = Ui.NewSaveFolder(), launcher = Launcher(home);
			Process running = Start(launcher, home, "");
			// Gives the first launcher time to be running before the second one starts.
			Thread.Sleep(2000);
			Assert.False(running.HasExited);
			Process close = Start(launcher, home, "close");
			// The "close" start must exit within 20 s, and the running launcher within 5 s after
			// that.
			Assert.True(close.WaitForExit(20000));
			Assert.True(running.WaitForExit(5000));
		}
	}
}
