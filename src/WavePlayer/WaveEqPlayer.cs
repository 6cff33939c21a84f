/*
 * Reads the PCM data of a wave file into memory once, when the player is built. Play then runs a
 * background thread that hands the Speaker pieces of about a tenth of a second and draws the peak
 * bars of each piece into the PictureBox. The byte offset _position is shared by that thread and
 * by callers of CurrentPosition, Pause and Stop. Pause clears _playing and joins the thread, so
 * the reset in Stop comes after the loop has ended. When the data runs out, Ending is raised on
 * the box's UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Devices;

namespace WavePlayer
{
	/// <summary>
	/// Plays a PCM .wav file through the speaker and draws its level bars in a PictureBox.
	/// Positions are in seconds.
	/// </summary>
	public class WaveEqPlayer
	{
		private const int Bars = 16;
		private byte[] _data;
		private int _byteRate;
		private int _blockAlign;
		private int _bitsPerSample;
		/// <summary>
		/// Byte offset into _data; dividing by _byteRate gives seconds.
		/// </summary>
		private int _position = 0;
		/// <summary>
		/// Volatile because the playback loop reads it while Pause clears it from another thread.
		/// </summary>
		private volatile bool _playing = false;
		private Thread _thread;
		private PictureBox _eqBox;
		private bool _clearEqAfterStop = true;

		public event EventHandler Ending;

		public WaveEqPlayer(string fileName, PictureBox eqBox)
		{
			_eqBox = eqBox;
			_data = ReadPcm(fileName, out _byteRate, out _blockAlign, out _bitsPerSample);
		}

		/// <summary>
		/// The PCM data of a .wav file, with its format.
		/// </summary>
		internal static byte[] ReadPcm(string fileName, out int byteRate, out int blockAlign, out int bitsPerSample)
		{
			// Sets the outs first, because the loop below can only leave by returning the data or
			// throwing.
			byteRate = blockAlign = bitsPerSample = 0;
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				// The RIFF size must be at least 4 to hold the WAVE tag that follows it.
				if (ReadTag(reader) != "RIFF" || reader.ReadInt32() < 4 || ReadTag(reader) != "WAVE")
					throw new InvalidDataException(fileName + " is not a WAVE file.");
				// Walks the chunks until a data chunk comes after fmt; a data chunk met before fmt
				// is skipped because byteRate is still 0.
				while (true)
				{
					string tag = ReadTag(reader);
					int size = reader.ReadInt32();
					if (tag == "fmt ")
					{
						// Format tag 1 is PCM; the channel count and sample rate after it are
						// skipped.
						if (reader.ReadInt16() != 1) throw new InvalidDataException(fileName + " is not PCM.");
						reader.ReadInt16();
						reader.ReadInt32();
						byteRate = reader.ReadInt32();
						blockAlign = reader.ReadInt16();
						bitsPerSample = reader.ReadInt16();
						// Skips whatever the fmt chunk holds past its 16 standard bytes, plus the
						// pad byte of an odd size; a size of 18 seeks 2.
						reader.BaseStream.Seek(size - 16 + (size & 1), SeekOrigin.Current);
					}
					else if (tag == "data" && byteRate > 0)
						return reader.ReadBytes(size);
					else
						reader.BaseStream.Seek(size + (size & 1), SeekOrigin.Current);
				}
			}
		}

		private static string ReadTag(BinaryReader reader)
		{
			byte[] tag = reader.ReadBytes(4);
			// ReadBytes returns fewer bytes at the end of the stream, so a cut file throws here.
			if (tag.Length < 4) throw new InvalidDataException("The WAVE file ends before its data.");
			return Encoding.ASCII.GetString(tag);
		}

		public bool ClearEqAfterStop
		{
			get { return _clearEqAfterStop; }
			set { _clearEqAfterStop = value; }
		}

		public double Duration
		{
			// Five seconds of 8 kHz 16-bit mono are 80000 bytes / 16000 = 5.0.
			get { return (double)_data.Length / _byteRate; }
		}

		public double CurrentPosition
		{
			get { return (double)_position / _byteRate; }
		}

		public void Play()
		{
			// A second Play while playing does nothing; after Pause it resumes from _position.
			if (_playing) return;
			_playing = true;
			_thread = new Thread(new ThreadStart(PlayLoop));
			_thread.IsBackground = true;
			_thread.Start();
		}

		public void Pause()
		{
			_playing = false;
			// Waits until the loop returns, which can take up to one Speaker.Write; a thread never
			// joins itself.
			if (_thread != null && _thread != Thread.CurrentThread) _thread.Join();
		}

		public void Stop()
		{
			Pause();
			_position = 0;
			if (_clearEqAfterStop) _eqBox.Image = null;
		}

		/// <summary>
		/// Feeds the speaker a tenth of a second at a time and draws the levels of each piece.
		/// </summary>
		private void PlayLoop()
		{
			Speaker speaker = new Speaker(_byteRate);
			// A tenth of a second rounded down to whole blocks, and at least one block: 16000
			// bytes/s with 2-byte blocks gives 1600.
			int piece = Math.Max(_blockAlign, _byteRate / 10 / _blockAlign * _blockAlign);
			while (_playing && _position < _data.Length)
			{
				int count = Math.Min(piece, _data.Length - _position);
				// Drawn before Write, which returns only once the piece would have played.
				DrawLevels(_position, count);
				speaker.Write(_data, _position, count);
				_position += count;
			}
			// Only a run to the end, not a Pause, raises Ending; clearing _playing lets Play start
			// again.
			if (_playing && _position >= _data.Length)
			{
				_playing = false;
				_eqBox.BeginInvoke(new EventHandler(RaiseEnding), this, EventArgs.Empty);
			}
		}

		private void RaiseEnding(object sender, EventArgs e)
		{
			if (Ending != null) Ending(this, e);
		}

		/// <summary>
		/// One bar a slice of the piece, as high as the slice's loudest sample.
		/// </summary>
		private void DrawLevels(int offset, int count)
		{
			int width = Math.Max(1, _eqBox.Width), height = Math.Max(1, _eqBox.Height);
			Bitmap eq = new Bitmap(width, height);
			int bytesPerSample = Math.Max(1, _bitsPerSample / 8);
			// The piece split into Bars slices of whole blocks, at least one block each: 1600
			// bytes in 2-byte blocks gives 100 bytes a bar.
			int slice = Math.Max(_blockAlign, count / Bars / _blockAlign * _blockAlign);
			using (Graphics g = Graphics.FromImage(eq))
			{
				g.Clear(Color.Black);
				for (int bar = 0; bar < Bars; bar++)
				{
					int peak = 0;
					for (int i = offset + bar * slice; i + bytesPerSample <= Math.Min(offset + (bar + 1) * slice, offset + count); i += bytesPerSample)
					{
						// 8-bit samples are unsigned around 128 and are shifted into the 16-bit
						// range; other widths are read as signed 16-bit.
						int level = bytesPerSample == 1 ? Math.Abs(_data[i] - 128) << 8 : Math.Abs((int)BitConverter.ToInt16(_data, i));
						peak = Math.Max(peak, level);
					}
					// A peak of 32768 fills the height; 16384 in a 100-pixel box gives 50. The
					// long keeps peak * height from overflowing.
					int barHeight = (int)((long)peak * height / 32768);
					// Each bar is width/Bars wide with a one-pixel gap at each side; 160 pixels
					// gives 8-pixel bars starting at bar*10+1.
					g.FillRectangle(Brushes.Lime, bar * width / Bars + 1, height - barHeight, width / Bars - 2, barHeight);
				}
			}
			// The bitmap built on the playback thread is swapped in on the UI thread, and the
			// replaced image is disposed there.
			_eqBox.BeginInvoke(new MethodInvoker(delegate { Image old = _eqBox.Image; _eqBox.Image = eq; if (old != null) old.Dispose(); }));
		}
	}
}
