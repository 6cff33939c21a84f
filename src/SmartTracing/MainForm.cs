using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AVI;
using Devices;
using General;
using Smart.Windows.Page;
using WavePlayer;

namespace SmartTracing
{
	/// <summary>
	/// The program's window: it holds the Preview, Schedule and Option pages and lets the user
	/// switch between them, and it records a schedule that it is started with or sent.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Frame change, in percent of full brightness, from which a frame is abnormal, by
		/// sensitivity: High, Med, Low.
		/// </summary>
		private static readonly double[] FrameChangeThreshold = { 2, 5, 10 };
		/// <summary>
		/// Sound level, in dB of full scale, from which a sound is abnormal, by decibel: Low, Med, High.
		/// </summary>
		private static readonly double[] SoundLevelThreshold = { -30, -20, -10 };

		private ResourceManager _resourceManager;
		private TabControl PageTab = new TabControl();
		private PreviewPage _previewPage = new PreviewPage();
		private SchedulePage _schedulePage = new SchedulePage();
		private OptionPage _optionPage = new OptionPage();
		private RegData.OptionData _optionData;
		private Thread _recordThread;
		private volatile bool _recording = false;
		private bool _alerted;

		public MainForm(string[] args)
		{
			// The Preview page lists these folders, so they must exist before it is shown.
			foreach (StreamingMode mode in Enum.GetValues(typeof(StreamingMode)))
				Directory.CreateDirectory(MediaFile.GetSaveFolder(mode));

			MultiLanguage.GetResource(ref _resourceManager);
			Text = _resourceManager.GetString("TITLE_MAIN");

			AddPage(_previewPage, "PAGE_PREVIEW");
			AddPage(_schedulePage, "PAGE_SCHEDULE");
			AddPage(_optionPage, "PAGE_OPTION");
			PageTab.Dock = DockStyle.Fill;
			PageTab.Deselected += new TabControlEventHandler(PageTab_Deselected);
			PageTab.SelectedIndexChanged += new EventHandler(PageTab_SelectedIndexChanged);
			Controls.Add(PageTab);
			ClientSize = new Size(720, 420);

			SizeChanged += new EventHandler(MainForm_SizeChanged);
			Shown += new EventHandler(PageTab_SelectedIndexChanged);

			// SmartLauncher starts the program with the six values of a schedule.
			RecordOption option;
			if (args.Length == 6 && MakeRecordOption(args, out option))
				Shown += delegate { StartRecording(option); };
		}

		private void AddPage(WizardPage page, string titleKey)
		{
			TabPage tab = new TabPage(_resourceManager.GetString(titleKey));
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			PageTab.TabPages.Add(tab);
		}

		/// <summary>
		/// A preview that plays stops when the user leaves the Preview page.
		/// </summary>
		private void PageTab_Deselected(object sender, TabControlEventArgs e)
		{
			if (e.TabPage.Contains(_previewPage))
				_previewPage.StopButton_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Focus enters the Preview page, whose panel then lists the files of its tab.
		/// </summary>
		private void PageTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (PageTab.SelectedTab.Contains(_previewPage))
				_previewPage.Select();
		}

		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			_previewPage.UpdatePreviewWindow();
		}

		/// <summary>
		/// A second start of the program sends the schedule as "date,mode,limitMode,limitValue,sensitive,decibel,".
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == API.WM_COPYDATA)
			{
				API.COPYDATASTRUCT data = (API.COPYDATASTRUCT)m.GetLParam(typeof(API.COPYDATASTRUCT));
				RecordOption option;
				if (MakeRecordOption(Marshal.PtrToStringAnsi(data.lpData).Split(','), out option))
					StartRecording(option);
			}
			else
				base.WndProc(ref m);
		}

		/// <summary>
		/// The values after the date: stream mode, limit mode, limit value, sensitivity, decibel.
		/// </summary>
		private static bool MakeRecordOption(string[] schedule, out RecordOption option)
		{
			option = new RecordOption();
			try
			{
				option.StreamMode = (StreamingMode)Convert.ToInt32(schedule[1]);
				option.LimitMode = (LimitMode)Convert.ToInt32(schedule[2]);
				option.LimitValue = Convert.ToInt32(schedule[3]);
				option.Sensitive = Convert.ToInt32(schedule[4]);
				option.Decibel = Convert.ToInt32(schedule[5]);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#region Recording

		internal static API.WAVEFORMATEX SoundFormat()
		{
			API.WAVEFORMATEX format = new API.WAVEFORMATEX();
			format.wFormatTag = 1;
			format.nChannels = 2;
			format.nSamplesPerSec = 44100;
			format.wBitsPerSample = 16;
			format.nBlockAlign = 4;
			format.nAvgBytesPerSec = 44100 * 4;
			return format;
		}

		private void StartRecording(RecordOption option)
		{
			if (_recording) return;
			new RegData().Load(out _optionData);
			if (_optionData.TurnOffMonitor == 1)
				API.SendMessage(0xFFFF, 0x0112, 0xF170, 2);

			string name = DateTime.Now.ToString("yyyyMMddHHmmss") + (option.StreamMode == StreamingMode.Audio ? MediaFile.WaveExtension : MediaFile.VideoExtension);
			_previewPage.CurrentMedia = name;
			_alerted = false;
			_recording = true;
			_recordThread = new Thread(delegate() { Record(option, MediaFile.GetSaveFolder(option.StreamMode) + name); });
			_recordThread.IsBackground = true;
			_recordThread.Start();
		}

		/// <summary>
		/// Records camera frames, microphone sound or both, until the limit or the window's end.
		/// </summary>
		private void Record(RecordOption option, string fileName)
		{
			bool video = option.StreamMode != StreamingMode.Audio, sound = option.StreamMode != StreamingMode.Video;
			API.WAVEFORMATEX format = SoundFormat();
			Camera camera = new Camera();
			Microphone microphone = new Microphone();
			byte[] buffer = new byte[format.nAvgBytesPerSec / 10];
			GCHandle pinned = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			AVIWriter aviWriter = null;
			WaveWriter waveWriter = null;
			Bitmap previous = null;
			Stopwatch clock = Stopwatch.StartNew();
			int frames = 0;
			long written = sound && !video ? 44 : 0;
			try
			{
				if (video)
				{
					aviWriter = new AVIWriter(MediaFile.DefaultCodec);
					aviWriter.Open(fileName, Camera.Width, Camera.Height);
				}
				else
					waveWriter = new WaveWriter(fileName, format);
				long size = (video ? (Camera.Width * 3 + 3) / 4 * 4 * Camera.Height : 0) + (sound ? buffer.Length : 0);

				while (_recording && !IsLimitReached(option, clock.Elapsed, written + size))
				{
					if (video)
					{
						Bitmap frame = camera.Capture();
						if (previous != null && IsAbnormalFrame(previous, frame, option.Sensitive)) Detected(fileName);
						if (_optionData.RecordTimeMark == 1)
							using (Graphics g = Graphics.FromImage(frame))
								g.DrawString(DateTime.Now.ToString(), SystemFonts.DefaultFont, Brushes.Yellow, 4, 4);
						aviWriter.AddVideoFrame(frame);
						if (previous != null) previous.Dispose();
						previous = frame;
						frames++;
					}
					if (sound)
					{
						microphone.Read(buffer);
						if (IsAbnormalSound(buffer, option.Decibel)) Detected(fileName);
						if (video) aviWriter.AddAudioBuffer(format, pinned.AddrOfPinnedObject(), buffer.Length);
						else waveWriter.AddBuffer(buffer, buffer.Length);
					}
					else
						Thread.Sleep((int)Math.Max(0, frames * 1000L / aviWriter.FrameRate - clock.ElapsedMilliseconds));
					written += size;
				}
			}
			finally
			{
				if (aviWriter != null) aviWriter.Dispose();
				if (waveWriter != null) waveWriter.Close();
				if (previous != null) previous.Dispose();
				pinned.Free();
				_recording = false;
				if (IsHandleCreated) BeginInvoke(new MethodInvoker(delegate { RecordingEnded(option.StreamMode); }));
			}
		}

		/// <summary>
		/// Time limits are in minutes, space limits in MB of the file.
		/// </summary>
		internal static bool IsLimitReached(RecordOption option, TimeSpan elapsed, long fileSize)
		{
			if (option.LimitMode == LimitMode.Time) return elapsed.TotalMinutes >= option.LimitValue;
			if (option.LimitMode == LimitMode.Space) return fileSize > (long)option.LimitValue * 1024 * 1024;
			return false;
		}

		/// <summary>
		/// The mean change of brightness between two frames, on a grid of every fourth pixel,
		/// against the threshold of the sensitivity.
		/// </summary>
		internal static bool IsAbnormalFrame(Bitmap previous, Bitmap current, int sensitive)
		{
			double change = 0;
			int count = 0;
			for (int y = 0; y < current.Height; y += 4)
				for (int x = 0; x < current.Width; x += 4, count++)
				{
					Color a = previous.GetPixel(x, y), b = current.GetPixel(x, y);
					change += (Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B)) / 3.0;
				}
			return change / count * 100 / 255 >= FrameChangeThreshold[sensitive];
		}

		/// <summary>
		/// The RMS level of 16-bit PCM, in dB of full scale, against the threshold of the decibel.
		/// </summary>
		internal static bool IsAbnormalSound(byte[] pcm, int decibel)
		{
			double sum = 0;
			for (int i = 0; i + 1 < pcm.Length; i += 2)
			{
				double sample = BitConverter.ToInt16(pcm, i) / 32768.0;
				sum += sample * sample;
			}
			return 10 * Math.Log10(sum / (pcm.Length / 2)) >= SoundLevelThreshold[decibel];
		}

		/// <summary>
		/// The first abnormal behaviour of a recording sends the alert mail.
		/// </summary>
		private void Detected(string fileName)
		{
			if (_alerted) return;
			_alerted = true;
			BeginInvoke(new MethodInvoker(delegate { Alert(fileName); }));
		}

		private void Alert(string fileName)
		{
			Mail mail = new Mail();
			mail.Sender = _optionData.Sender;
			mail.Receiver = _optionData.Receiver;
			mail.SmtpServer = _optionData.SmtpServer;
			mail.Subject = _resourceManager.GetString("MAIL_SUBJECT");
			mail.Body = string.Format(_resourceManager.GetString("MAIL_BODY"), DateTime.Now, Path.GetFileName(fileName.Replace('\\', '/')));
			SmtpStatusCode status = mail.Send();
			if (status == SmtpStatusCode.GeneralFailure) ShowMessage(ErrorCode.MsgErrorMailSetting);
			else if (status != SmtpStatusCode.Ok) ShowMessage(ErrorCode.MsgFailureSendMail);
			if (_optionData.WarningMessage == 1) ShowMessage(ErrorCode.MsgAbnormalBehavior);
		}

		private void ShowMessage(ErrorCode code)
		{
			MessageBox.Show(_resourceManager.GetString(code.ToString()), Text);
		}

		private void RecordingEnded(StreamingMode mode)
		{
			_previewPage.CurrentMedia = string.Empty;
			_previewPage.SetPreviewPage(mode);
			_schedulePage.SchedulePage_Load(this, EventArgs.Empty);
		}

		/// <summary>
		/// Closing the window ends a recording, so its file is complete.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			_recording = false;
			if (_recordThread != null) _recordThread.Join();
			base.OnFormClosing(e);
		}

		#endregion
	}
}
