// Stand-ins for the machine's camera, microphone and speaker, which this program reaches through
// Windows drivers that do not exist here.
// - Camera: the images of the folder named by SMTRC_CAMERA, in name order and looping, scaled to
//   320x240; a plain grey frame without it.
// - Microphone: the PCM of the .wav (44100 Hz, 16-bit stereo) named by SMTRC_MICROPHONE, at
//   real-time pace and looping; silence without it.
// - Speaker: takes PCM at its byte rate and sounds nothing.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using WavePlayer;

namespace Devices
{
	public class Camera
	{
		public const int Width = 320;
		public const int Height = 240;
		private readonly string[] _images = new string[0];
		private int _next;

		public Camera()
		{
			string folder = Environment.GetEnvironmentVariable("SMTRC_CAMERA");
			if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
			{
				_images = Array.FindAll(Directory.GetFiles(folder), delegate(string file)
				{
					return Array.IndexOf(new[] { ".png", ".jpg", ".jpeg", ".bmp", ".gif" }, Path.GetExtension(file).ToLowerInvariant()) >= 0;
				});
				Array.Sort(_images, StringComparer.Ordinal);
			}
		}

		public Bitmap Capture()
		{
			Bitmap frame = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(frame))
			{
				if (_images.Length == 0)
					g.Clear(Color.Gray);
				else
					using (Image image = Image.FromFile(_images[_next++ % _images.Length]))
						g.DrawImage(image, 0, 0, Width, Height);
			}
			return frame;
		}
	}

	public class Microphone
	{
		public const int ByteRate = 44100 * 4;
		private readonly byte[] _pcm = new byte[0];
		private readonly Stopwatch _clock = Stopwatch.StartNew();
		private long _read;

		public Microphone()
		{
			string file = Environment.GetEnvironmentVariable("SMTRC_MICROPHONE");
			int byteRate, blockAlign, bitsPerSample;
			if (!string.IsNullOrEmpty(file) && File.Exists(file))
				_pcm = WaveEqPlayer.ReadPcm(file, out byteRate, out blockAlign, out bitsPerSample);
		}

		/// <summary>
		/// Fills the buffer once as much time has passed as its sound lasts.
		/// </summary>
		public void Read(byte[] buffer)
		{
			for (int i = 0; i < buffer.Length; i++)
				buffer[i] = _pcm.Length == 0 ? (byte)0 : _pcm[(_read + i) % _pcm.Length];
			_read += buffer.Length;
			int wait = (int)(_read * 1000 / ByteRate - _clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
	}

	public class Speaker
	{
		private readonly int _byteRate;
		private readonly Stopwatch _clock = Stopwatch.StartNew();
		private long _written;

		public Speaker(int byteRate)
		{
			_byteRate = byteRate;
		}

		/// <summary>
		/// Returns once the bytes written so far would have been played.
		/// </summary>
		public void Write(byte[] pcm, int offset, int count)
		{
			_written += count;
			int wait = (int)(_written * 1000 / _byteRate - _clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
	}
}
