/*
 * Drives recording through MainForm, using a camera folder named in SMTRC_CAMERA and options saved
 * through RegData. Schedules are given either as command-line arguments or as a WM_COPYDATA
 * message passed to WndProc. ReceiveMail acts as a one-connection SMTP server on loopback port 25
 * that returns every line it was sent, so the alert and attachment tests can inspect the mail. The
 * last two tests call MainForm's static detection and limit checks directly with hand-made inputs.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AVI;
using Xunit;

namespace SmartTracing.Tests
{
	public class RecordingTests
	{
		static void SetOptions(int warning, string server)
		{
			RegData.OptionData options = new RegData.OptionData();
			options.RecordTimeMark = 1; options.TurnOffMonitor = 1; options.WarningMessage = warning;
			// With an empty server, the sender and receiver are left empty too, which leaves the
			// mail settings unset.
			options.Sender = server == "" ? "" : "camera@localhost";
			options.Receiver = server == "" ? "" : "owner@localhost";
			options.SmtpServer = server;
			new RegData().Save(options);
		}

		/// <summary>
		/// A camera folder of a black and a white image: every frame differs from the one before.
		/// </summary>
		static void ChangingCamera(bool changing)
		{
			// A new folder each time; the variable is process-wide, so it applies to the next
			// camera that is built.
			string folder = Path.Combine(Path.GetTempPath(), "camera-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			foreach (string name in new[] { "1", "2" })
				using (Bitmap image = new Bitmap(32, 24))
				{
					// Without change both images are black, so every frame is the same; with
					// change the frames alternate between black and white.
					using (Graphics g = Graphics.FromImage(image)) g.Clear(changing && name == "2" ? Color.White : Color.Black);
					image.Save(Path.Combine(folder, name + ".png"));
				}
			Environment.SetEnvironmentVariable("SMTRC_CAMERA", folder);
		}

		static string[] Files(string folder)
		{
			return Directory.GetFiles(folder).Select(Path.GetFileName).ToArray();
		}

		[Fact]
		public void ScheduledVideoRecordingStopsAtItsSpaceAndIsPreviewed()
		{
			Ui.NewSaveFolder();
			SetOptions(0, "");
			ChangingCamera(false);
			// The schedule starts now and is given as the date followed by five values.
			MainForm form = new MainForm(new[] { DateTime.Now.ToString(), "0", "2", "1", "0", "0" });
			PreviewPage preview = Ui.Get<PreviewPage>(form, "_previewPage");
			Ui.Show(form);
			string[] recording = Files(MediaFile.VideoSaveFolder);
			Assert.Equal(new[] { preview.CurrentMedia }, recording);
			// Waits up to 10 s for the recording to end, which the test sees as CurrentMedia
			// becoming empty.
			for (int i = 0; i < 100 && preview.CurrentMedia != ""; i++) Ui.Pump(100);

			Assert.Equal("", preview.CurrentMedia);
			long size = new FileInfo(MediaFile.VideoSaveFolder + recording[0]).Length;
			// The range goes from one raw 320x240 24-bit frame (240 rows of 960 bytes) under 1 MiB
			// to 8 KiB over it.
			Assert.InRange(size, 1024 * 1024 - 240 * 960, 1024 * 1024 + 8192);
			Assert.Equal(0, Ui.Get<TabControl>(preview, "PreviewTab").SelectedIndex);
			TabControl pages = Ui.Get<TabControl>(form, "PageTab");
			pages.SelectedIndex = 1;
			// Leaving the page and coming back is expected to refresh PreviewList with the
			// finished recording.
			pages.SelectedIndex = 0;
			Ui.Pump(200);
			Assert.Equal(recording, Ui.Get<ListBox>(preview, "PreviewList").Items.Cast<string>());
			form.Close();
		}

		[Fact]
		public void AudioRecordingEndsWithTheWindow()
		{
			Ui.NewSaveFolder();
			SetOptions(0, "");
			MainForm form = new MainForm(new[] { DateTime.Now.ToString(), "1", "0", "0", "0", "0" });
			Ui.Show(form);
			Ui.Pump(1200);
			form.Close();
			string file = MediaFile.AudioSaveFolder + Files(MediaFile.AudioSaveFolder).Single();
			Assert.EndsWith(".wav", file);
			int byteRate, blockAlign, bits;
			byte[] pcm = WavePlayer.WaveEqPlayer.ReadPcm(file, out byteRate, out blockAlign, out bits);
			Assert.Equal(new[] { 176400, 4, 16 }, new[] { byteRate, blockAlign, bits });
			// At 176400 bytes a second, 17640 bytes is a tenth of a second, so 1.2 s of window
			// time must give 0.8 to 1.6 s of sound.
			Assert.InRange(pcm.Length, 17640 * 8, 17640 * 16);
		}

		[Fact]
		public void VideoWithSoundRecordingSentByWmCopyDataHasBothStreams()
		{
			Ui.NewSaveFolder();
			SetOptions(0, "");
			MainForm form = new MainForm(new string[0]);
			Ui.Show(form);
			// As Program's second start sends it.
			string schedule = DateTime.Now + ",2,0,0,1,1,";
			API.COPYDATASTRUCT data = new API.COPYDATASTRUCT();
			data.lpData = Marshal.StringToHGlobalAnsi(schedule);
			// The count includes the terminating zero that StringToHGlobalAnsi writes.
			data.cbData = schedule.Length + 1;
			IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(data));
			Marshal.StructureToPtr(data, lParam, false);
			Message message = Message.Create(form.Handle, API.WM_COPYDATA, IntPtr.Zero, lParam);
			// WndProc is called directly with the built message, as if it came from another
			// process.
			Ui.Call(form, "WndProc", message);
			Ui.Pump(1500);
			Assert.NotEqual("", Ui.Get<PreviewPage>(form, "_previewPage").CurrentMedia);
			form.Close();

			string file = MediaFile.AvSaveFolder + Files(MediaFile.AvSaveFolder).Single();
			string[] streams = AviTests.Probe(file.Replace('\\', '/'));
			Assert.StartsWith("codec_name=rawvideo|codec_type=video|width=320|height=240|", streams[0]);
			Assert.StartsWith("codec_name=pcm_s16le|codec_type=audio|sample_rate=44100|channels=2|", streams[1]);
		}

		/// <summary>
		/// An SMTP server on this machine that takes one mail and returns it.
		/// </summary>
		static string ReceiveMail(TcpListener listener)
		{
			using (TcpClient client = listener.AcceptTcpClient())
			using (NetworkStream stream = client.GetStream())
			using (StreamReader reader = new StreamReader(stream, Encoding.ASCII))
			using (StreamWriter writer = new StreamWriter(stream, Encoding.ASCII))
			{
				// SMTP lines end in CRLF, and AutoFlush sends each reply before the next read.
				writer.NewLine = "\r\n";
				writer.AutoFlush = true;
				writer.WriteLine("220 localhost");
				StringBuilder mail = new StringBuilder();
				// Records every command up to QUIT and answers each one with 250.
				for (string line = reader.ReadLine(); line != null && !line.StartsWith("QUIT"); line = reader.ReadLine())
				{
					if (line.StartsWith("DATA"))
					{
						writer.WriteLine("354 go on");
						// The message body runs until a line holding only a dot, which ends DATA
						// in SMTP.
						for (string text = reader.ReadLine(); text != "."; text = reader.ReadLine()) mail.AppendLine(text);
					}
					else mail.AppendLine(line);
					writer.WriteLine("250 ok");
				}
				writer.WriteLine("221 bye");
				return mail.ToString();
			}
		}

		[Fact]
		public void AbnormalBehaviourSendsOneAlertMailAndWarns()
		{
			Ui.NewSaveFolder();
			SetOptions(1, "localhost");
			ChangingCamera(true);
			// SmtpClient connects to port 25 unless it is told otherwise.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
			listener.Start();
			string mail = null;
			Thread server = new Thread(delegate() { mail = ReceiveMail(listener); });
			server.Start();
			MainForm form = new MainForm(new[] { DateTime.Now.ToString(), "0", "0", "0", "2", "0" });
			// Ui.Message returns the text of the message box shown; the test waits up to 5 s for
			// the mail, then 1.5 s more.
			string shown = Ui.Message(delegate { Ui.Show(form); for (int i = 0; i < 50 && mail == null; i++) Ui.Pump(100); Ui.Pump(1500); });
			form.Close();
			listener.Stop();

			Assert.Equal("Abnormal behavior was detected.", shown);
			Assert.Contains("MAIL FROM:<camera@localhost>", mail);
			Assert.Contains("RCPT TO:<owner@localhost>", mail);
			Assert.Contains("Subject: Smart Tracing: abnormal behavior", mail);
		}

		[Fact]
		public void MailSendsItsAttachmentAndReleasesIt()
		{
			string attachment = Path.Combine(Ui.NewSaveFolder(), "clip.wav");
			File.WriteAllText(attachment, "sound");
			TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
			listener.Start();
			string received = null;
			Thread server = new Thread(delegate() { received = ReceiveMail(listener); });
			server.Start();
			Mail mail = new Mail();
			mail.Sender = "camera@localhost"; mail.Receiver = "owner@localhost"; mail.SmtpServer = "localhost";
			mail.Attachments = new Collection<string> { attachment };
			Assert.Equal(SmtpStatusCode.Ok, mail.Send());
			// Waits up to 10 s for the server thread to finish reading the mail.
			for (int i = 0; i < 100 && server.IsAlive; i++) Ui.Pump(100);
			listener.Stop();
			Assert.Contains("clip.wav", received);

			// Once the send has ended, nothing holds the attachment open.
			bool released = false;
			// Tries an exclusive open 50 times, 100 ms apart; an IOException means the file is
			// still held.
			for (int i = 0; i < 50 && !released; i++)
				try { File.Open(attachment, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose(); released = true; }
				catch (IOException) { Ui.Pump(100); }
			Assert.True(released);
		}

		[Fact]
		public void AlertWithoutMailSettingsSaysSo()
		{
			Ui.NewSaveFolder();
			SetOptions(0, "");
			ChangingCamera(true);
			// Mail settings are empty here, so an alert can only report that it was not sent.
			MainForm form = new MainForm(new[] { DateTime.Now.ToString(), "0", "0", "0", "0", "0" });
			string shown = Ui.Message(delegate { Ui.Show(form); Ui.Pump(1500); });
			form.Close();
			Assert.Equal("The alert mail can not be sent: set the sender, the receiver and the SMTP server on the Option page.", shown);
		}

		[Fact]
		public void DetectionThresholdsFollowSensitivityAndDecibel()
		{
			Bitmap grey = new Bitmap(40, 40), lighter = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(grey)) g.Clear(Color.FromArgb(100, 100, 100));
			using (Graphics g = Graphics.FromImage(lighter)) g.Clear(Color.FromArgb(110, 110, 110));
			// A change of about 3.9%: abnormal for High (0) only.
			Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(s => MainForm.IsAbnormalFrame(grey, lighter, s)));
			Assert.False(MainForm.IsAbnormalFrame(grey, grey, 0));

			// A sine at about -15 dB of full scale: abnormal for Low (0) and Med (1).
			byte[] pcm = new byte[17640];
			// 17640 bytes are 8820 samples, a tenth of a second at 176400 bytes a second.
			for (int i = 0; i < pcm.Length; i += 2) BitConverter.GetBytes((short)(Math.Sin(i / 10.0) * 8000)).CopyTo(pcm, i);
			Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(d => MainForm.IsAbnormalSound(pcm, d)));
			// Silence is never abnormal, even at the lowest setting.
			Assert.False(MainForm.IsAbnormalSound(new byte[17640], 0));
		}

		[Fact]
		public void LimitsStopByTimeAndSpace()
		{
			RecordOption option = new RecordOption();
			option.LimitMode = LimitMode.Time; option.LimitValue = 1;
			Assert.False(MainForm.IsLimitReached(option, TimeSpan.FromSeconds(59), long.MaxValue));
			// In Time mode the value counts minutes and the size is ignored: 1 is reached at
			// exactly 60 s, not at 59.
			Assert.True(MainForm.IsLimitReached(option, TimeSpan.FromSeconds(60), 0));
			option.LimitMode = LimitMode.Space; option.LimitValue = 2;
			Assert.False(MainForm.IsLimitReached(option, TimeSpan.MaxValue, 2 * 1024 * 1024));
			// In Space mode the value counts MiB and the time is ignored: 2 is reached only above
			// 2 * 1024 * 1024 bytes, not at it.
			Assert.True(MainForm.IsLimitReached(option, TimeSpan.Zero, 2 * 1024 * 1024 + 1));
			option.LimitMode = LimitMode.None;
			// With no limit, even the largest time and size never stop a recording.
			Assert.False(MainForm.IsLimitReached(option, TimeSpan.MaxValue, long.MaxValue));
		}
	}
}
