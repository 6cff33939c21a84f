/*
 * Drives MainForm and the preview page through the Ui helpers, using wave files written by the
 * program's WaveWriter. The tests check the page order in MainForm, that leaving the preview stops
 * playback, and how the audio list is built. They also check the play, pause and end timing shown
 * in DuringTimeLabel, and the messages for a missing selection and for a file that can't be read.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AVI;
using WavePlayer;
using Xunit;

namespace SmartTracing.Tests
{
	public class PageTests
	{
		/// <summary>
		/// Seconds of 8 kHz 16-bit mono, written by the program's own WaveWriter.
		/// </summary>
		static void WriteWave(string fileName, int seconds = 5)
		{
			API.WAVEFORMATEX format = new API.WAVEFORMATEX();
			format.wFormatTag = 1; format.nChannels = 1; format.nSamplesPerSec = 8000;
			// 8000 samples of 2 bytes give 16000 bytes a second and 2-byte blocks.
			format.nAvgBytesPerSec = 16000; format.nBlockAlign = 2; format.wBitsPerSample = 16;
			WaveWriter writer = new WaveWriter(fileName);
			writer.WaveFormat = format;
			byte[] second = new byte[16000];
			// A sine of amplitude 20000, within the short range, written little-endian at each
			// 2-byte sample.
			for (int i = 0; i < second.Length; i += 2) BitConverter.GetBytes((short)(Math.Sin(i / 20.0) * 20000)).CopyTo(second, i);
			for (int s = 0; s < seconds; s++) writer.AddBuffer(second, second.Length);
			writer.Close();
		}

		[Fact]
		public void MainFormHoldsThePagesAndStopsThePreviewWhenLeft()
		{
			Ui.NewSaveFolder();
			MainForm form = new MainForm(new string[0]);
			// The test expects the MainForm constructor to have made all three save folders.
			Assert.True(Directory.Exists(MediaFile.VideoSaveFolder) && Directory.Exists(MediaFile.AudioSaveFolder) && Directory.Exists(MediaFile.AvSaveFolder));
			WriteWave(MediaFile.AudioSaveFolder + "a.wav");
			Ui.Show(form);
			TabControl pages = Ui.Get<TabControl>(form, "PageTab");
			Assert.IsType<PreviewPage>(pages.TabPages[0].Controls[0]);
			Assert.IsType<SchedulePage>(pages.TabPages[1].Controls[0]);
			Assert.IsType<OptionPage>(pages.TabPages[2].Controls[0]);

			PreviewPage preview = (PreviewPage)pages.TabPages[0].Controls[0];
			// Tab 1 is the audio tab that holds PreviewAudioList.
			Ui.Get<TabControl>(preview, "PreviewTab").SelectedIndex = 1;
			Ui.Get<Button>(preview, "PlayButton").PerformClick();
			Ui.Pump(300);
			Assert.Equal(PlayerStatus.Play, Ui.Get<PlayerStatus>(preview, "_previewStatus"));
			// Moving to the Schedule page is expected to stop the preview.
			pages.SelectedIndex = 1;
			Ui.Pump(200);
			Assert.Equal(PlayerStatus.Stop, Ui.Get<PlayerStatus>(preview, "_previewStatus"));
			form.Close();
		}

		[Fact]
		public void PreviewPlaysAWaveWithPauseAndEnd()
		{
			Ui.NewSaveFolder();
			PreviewPage page = new PreviewPage();
			new MainForm(new string[0]).Dispose();
			WriteWave(MediaFile.AudioSaveFolder + "b.wav");
			WriteWave(MediaFile.AudioSaveFolder + "c.wav", 3);
			WriteWave(MediaFile.AudioSaveFolder + "recording.wav");
			File.WriteAllBytes(MediaFile.AudioSaveFolder + "empty.wav", new byte[0]);
			// The empty file and the page's current media, recording.wav, are expected to be left
			// out of the list.
			page.CurrentMedia = "recording.wav";
			Form form = Ui.Show(page);
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 1;
			ListBox list = Ui.Get<ListBox>(page, "PreviewAudioList");
			Assert.Equal(new[] { "b.wav", "c.wav" }, list.Items.Cast<string>().OrderBy(name => name));

			Label label = Ui.Get<Label>(page, "DuringTimeLabel");
			Button play = Ui.Get<Button>(page, "PlayButton");
			list.SelectedIndex = 1;
			string second = (string)list.SelectedItem;
			// Under Mono, focus moving to Play enters the panel again, which rebuilds the list.
			play.Focus();
			Ui.Pump(100);
			play.PerformClick();
			Ui.Pump(300);
			// The item at index 1 depends on the list's order, so either file's duration is
			// accepted.
			Assert.Equal(second == "b.wav" ? "00:00:00 / 00:00:05" : "00:00:00 / 00:00:03", label.Text);
			Ui.Get<Button>(page, "StopButton").PerformClick();

			list.SelectedItem = "b.wav";
			play.PerformClick();
			Ui.Pump(2400);
			// After 2.4 s the label shows 2 seconds of the 5.
			Assert.Equal("00:00:02 / 00:00:05", label.Text);
			Ui.Get<Button>(page, "PauseButton").PerformClick();
			Ui.Pump(1000);
			// While paused, the position holds at 2 seconds.
			Assert.Equal("00:00:02 / 00:00:05", label.Text);
			play.PerformClick();
			Ui.Pump(3200);
			// Another 3.2 s takes the 5-second wave past its end, so the label resets and Play is
			// enabled again.
			Assert.Equal("00:00:00 / 00:00:05", label.Text);
			Assert.True(play.Enabled);
			form.Close();
		}

		[Fact]
		public void PreviewReportsNoSelectionAndABadFile()
		{
			Ui.NewSaveFolder();
			new MainForm(new string[0]).Dispose();
			PreviewPage page = new PreviewPage();
			Form form = Ui.Show(page);
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 2;
			Button play = Ui.Get<Button>(page, "PlayButton");
			// The video-with-sound tab has no file selected, so Play only shows a message.
			Assert.Equal("Please select a file to play.", Ui.Message(play.PerformClick));

			File.WriteAllText(MediaFile.AvSaveFolder + "bad.wmv", "not a video");
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 0;
			Ui.Get<TabControl>(page, "PreviewTab").SelectedIndex = 2;
			// After the tab is entered again, bad.wmv is in its list and Play reports the wrong
			// format.
			Assert.Equal("The file can not be played: its format is wrong.", Ui.Message(play.PerformClick));
			Assert.True(play.Enabled);
			form.Close();
		}
	}
}
