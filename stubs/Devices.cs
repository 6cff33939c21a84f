// Stand-ins for the machine's sound and video devices, which this program reaches through Windows
// drivers that do not exist here. The speaker takes PCM at its byte rate and sounds nothing.
using System.Diagnostics;
using System.Threading;

namespace Devices
{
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
