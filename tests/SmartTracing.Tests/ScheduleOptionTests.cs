/*
 * These tests drive SchedulePage and OptionPage the way a user would: they set private controls by
 * name, click buttons and read the message boxes. They then check what was persisted, either
 * Schedule.XML in a fresh save folder or the option store read through RegData. A new page is then
 * opened to confirm that it loads those values back.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SmartTracing.Tests
{
	public class ScheduleOptionTests
	{
		/// <summary>
		/// Shows the page before filling in the date, hour and minute; each caller then picks the
		/// other settings.
		/// </summary>
		static SchedulePage NewSchedulePage(DateTime date, string hour, string minute)
		{
			SchedulePage page = new SchedulePage();
			Ui.Show(page);
			Ui.Get<DateTimePicker>(page, "ScheduleDatePicker").Value = date;
			Ui.Get<ComboBox>(page, "HourBox").Text = hour;
			Ui.Get<ComboBox>(page, "MinBox").Text = minute;
			return page;
		}

		[Fact]
		public void ScheduleIsAddedToFileAndListReloadedAndDeleted()
		{
			string folder = Ui.NewSaveFolder();
			DateTime tomorrow = DateTime.Today.AddDays(1);
			SchedulePage page = NewSchedulePage(tomorrow, "07", "30");
			Ui.Get<ComboBox>(page, "ModeBox").SelectedIndex = 2;
			Ui.Get<TrackBar>(page, "SensitiveBar").Value = 3;
			// Setting Value in code does not raise Scroll, so the handler is invoked directly to
			// apply the new level.
			Ui.Call(page, "SensitiveBar_Scroll", null, EventArgs.Empty);
			Ui.Get<RadioButton>(page, "RecTimeRadio").Checked = true;
			Ui.Get<TrackBar>(page, "ConditionBar").Value = 5;
			Ui.Get<Button>(page, "AddListButton").PerformClick();

			// Whitespace between tags is removed so the match does not depend on how the file is
			// indented.
			string xml = System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(Path.Combine(folder, "Schedule.XML")), @">\s+<", "><");
			// Adding 7.5 hours keeps tomorrow's date, so the expected Date is tomorrow at
			// 07:30:00.
			Assert.Contains("<Date>" + tomorrow.AddHours(7.5).ToShortDateString() + " 07:30:00</Date><StreamMode>AvStream</StreamMode><Sensitive>2</Sensitive><Dicibel>0</Dicibel><LimitMode>Time</LimitMode><LimitValue>5</LimitValue>", xml);

			SchedulePage reloaded = new SchedulePage();
			Ui.Show(reloaded);
			ListView list = Ui.Get<ListView>(reloaded, "ScheduleList");
			Assert.Equal(new[] { tomorrow.ToString("yyyy/MM/dd"), "07:30", "Video+Audio", "5Min", "Low", "Low" },
				new[] { 0, 1, 2, 3, 4, 5 }.Select(i => list.Items[0].SubItems[i].Text));

			// Delete acts on the selected row, so the row is selected first; the list and the file
			// must then both be empty.
			list.Items[0].Selected = true;
			Ui.Get<Button>(reloaded, "DeleteButton").PerformClick();
			Assert.Empty(list.Items);
			Assert.DoesNotContain("<Schedule>", File.ReadAllText(Path.Combine(folder, "Schedule.XML")));
		}

		[Fact]
		public void ScheduleRefusesPassedAndSameTimesAndResetsBadTimeText()
		{
			Ui.NewSaveFolder();
			SchedulePage page = NewSchedulePage(DateTime.Today.AddDays(-1), "07", "30");
			Button add = Ui.Get<Button>(page, "AddListButton");
			Assert.Equal("The time has already passed.", Ui.Message(add.PerformClick));

			Ui.Get<DateTimePicker>(page, "ScheduleDatePicker").Value = DateTime.Today.AddDays(2);
			// Null means no box was shown and the entry was added, so a second click at the same
			// time is refused.
			Assert.Null(Ui.Message(add.PerformClick));
			Assert.Equal("A schedule already exists at this time.", Ui.Message(add.PerformClick));
			Assert.Single(Ui.Get<ListView>(page, "ScheduleList").Items);

			ComboBox hour = Ui.Get<ComboBox>(page, "HourBox"), minute = Ui.Get<ComboBox>(page, "MinBox");
			hour.Text = "24";
			Ui.Call(page, "TimeBox_TextUpdate", hour, EventArgs.Empty);
			minute.Text = "a1";
			Ui.Call(page, "TimeBox_TextUpdate", minute, EventArgs.Empty);
			// Both bad texts are reset, "24" to "01" and "a1" to "00".
			Assert.Equal("01:00", hour.Text + ":" + minute.Text);
		}

		[Fact]
		public void OptionsAreStoredAndReadBack()
		{
			OptionPage page = new OptionPage();
			Form form = Ui.Show(page);
			Ui.Get<RadioButton>(page, "MarkRadio2").Checked = true;
			Ui.Get<RadioButton>(page, "MonitorRadio1").Checked = true;
			Ui.Get<RadioButton>(page, "MessageRadio2").Checked = true;
			// The radios are saved without pressing UpdateButton; MarkRadio2 reads back as 0,
			// MonitorRadio1 as 1 and MessageRadio2 as 0.
			RegData.OptionData stored;
			new RegData().Load(out stored);
			Assert.Equal(new[] { 0, 1, 0 }, new[] { stored.RecordTimeMark, stored.TurnOffMonitor, stored.WarningMessage });

			// A unique server name means the reloaded value cannot come from an earlier run.
			string server = "smtp" + Guid.NewGuid().ToString("N") + ".localhost";
			Ui.Get<TextBox>(page, "SenderText").Text = "camera@localhost";
			Ui.Get<TextBox>(page, "ReceiverText").Text = "owner@localhost";
			Ui.Get<TextBox>(page, "SmtpText").Text = server;
			Ui.Get<Button>(page, "UpdateButton").PerformClick();
			form.Close();

			OptionPage reloaded = new OptionPage();
			Ui.Show(reloaded);
			Assert.True(Ui.Get<RadioButton>(reloaded, "MarkRadio2").Checked);
			Assert.True(Ui.Get<RadioButton>(reloaded, "MonitorRadio1").Checked);
			Assert.True(Ui.Get<RadioButton>(reloaded, "MessageRadio2").Checked);
			Assert.Equal(new[] { "camera@localhost", "owner@localhost", server },
				new[] { "SenderText", "ReceiverText", "SmtpText" }.Select(name => Ui.Get<TextBox>(reloaded, name).Text));
		}
	}
}
