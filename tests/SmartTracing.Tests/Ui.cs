using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SmartTracing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartTracing.Tests
{
	/// <summary>
	/// Drives the program's controls as a user would: private controls by name, message boxes
	/// read and closed, the message loop pumped while time passes.
	/// </summary>
	static class Ui
	{
		public static string NewSaveFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "smtrc-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			MediaFile.SaveFolder = folder;
			return folder;
		}

		public static T Get<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		public static void Call(object owner, string method, params object[] args)
		{
			owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(owner, args);
		}

		public static Form Show(Control page)
		{
			Form form = page as Form ?? new Form();
			if (form != page) { form.ClientSize = page.Size; form.Controls.Add(page); }
			form.Show();
			Pump(200);
			return form;
		}

		public static void Pump(int milliseconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			do { Application.DoEvents(); Thread.Sleep(10); } while (clock.ElapsedMilliseconds < milliseconds);
		}

		/// <summary>
		/// Runs the action and returns the texts of the message boxes it shows, one a line, which
		/// are then closed (null when none shows).
		/// </summary>
		public static string Message(Action action)
		{
			string text = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.GetType().Name == "MessageBoxForm")
					{
						text = (text == null ? "" : text + "\n") + Get<string>(form, "msgbox_text");
						form.Close();
						return;
					}
			};
			timer.Start();
			action();
			timer.Dispose();
			return text;
		}
	}
}
