// Stand-in for Microsoft.DirectX.AudioVideoPlayback (DirectX's video renderer), which does not exist
// under Mono. It holds only the Video members PreviewPage calls: the duration comes from the AVI
// header, playback runs by a clock, Ending fires at the end, and a file that is not AVI throws.
// Nothing is drawn.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	public class Video : IDisposable
	{
		private readonly double _duration;
		private readonly Stopwatch _clock = new Stopwatch();
		private double _start;
		private Timer _endTimer = new Timer();

		public event EventHandler Ending;

		public Control Owner { get; set; }

		public Size Size { get; set; }

		/// <summary>
		/// Reads the first video stream header ('strh' of type 'vids'): duration = dwLength * dwScale / dwRate.
		/// </summary>
		public Video(string fileName)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				if (ReadTag(reader) != "RIFF" || reader.ReadInt32() < 4 || ReadTag(reader) != "AVI ")
					throw new InvalidDataException(fileName + " is not an AVI file.");
				_duration = -1;
				while (_duration < 0 && reader.BaseStream.Length - reader.BaseStream.Position >= 8)
				{
					string tag = ReadTag(reader);
					int size = reader.ReadInt32();
					if (tag == "LIST")
						ReadTag(reader);
					else if (tag == "strh" && size >= 36)
					{
						byte[] strh = reader.ReadBytes(size + (size & 1));
						int scale = BitConverter.ToInt32(strh, 20), rate = BitConverter.ToInt32(strh, 24);
						if (Encoding.ASCII.GetString(strh, 0, 4) == "vids" && rate > 0)
							_duration = (double)BitConverter.ToInt32(strh, 32) * scale / rate;
					}
					else
						reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
				}
				if (_duration < 0)
					throw new InvalidDataException(fileName + " has no video stream.");
			}
			_endTimer.Interval = 50;
			_endTimer.Tick += new EventHandler(EndTimer_Tick);
		}

		private static string ReadTag(BinaryReader reader)
		{
			return Encoding.ASCII.GetString(reader.ReadBytes(4));
		}

		public double Duration
		{
			get { return _duration; }
		}

		public double CurrentPosition
		{
			get { return Math.Min(_duration, _start + _clock.Elapsed.TotalSeconds); }
			set
			{
				_start = value;
				if (_clock.IsRunning) _clock.Restart();
				else _clock.Reset();
			}
		}

		public void Play()
		{
			_clock.Start();
			_endTimer.Start();
		}

		public void Pause()
		{
			_clock.Stop();
			_endTimer.Stop();
		}

		public void Stop()
		{
			Pause();
			CurrentPosition = 0;
		}

		private void EndTimer_Tick(object sender, EventArgs e)
		{
			if (CurrentPosition < _duration) return;
			Pause();
			if (Ending != null) Ending(this, EventArgs.Empty);
		}

		public void Dispose()
		{
			_endTimer.Dispose();
		}
	}
}
