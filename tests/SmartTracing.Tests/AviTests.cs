/*
 * Writes AVI files with AVIWriter and checks them as ffprobe reads them, along with the preview
 * page playing one back. AddFrames adds solid-colour 64x48 frames, and Probe returns ffprobe's
 * compact line for each stream. The first two tests create a new save folder and build and dispose
 * a MainForm before they use MediaFile's folders. The last test reuses one writer for three files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AVI;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;

namespace SmartTracing.Tests
{
	public class AviTests
	{
		static void AddFrames(AVIWriter writer, int count)
		{
			for (int i = 0; i < count; i++)
				using (Bitmap frame = new Bitmap(64, 48))
				{
					// The colour steps by 10 a frame, so counts above 26 would put FromArgb out of
					// its 0 to 255 range.
					using (Graphics g = Graphics.FromImage(frame)) g.Clear(Color.FromArgb(i * 10, 255 - i * 10, 128));
					writer.AddVideoFrame(frame);
				}
		}

		/// <summary>
		/// What ffprobe, a standard reader, finds in the file: one line a stream.
		/// </summary>
		internal static string[] Probe(string file)
		{
			// With -count_frames, nb_read_frames counts the frames actually decoded; compact=p=0
			// prints key=value pairs joined by | without a section name.
			ProcessStartInfo info = new ProcessStartInfo("ffprobe", "-v error -count_frames -show_entries stream=codec_type,codec_name,width,height,nb_read_frames,r_frame_rate,sample_rate,channels -of compact=p=0 \"" + file + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			Process probe = Process.Start(info);
			string output = probe.StandardOutput.ReadToEnd();
			probe.WaitForExit();
			// A non-zero exit, such as for an unreadable file, fails the test here.
			Assert.Equal(0, probe.ExitCode);
			// Trim drops the final newline, so a file with one stream gives exactly one element.
			return output.Trim().Split('\n');
		}

		[Fact]
		public void VideoFileIsAValidAviThatThePreviewPlays()
		{
			Ui.NewSaveFolder();
			new MainForm(new string[0]).Dispose();
			string file = MediaFile.VideoSaveFolder + "clip" + MediaFile.VideoExtension;
			using (AVIWriter writer = new AVIWriter(MediaFile.DefaultCodec))
			{
				writer.Open(file, 64, 48);
				AddFrames(writer, 20);
			}
			// Twenty frames at the writer's rate of 10 a second last 2 seconds, which the label
			// checks below depend on.
			Assert.Equal(new[] { "codec_name=rawvideo|codec_type=video|width=64|height=48|r_frame_rate=10/1|nb_read_frames=20" }, Probe(file.Replace('\\', '/')));

			PreviewPage page = new PreviewPage();
			Form form = Ui.Show(page);
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 1;
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 0;
			Ui.Get<Button>(page, "PlayButton").PerformClick();
			// After 1.3 s the label shows 1 second of the 2.
			Ui.Pump(1300);
			Label label = Ui.Get<Label>(page, "DuringTimeLabel");
			Assert.Equal("00:00:01 / 00:00:02", label.Text);
			// By 2.3 s the clip has ended and the label is back at zero.
			Ui.Pump(1000);
			Assert.Equal("00:00:00 / 00:00:02", label.Text);
			form.Close();
		}

		[Fact]
		public void VideoWithSoundHasBothStreamsAndThePatchedFrameRate()
		{
			Ui.NewSaveFolder();
			new MainForm(new string[0]).Dispose();
			string file = MediaFile.AvSaveFolder + "both" + MediaFile.VideoExtension;
			// The tests elsewhere read this format as 176400 bytes a second, so each buffer below
			// is one second of sound.
			API.WAVEFORMATEX format = MainForm.SoundFormat();
			IntPtr second = Marshal.AllocHGlobal(176400);
			// AllocHGlobal does not clear its memory, so zeros are copied in to make the buffer
			// silence.
			Marshal.Copy(new byte[176400], 0, second, 176400);
			using (AVIWriter writer = new AVIWriter(MediaFile.DefaultCodec))
			{
				writer.Open(file, 64, 48);
				AddFrames(writer, 1);
				writer.AddAudioBuffer(format, second, 176400);
				AddFrames(writer, 24);
				writer.AddAudioBuffer(format, second, 176400);
			}
			Marshal.FreeHGlobal(second);
			// Two seconds of sound and 25 frames: Close patches the video rate to 12.5 frames a second.
			string[] streams = Probe(file.Replace('\\', '/'));
			Assert.Equal(2, streams.Length);
			// 25 frames over two seconds of sound give 25/2.
			Assert.Equal("codec_name=rawvideo|codec_type=video|width=64|height=48|r_frame_rate=25/2|nb_read_frames=25", streams[0]);
			Assert.StartsWith("codec_name=pcm_s16le|codec_type=audio|sample_rate=44100|channels=2|", streams[1]);
			// Video takes its duration from the stream header: 25 frames * 2 / 25 = 2.0, to 3
			// decimal places.
			Assert.Equal(2.0, new Video(file).Duration, 3);
		}

		[Fact]
		public void OneWriterWithTheDefaultCodecWritesFileAfterFile()
		{
			string folder = Ui.NewSaveFolder() + "/";
			IntPtr second = Marshal.AllocHGlobal(176400);
			Marshal.Copy(new byte[176400], 0, second, 176400);
			using (AVIWriter writer = new AVIWriter())
			{
				foreach (string name in new[] { "a", "b" })
				{
					// Opening the same writer again starts the next file.
					writer.Open(folder + name + ".avi", 64, 48);
					AddFrames(writer, 1);
					writer.AddAudioBuffer(MainForm.SoundFormat(), second, 176400);
					// File a gets 10 frames with one second of sound, and file b gets 20, so b's
					// rate comes out as 20/1.
					AddFrames(writer, name == "a" ? 9 : 19);
				}
				writer.Open(folder + "c.avi", 64, 48);
				AddFrames(writer, 5);
			}
			Marshal.FreeHGlobal(second);
			// The second file's sound starts at its own beginning, and the third, without sound,
			// has the writer's rate of 10 frames a second.
			Assert.Equal("codec_name=rawvideo|codec_type=video|width=64|height=48|r_frame_rate=20/1|nb_read_frames=20", Probe(folder + "b.avi")[0]);
			Assert.Equal(new[] { "codec_name=rawvideo|codec_type=video|width=64|height=48|r_frame_rate=10/1|nb_read_frames=5" }, Probe(folder + "c.avi"));
		}
	}
}
