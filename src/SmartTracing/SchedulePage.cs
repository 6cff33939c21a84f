/*
 * Lets the user build a list of timed recording schedules, each with a mode, a sensitivity or
 * decibel level and an optional time or disk-space limit, and keeps that list in an XML file. On
 * load, the stored schedules are read from the file and shown in the list view. Control events
 * keep a few fields in step with the controls: the mode, the sensitivity and decibel levels, and
 * the limit mode and value. Adding a schedule copies those fields and the date and time boxes into
 * a RecordSchedule, then writes it to the XML file before showing it in the list. Deleting
 * rebuilds each selected row's date and time to find and remove the matching XML element.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Collections.ObjectModel;
using General;
using Smart;
using Smart.Windows;
using Smart.Windows.Page;

namespace SmartTracing
{
    public class SchedulePage : WizardPage
    {
        #region Member Variables

        /// <summary>
        /// Backing file for every read, insert and remove; each XML helper opens it afresh.
        /// </summary>
        string _xmlFile = MediaFile.SaveFolder + "\\Schedule.XML";

        /// <summary>
        /// Filled by MultiLanguage.GetResource in the constructor and used for every caption and
        /// message box text afterwards.
        /// </summary>
        ResourceManager _resourceManager;
        StreamingMode _recordingMode = StreamingMode.Video;
        /// <summary>
        /// Holds the trackbar value minus one (0..2), which AddScheduleToList uses to index its
        /// label arrays; 0 matches the bar's initial value of 1.
        /// </summary>
        int _sensitiveValue = 0;
        int _decibelValue = 0;
        /// <summary>
        /// Written by SetLimitToRecordingArgument and ConditionBar_Scroll; AddSettingToSchedule
        /// reads ConditionBar.Value instead.
        /// </summary>
        int _limitConditionValue = 0;
        LimitMode _limitMode = LimitMode.None;
        /// <summary>
        /// Holds the most recently added schedule, overwritten by AddSettingToSchedule on each
        /// successful add.
        /// </summary>
        RecordSchedule _schedule = new RecordSchedule();

        private System.Windows.Forms.GroupBox ScheduleOptionBox;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.GroupBox LimitGroup;
        private System.Windows.Forms.RadioButton RecNoneRadio;
        private System.Windows.Forms.RadioButton RecSpaceRadio;
        private System.Windows.Forms.TrackBar ConditionBar;
        private System.Windows.Forms.Label ModeLabel;
        private System.Windows.Forms.Button AddListButton;
        private System.Windows.Forms.DateTimePicker ScheduleDatePicker;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.GroupBox DateGroup;
        private System.Windows.Forms.ComboBox MinBox;
        private System.Windows.Forms.ComboBox HourBox;
        private System.Windows.Forms.TrackBar SensitiveBar;
        private System.Windows.Forms.ListView ScheduleList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Label SensitiveLabel;
        private System.Windows.Forms.GroupBox RecordingGroup;
        private System.Windows.Forms.Label DecibelLabel;
        private System.Windows.Forms.TrackBar DecibelBar;
        private System.Windows.Forms.Label LimitLabel;
        private System.Windows.Forms.ComboBox ModeBox;
        private System.Windows.Forms.RadioButton RecTimeRadio;
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Start and end
        //====================================================================================
        /// <summary>
        /// Constructor of the class
        /// </summary>
        //====================================================================================
        public SchedulePage()
        {
            // Must run first because it creates the controls whose captions are replaced below.
            InitializeComponent();

            // For the version information and language message
            MultiLanguage.GetResource(ref _resourceManager);
            AddListButton.Text = _resourceManager.GetString("BTN_ADD_TO_LIST");
            DeleteButton.Text = _resourceManager.GetString("BTN_DELETE");

            DateGroup.Text = _resourceManager.GetString("GROUP_DATE");
            DateLabel.Text = _resourceManager.GetString("LAB_DATE");
            TimeLabel.Text = _resourceManager.GetString("LAB_TIME");

            RecordingGroup.Text = _resourceManager.GetString("GROUP_RECORDING_MODE");
            ModeLabel.Text = _resourceManager.GetString("LAB_MODE");
            // Replaces the designer's three items in place rather than adding new ones, so the
            // item order, and with it the SelectedIndex-to-StreamingMode cast, stays the same.
            ModeBox.Items[0] = _resourceManager.GetString("ITEM_VIDEO_ONLY");
            ModeBox.Items[1] = _resourceManager.GetString("ITEM_AUIDO_ONLY");
            ModeBox.Items[2] = _resourceManager.GetString("ITEM_VIDEO_AUIDO");

            LimitGroup.Text = _resourceManager.GetString("GROUP_LIMIT_THE_RECORDING");
            RecTimeRadio.Text = _resourceManager.GetString("RADIO_TIME");
            RecSpaceRadio.Text = _resourceManager.GetString("RADIO_SPACE");
            RecNoneRadio.Text = _resourceManager.GetString("RADIO_NONE");

            AddListButton.Text = _resourceManager.GetString("BTN_ADD_TO_LIST");
            DeleteButton.Text = _resourceManager.GetString("BTN_DELETE");
        }

        #endregion

        #region Event Handling

        //====================================================================================
        /// <summary>
        /// event handung
        /// </summary>
        //====================================================================================
        private void TimeBox_TextUpdate(object sender, EventArgs e)
        {
            // Shared TextUpdate handler for HourBox and MinBox, told apart by control Name. Text
            // of one or two characters is parsed in base 10 and reset to the default if out of
            // range. Empty or longer text is reset too, and non-digits raise FormatException,
            // which also resets. For example, typing 75 in MinBox gives 75 > 59, so the text
            // becomes "00".
            string defaultValue = "00";
            int maxValue = 23;
            int minValue = 0;

            ComboBox tempComboBox = (ComboBox)sender;
            if (tempComboBox.Name == "HourBox")
            {
                // The hour resets to "01", matching the designer's initial HourBox text, while
                // minutes reset to "00".
                defaultValue = "01";
                maxValue = 23;
                minValue = 0;
            }
            else
            {
                defaultValue = "00";
                maxValue = 59;
                minValue = 0;
            }

            try
            {
                if (tempComboBox.Text.Length > 0 && tempComboBox.Text.Length <= 2)
                {
                    int inputValue = Convert.ToInt32(tempComboBox.Text, 10);
                    if (inputValue < minValue || inputValue > maxValue)
                        tempComboBox.Text = defaultValue;
                }
                else
                {
                    tempComboBox.Text = defaultValue;
                }
            }
            catch (FormatException)
            {
                tempComboBox.Text = defaultValue;
            }
        }

        private void ModeBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is cast directly, so the three ModeBox items must stay in the same order
            // as StreamingMode's numeric values.
            _recordingMode = (StreamingMode)ModeBox.SelectedIndex;

            // Only the level that applies to the chosen mode can be changed; AddSettingToSchedule
            // likewise zeroes the unused level.
            if (_recordingMode == StreamingMode.Video)
            {
                SensitiveBar.Enabled = true;
                DecibelBar.Enabled = false;
            }
            else if (_recordingMode == StreamingMode.Audio)
            {
                SensitiveBar.Enabled = false;
                DecibelBar.Enabled = true;
            }
            else if (_recordingMode == StreamingMode.AvStream)
            {
                SensitiveBar.Enabled = true;
                DecibelBar.Enabled = true;
            }
        }

        private void ModeBox_ControlAdded(object sender, ControlEventArgs e)
        {
            // Forces the first item (video) as the selection whenever the ControlAdded event
            // fires.
            ModeBox.SelectedIndex = 0;
        }

        private void SensitiveBar_Scroll(object sender, EventArgs e)
        {
            // Both bars run 1..3, so the stored level is 0..2; for example, a bar value of 1
            // stores 0, which the list shows as "High" sensitivity.
            _sensitiveValue = SensitiveBar.Value - 1;
        }

        private void DecibelBar_Scroll(object sender, EventArgs e)
        {
            _decibelValue = DecibelBar.Value - 1;
        }

        //==================================================================
        /// <summary>
        /// Update UI of LimitGroup part
        /// </summary>
        //==================================================================
        private void SetLimitToRecordingArgument(int barValue, int barMinValue, int barMaxValue, bool barEnabled, LimitMode currentLimitMode)
        {
            // Indexed by (int)LimitMode, so None, Time and Space must be 0, 1 and 2; the same
            // table appears in ConditionBar_Scroll.
            string[] limitModeToString = { " ", "Min", "Mb" };

            // Value is assigned after the range so it falls inside the new bounds. For example,
            // the time choice sets the range 1..1000 and value 1, and the label reads "1Min".
            ConditionBar.Maximum = barMaxValue;
            ConditionBar.Minimum = barMinValue;
            ConditionBar.Enabled = barEnabled;
            ConditionBar.Value = barValue;

            _limitMode = currentLimitMode;
            _limitConditionValue = ConditionBar.Value;

            // With no limit, the label shows only the blank entry and no number.
            if (currentLimitMode == LimitMode.None)
                LimitLabel.Text = limitModeToString[(int)currentLimitMode];
            else
                LimitLabel.Text = ConditionBar.Value + limitModeToString[(int)currentLimitMode];

        }

        //==================================================================
        /// <summary>
        /// Timing which LimitGroup's RadioButton-Time selects and change.
        /// </summary>
        //==================================================================
        private void RecTimeRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Time limit in minutes, from 1 to 1000, starting at 1.
            SetLimitToRecordingArgument(1, 1, 1000, true, LimitMode.Time);
        }

        //==================================================================
        /// <summary>
        /// Timing which LimitGroup's RadioButton-Memory selects and change.
        /// </summary>
        //==================================================================
        private void RecSpaceRadio_CheckedChanged(object sender, EventArgs e)
        {
            DriveInfo drive = new DriveInfo(Application.StartupPath);

            // Minus 100mb for safe recording-time
            int availableSpace = (int)(drive.AvailableFreeSpace / 1024 / 1024) - 100;
            if (availableSpace > 1000)
                availableSpace = 1000;

            SetLimitToRecordingArgument(1, 1, availableSpace, true, LimitMode.Space);
        }

        //==================================================================
        /// <summary>
        /// Timing which LimitGroup's RadioButton-None selects and change.
        /// </summary>
        //==================================================================
        private void RecNoneRadio_CheckedChanged(object sender, EventArgs e)
        {
            // The empty range with the bar disabled leaves LimitValue at 0 when a schedule is
            // added.
            SetLimitToRecordingArgument(0, 0, 0, false, LimitMode.None);
        }

        //==============================================================================
        /// <summary>
        /// Display new value selected by TrachBar.
        /// </summary>
        //==============================================================================
        private void ConditionBar_Scroll(object sender, EventArgs e)
        {
            string[] limitModeToString = { " ", "Min", "Mb" };
            // Keeps the label and the field in step with the bar while it is dragged; the unit
            // suffix comes from the mode set by the last radio choice.
            LimitLabel.Text = ConditionBar.Value.ToString() + limitModeToString[(int)_limitMode];
            _limitConditionValue = ConditionBar.Value;
        }

        //==============================================================================
        /// <summary>
        /// Fuction which detects wheter scheduler have ever been passed or not.
        /// </summary>
        //==============================================================================
        private bool IsPassedSchedule()
        {
            bool isPassed = false;

            // Joins the picker's displayed date with the hour and minute text and parses it with
            // the current culture, so the picker text must stay in a parseable short-date format.
            string tempString = string.Format("{0} {1}:{2}", ScheduleDatePicker.Text, HourBox.Text, MinBox.Text);
            DateTime tempTime = Convert.ToDateTime(tempString);
            // A time equal to the present moment is not treated as passed; only strictly earlier
            // times are rejected.
            if (tempTime < DateTime.Now)
            {
                isPassed = true;
            }

            return isPassed;
        }

        //==============================================================================
        /// <summary>
        /// 기존의 스케줄과 날짜가 겹치는지 확인하여 없는 경우 false 아닌 경우 true를 반환
        /// </summary>
        //==============================================================================
        private bool IsExistedSchedule()
        {
            bool isExisted = false;

            // Every row is checked and there is no early exit; one row with the same date and the
            // same "HH:mm" text makes the result true.
            foreach (ListViewItem tempItem in ScheduleList.Items)
            {
                // Check whether the two items are same date or not.
                DateTime itemDate = Convert.ToDateTime(tempItem.Text);
                // Column 0 holds the "yyyy/MM/dd" text written by AddScheduleToList, so both sides
                // are parsed back to DateTime before comparing.
                DateTime pickDate = Convert.ToDateTime(ScheduleDatePicker.Text);

                if (itemDate == pickDate)
                {
                    // Check whether the time is same
                    string itemHour = tempItem.SubItems[1].Text;
                    // The hour and minute text is padded to two digits, so an hour written as "7"
                    // matches the "07" stored by AddScheduleToList.
                    string pickHour = string.Format("{0}:{1}", HourBox.Text.PadLeft(2, '0'), MinBox.Text.PadLeft(2, '0'));
                    if (itemHour == pickHour)
                        isExisted = true;
                }
            }

            return isExisted;
        }

        //==============================================================================
        /// <summary>
        /// Read schedule items from XML file
        /// </summary>
        //==============================================================================
        private void ReadSchedulesFromXML(out Collection<RecordSchedule> scheduleCollection)
        {
            XML xml = new XML();
            xml.Open(_xmlFile);

            // Reads the Schedule elements under the catalog root into the out collection that
            // SchedulePage_Load passes on to LoadSchedulesToList.
            xml.GetComponent("/catalog/Schedule[*]", out scheduleCollection);
        }

        //==============================================================================
        /// <summary>
        /// Add new schedule item to the XML file
        /// </summary>
        //==============================================================================
        private void AddScheduleToXML(RecordSchedule scheduleItem)
        {
            XML xml = new XML();

            // The Date element text is made from the short date plus TimeOfDay (e.g. "07:30:00");
            // RemoveScheduleFromXML builds its search key the same way, so the two formats must
            // stay identical or deletes will find nothing.
            string tempDate = scheduleItem.Date.ToShortDateString() + " " + scheduleItem.Date.TimeOfDay;

            // Enum values are inserted with their ToString names. Element names, including
            // Dicibel, must match what GetComponent maps back into RecordSchedule.
            string tempXML = "<Schedule>" +
                        "<Date>" + tempDate + "</Date>" +
                         "<StreamMode>" + scheduleItem.StreamMode + "</StreamMode>" +
                        "<Sensitive>" + scheduleItem.Sensitive + "</Sensitive>" +
                        "<Dicibel>" + scheduleItem.Decibel + "</Dicibel>" +
                        "<LimitMode>" + scheduleItem.LimitMode + "</LimitMode>" +
                        "<LimitValue>" + scheduleItem.LimitValue + "</LimitValue>" +
                    "</Schedule>";

            xml.Open(_xmlFile);
            // Opens the file and inserts the element on each add, so the file grows in the same
            // order the user adds schedules.
            xml.Insert(tempXML);
        }

        private bool RemoveScheduleFromXML(DateTime date)
        {
            XML xml = new XML();
            // The date passed in is rebuilt from the list's "HH:mm" text, so its seconds are zero,
            // matching the TimeOfDay text that AddScheduleToXML stored.
            string tempDate = date.ToShortDateString() + " " + date.TimeOfDay;
            string searchCondition = "/catalog/Schedule[Date='" + tempDate + "']";

            xml.Open(_xmlFile);
            // Returns whatever XML.Remove reports; DeleteButton_Click ignores it.
            return xml.Remove(searchCondition);
        }

        //==============================================================================
        /// <summary>
        /// Load schedules from a collection.
        /// </summary>
        //==============================================================================
        private void LoadSchedulesToList(Collection<RecordSchedule> recordCollection)
        {
            // Clears the current rows before repopulating, so loading again does not duplicate
            // entries.
            foreach (ListViewItem item in ScheduleList.Items)
                item.Remove();

            foreach (RecordSchedule record in recordCollection)
                AddScheduleToList(record);
        }

        private void GetDateFromList(ListViewItem listItem, out DateTime outDate)
        {
            // Joins the date column ("yyyy/MM/dd") and the time column ("HH:mm") with a space, for
            // example "… 07:30", and parses the result back into a DateTime.
            string tempDate = string.Format("{0} {1}", listItem.SubItems[0].Text, listItem.SubItems[1].Text);
            outDate = DateTime.Parse(tempDate);
        }

        private void AddScheduleToList(RecordSchedule scheduleItem)
        {
            // Declare array which process changed information.
            string[] limitModeToString = { "None", "Min", "Mb" };
            string[] streamingModeToString = { "Video", "Audio", "Video+Audio" };
            // Level 0 means "High" sensitivity but "Low" decibel, so the two arrays run in
            // opposite directions for the same stored value.
            string[] sensitiveModeToString = { "High", "Med", "Low" };
            string[] decibelModeToString = { "Low", "Med", "High" };

            //
            // Classifies to date and time for display
            //
            string tempDate = string.Format("{0:D4}/{1:D2}/{2:D2}", scheduleItem.Date.Year, scheduleItem.Date.Month, scheduleItem.Date.Day);
            string tempTime = string.Format("{0:D2}:{1:D2}", scheduleItem.Date.Hour, scheduleItem.Date.Minute);
            string tempMode = streamingModeToString[(int)scheduleItem.StreamMode];

            //
            // displays sensitive and decibel
            //
            string tempSensitive;
            string tempDecibel;
            // Video rows show "None" for decibel and audio rows show "None" for sensitivity; any
            // other mode shows both.
            if (scheduleItem.StreamMode == StreamingMode.Video)
            {
                tempSensitive = sensitiveModeToString[scheduleItem.Sensitive];
                tempDecibel = "None";
            }
            else if (scheduleItem.StreamMode == StreamingMode.Audio)
            {
                tempSensitive = "None";
                tempDecibel = decibelModeToString[scheduleItem.Decibel];
            }
            else
            {
                tempSensitive = sensitiveModeToString[scheduleItem.Sensitive];
                tempDecibel = decibelModeToString[scheduleItem.Decibel];
            }

            // Displays limit value with string
            string tempLimit;
            // A limit reads as value plus unit, for example "30Min" or "500Mb"; with no limit it
            // reads "None".
            if (scheduleItem.LimitMode != LimitMode.None)
                tempLimit = scheduleItem.LimitValue + limitModeToString[(int)scheduleItem.LimitMode];
            else

                tempLimit = limitModeToString[(int)scheduleItem.LimitMode];

            // Column order must match the headers and the indexes read back by IsExistedSchedule
            // and GetDateFromList: 0 date, 1 time.
            string[] lvItem = { tempDate, tempTime, tempMode, tempLimit, tempSensitive, tempDecibel };
            ScheduleList.Items.Add(new ListViewItem(lvItem));
        }

        //==============================================================================
        /// <summary>
        /// All values in the current form have copied and return new schedule item struct.
        /// </summary>
        //==============================================================================
        private void AddSettingToSchedule(out RecordSchedule outItem)
        {
            string tempInputValue = "{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}";
            // Hour and minute are strings, so D2 does not pad them and they are inserted as typed;
            // Parse accepts one or two digits. For example, an hour of "7" and a minute of "05"
            // give "… 7:05".
            string tempDate = string.Format(tempInputValue, ScheduleDatePicker.Value.Year, ScheduleDatePicker.Value.Month,
                                                            ScheduleDatePicker.Value.Day, HourBox.Text, MinBox.Text);

            RecordSchedule newItem = new RecordSchedule();
            newItem.Date = DateTime.Parse(tempDate);

            // The level that does not apply to the mode is stored as 0.
            if (_recordingMode == StreamingMode.Video)
            {
                newItem.Sensitive = _sensitiveValue;
                newItem.Decibel = 0;
            }
            else if (_recordingMode == StreamingMode.Audio)
            {
                newItem.Sensitive = 0;
                newItem.Decibel = _decibelValue;
            }
            else
            {
                newItem.Sensitive = _sensitiveValue;
                newItem.Decibel = _decibelValue;
            }

            newItem.StreamMode = _recordingMode;
            newItem.LimitMode = _limitMode;
            // Read straight from the bar; with no limit the bar is fixed at 0.
            newItem.LimitValue = ConditionBar.Value;

            // Copy them to outValue
            outItem = newItem;
        }

        private void AddListButton_Click(object sender, System.EventArgs e)
        {
            // Past times are checked before duplicates, and only when both checks pass is the
            // schedule built and stored.
            if (IsPassedSchedule())
            {
                MessageBox.Show(_resourceManager.GetString("MSG_TIME_PASS"));
            }
            else if (IsExistedSchedule())
            {
                MessageBox.Show(_resourceManager.GetString("MSG_TIME_EXIST"));
            }
            else
            {
                AddSettingToSchedule(out _schedule);
                // The XML file is written before the row is shown, so the file holds each schedule
                // the list displays.
                AddScheduleToXML(_schedule);
                AddScheduleToList(_schedule);
            }
        }

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            foreach (ListViewItem item in ScheduleList.SelectedItems)
            {
                // The detached item still holds its sub-item texts, which are read next to rebuild
                // the key for the XML removal.
                item.Remove();

                DateTime tempDate;
                GetDateFromList(item, out tempDate);
                RemoveScheduleFromXML(tempDate);
            }
        }

        public void SchedulePage_Load(object sender, EventArgs e)
        {
            Collection<RecordSchedule> scheduleCollection;
            // The stored schedules fill the list when the page loads, so the duplicate check in
            // AddListButton_Click also covers schedules saved earlier.
            ReadSchedulesFromXML(out scheduleCollection);
            LoadSchedulesToList(scheduleCollection);
        }
        //------------------------------------------------------------------------------
        // 키 입력 방지
        //------------------------------------------------------------------------------
        private void ModeBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key press as handled, so typed text never changes ModeBox and the mode
            // changes only by picking from the list.
            e.Handled = true;
        }
        #endregion

        #region Component Designer generated code
        #endregion
        /// <summary>
        /// Releases the designer components container, if one was created, before the base class
        /// disposes the page.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. Initial state: RecNoneRadio checked,
        /// ConditionBar disabled with a maximum of 0, HourBox "01", MinBox "00", and both level
        /// bars at value 1 with only SensitiveBar enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.RecTimeRadio = new System.Windows.Forms.RadioButton();
            this.ScheduleOptionBox = new System.Windows.Forms.GroupBox();
            this.RecordingGroup = new System.Windows.Forms.GroupBox();
            this.DecibelLabel = new System.Windows.Forms.Label();
            this.SensitiveLabel = new System.Windows.Forms.Label();
            this.DecibelBar = new System.Windows.Forms.TrackBar();
            this.SensitiveBar = new System.Windows.Forms.TrackBar();
            this.ModeBox = new System.Windows.Forms.ComboBox();
            this.ModeLabel = new System.Windows.Forms.Label();
            this.DateGroup = new System.Windows.Forms.GroupBox();
            this.MinBox = new System.Windows.Forms.ComboBox();
            this.HourBox = new System.Windows.Forms.ComboBox();
            this.ScheduleDatePicker = new System.Windows.Forms.DateTimePicker();
            this.DateLabel = new System.Windows.Forms.Label();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.LimitGroup = new System.Windows.Forms.GroupBox();
            this.LimitLabel = new System.Windows.Forms.Label();
            this.RecNoneRadio = new System.Windows.Forms.RadioButton();
            this.RecSpaceRadio = new System.Windows.Forms.RadioButton();
            this.ConditionBar = new System.Windows.Forms.TrackBar();
            this.AddListButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.ScheduleList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.ScheduleOptionBox.SuspendLayout();
            this.RecordingGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DecibelBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SensitiveBar)).BeginInit();
            this.DateGroup.SuspendLayout();
            this.LimitGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionBar)).BeginInit();
            this.SuspendLayout();
            // 
            // RecTimeRadio
            // 
            this.RecTimeRadio.AutoSize = true;
            this.RecTimeRadio.Location = new System.Drawing.Point(8, 14);
            this.RecTimeRadio.Name = "RecTimeRadio";
            this.RecTimeRadio.Size = new System.Drawing.Size(47, 16);
            this.RecTimeRadio.TabIndex = 0;
            this.RecTimeRadio.TabStop = true;
            this.RecTimeRadio.Text = "Time";
            this.RecTimeRadio.UseVisualStyleBackColor = true;
            this.RecTimeRadio.CheckedChanged += new System.EventHandler(this.RecTimeRadio_CheckedChanged);
            // 
            // ScheduleOptionBox
            // 
            this.ScheduleOptionBox.Controls.Add(this.RecordingGroup);
            this.ScheduleOptionBox.Controls.Add(this.DateGroup);
            this.ScheduleOptionBox.Controls.Add(this.LimitGroup);
            this.ScheduleOptionBox.Location = new System.Drawing.Point(3, 106);
            this.ScheduleOptionBox.Name = "ScheduleOptionBox";
            this.ScheduleOptionBox.Size = new System.Drawing.Size(259, 201);
            this.ScheduleOptionBox.TabIndex = 1;
            this.ScheduleOptionBox.TabStop = false;
            // 
            // RecordingGroup
            // 
            this.RecordingGroup.Controls.Add(this.DecibelLabel);
            this.RecordingGroup.Controls.Add(this.SensitiveLabel);
            this.RecordingGroup.Controls.Add(this.DecibelBar);
            this.RecordingGroup.Controls.Add(this.SensitiveBar);
            this.RecordingGroup.Controls.Add(this.ModeBox);
            this.RecordingGroup.Controls.Add(this.ModeLabel);
            this.RecordingGroup.Location = new System.Drawing.Point(6, 67);
            this.RecordingGroup.Name = "RecordingGroup";
            this.RecordingGroup.Size = new System.Drawing.Size(247, 62);
            this.RecordingGroup.TabIndex = 1;
            this.RecordingGroup.TabStop = false;
            this.RecordingGroup.Text = "Recording Mode";
            // 
            // DecibelLabel
            // 
            this.DecibelLabel.AutoSize = true;
            this.DecibelLabel.Location = new System.Drawing.Point(102, 39);
            this.DecibelLabel.Name = "DecibelLabel";
            this.DecibelLabel.Size = new System.Drawing.Size(40, 12);
            this.DecibelLabel.TabIndex = 4;
            this.DecibelLabel.Text = "Decibel";
            // 
            // SensitiveLabel
            // 
            this.SensitiveLabel.AutoSize = true;
            this.SensitiveLabel.Location = new System.Drawing.Point(99, 16);
            this.SensitiveLabel.Name = "SensitiveLabel";
            this.SensitiveLabel.Size = new System.Drawing.Size(46, 12);
            this.SensitiveLabel.TabIndex = 1;
            this.SensitiveLabel.Text = "Sensitive";
            // 
            // DecibelBar
            // 
            this.DecibelBar.AutoSize = false;
            this.DecibelBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.DecibelBar.Enabled = false;
            this.DecibelBar.Location = new System.Drawing.Point(147, 39);
            this.DecibelBar.Maximum = 3;
            this.DecibelBar.Minimum = 1;
            this.DecibelBar.Name = "DecibelBar";
            this.DecibelBar.Size = new System.Drawing.Size(54, 21);
            this.DecibelBar.TabIndex = 4;
            this.DecibelBar.Value = 1;
            this.DecibelBar.Scroll += new System.EventHandler(this.DecibelBar_Scroll);
            // 
            // SensitiveBar
            // 
            this.SensitiveBar.AutoSize = false;
            this.SensitiveBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.SensitiveBar.Location = new System.Drawing.Point(147, 16);
            this.SensitiveBar.Maximum = 3;
            this.SensitiveBar.Minimum = 1;
            this.SensitiveBar.Name = "SensitiveBar";
            this.SensitiveBar.Size = new System.Drawing.Size(54, 21);
            this.SensitiveBar.TabIndex = 3;
            this.SensitiveBar.Value = 1;
            this.SensitiveBar.Scroll += new System.EventHandler(this.SensitiveBar_Scroll);
            // 
            // ModeBox
            // 
            this.ModeBox.FormattingEnabled = true;
            this.ModeBox.Items.AddRange(new object[] {
            "Video Only",
            "Audio Only",
            "Video+Audio"});
            this.ModeBox.Location = new System.Drawing.Point(5, 36);
            this.ModeBox.Name = "ModeBox";
            this.ModeBox.Size = new System.Drawing.Size(91, 20);
            this.ModeBox.TabIndex = 2;
            this.ModeBox.Text = "Video Only";
            this.ModeBox.SelectedIndexChanged += new System.EventHandler(this.ModeBox_SelectedIndexChanged);
            this.ModeBox.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.ModeBox_ControlAdded);
            this.ModeBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ModeBox_KeyPress);
            // 
            // ModeLabel
            // 
            this.ModeLabel.AutoSize = true;
            this.ModeLabel.Location = new System.Drawing.Point(6, 21);
            this.ModeLabel.Name = "ModeLabel";
            this.ModeLabel.Size = new System.Drawing.Size(32, 12);
            this.ModeLabel.TabIndex = 1;
            this.ModeLabel.Text = "Mode";
            // 
            // DateGroup
            // 
            this.DateGroup.Controls.Add(this.MinBox);
            this.DateGroup.Controls.Add(this.HourBox);
            this.DateGroup.Controls.Add(this.ScheduleDatePicker);
            this.DateGroup.Controls.Add(this.DateLabel);
            this.DateGroup.Controls.Add(this.TimeLabel);
            this.DateGroup.Location = new System.Drawing.Point(6, 12);
            this.DateGroup.Name = "DateGroup";
            this.DateGroup.Size = new System.Drawing.Size(247, 52);
            this.DateGroup.TabIndex = 0;
            this.DateGroup.TabStop = false;
            this.DateGroup.Text = "Date";
            // 
            // MinBox
            // 
            this.MinBox.FormattingEnabled = true;
            this.MinBox.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59"});
            this.MinBox.Location = new System.Drawing.Point(153, 30);
            this.MinBox.Name = "MinBox";
            this.MinBox.Size = new System.Drawing.Size(36, 20);
            this.MinBox.TabIndex = 4;
            this.MinBox.Text = "00";
            this.MinBox.TextUpdate += new System.EventHandler(this.TimeBox_TextUpdate);
            // 
            // HourBox
            // 
            this.HourBox.FormatString = "N0";
            this.HourBox.FormattingEnabled = true;
            this.HourBox.ItemHeight = 12;
            this.HourBox.Items.AddRange(new object[] {
            "00",
            "01",
            "02",
            "03",
            "04",
            "05",
            "06",
            "07",
            "08",
            "09",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.HourBox.Location = new System.Drawing.Point(118, 30);
            this.HourBox.Name = "HourBox";
            this.HourBox.Size = new System.Drawing.Size(36, 20);
            this.HourBox.TabIndex = 3;
            this.HourBox.Text = "01";
            this.HourBox.TextUpdate += new System.EventHandler(this.TimeBox_TextUpdate);
            // 
            // ScheduleDatePicker
            // 
            this.ScheduleDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.ScheduleDatePicker.Location = new System.Drawing.Point(6, 30);
            this.ScheduleDatePicker.Name = "ScheduleDatePicker";
            this.ScheduleDatePicker.Size = new System.Drawing.Size(80, 22);
            this.ScheduleDatePicker.TabIndex = 2;
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Location = new System.Drawing.Point(4, 18);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(26, 12);
            this.DateLabel.TabIndex = 1;
            this.DateLabel.Text = "Date";
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Location = new System.Drawing.Point(116, 18);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(29, 12);
            this.TimeLabel.TabIndex = 1;
            this.TimeLabel.Text = "Time";
            // 
            // LimitGroup
            // 
            this.LimitGroup.Controls.Add(this.LimitLabel);
            this.LimitGroup.Controls.Add(this.RecNoneRadio);
            this.LimitGroup.Controls.Add(this.RecSpaceRadio);
            this.LimitGroup.Controls.Add(this.ConditionBar);
            this.LimitGroup.Controls.Add(this.RecTimeRadio);
            this.LimitGroup.Location = new System.Drawing.Point(6, 132);
            this.LimitGroup.Name = "LimitGroup";
            this.LimitGroup.Size = new System.Drawing.Size(247, 59);
            this.LimitGroup.TabIndex = 2;
            this.LimitGroup.TabStop = false;
            this.LimitGroup.Text = "Limit the recording";
            // 
            // LimitLabel
            // 
            this.LimitLabel.AutoSize = true;
            this.LimitLabel.Location = new System.Drawing.Point(183, 44);
            this.LimitLabel.Name = "LimitLabel";
            this.LimitLabel.Size = new System.Drawing.Size(8, 12);
            this.LimitLabel.TabIndex = 4;
            this.LimitLabel.Text = " ";
            // 
            // RecNoneRadio
            // 
            this.RecNoneRadio.AutoSize = true;
            this.RecNoneRadio.Checked = true;
            this.RecNoneRadio.Location = new System.Drawing.Point(116, 14);
            this.RecNoneRadio.Name = "RecNoneRadio";
            this.RecNoneRadio.Size = new System.Drawing.Size(48, 16);
            this.RecNoneRadio.TabIndex = 2;
            this.RecNoneRadio.TabStop = true;
            this.RecNoneRadio.Text = "None";
            this.RecNoneRadio.UseVisualStyleBackColor = true;
            this.RecNoneRadio.CheckedChanged += new System.EventHandler(this.RecNoneRadio_CheckedChanged);
            // 
            // RecSpaceRadio
            // 
            this.RecSpaceRadio.AutoSize = true;
            this.RecSpaceRadio.Location = new System.Drawing.Point(60, 14);
            this.RecSpaceRadio.Name = "RecSpaceRadio";
            this.RecSpaceRadio.Size = new System.Drawing.Size(50, 16);
            this.RecSpaceRadio.TabIndex = 1;
            this.RecSpaceRadio.TabStop = true;
            this.RecSpaceRadio.Text = "Space";
            this.RecSpaceRadio.UseVisualStyleBackColor = true;
            this.RecSpaceRadio.CheckedChanged += new System.EventHandler(this.RecSpaceRadio_CheckedChanged);
            // 
            // ConditionBar
            // 
            this.ConditionBar.AutoSize = false;
            this.ConditionBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ConditionBar.Enabled = false;
            this.ConditionBar.Location = new System.Drawing.Point(5, 32);
            this.ConditionBar.Maximum = 0;
            this.ConditionBar.Name = "ConditionBar";
            this.ConditionBar.Size = new System.Drawing.Size(159, 21);
            this.ConditionBar.TabIndex = 0;
            this.ConditionBar.Scroll += new System.EventHandler(this.ConditionBar_Scroll);
            // 
            // AddListButton
            // 
            this.AddListButton.Location = new System.Drawing.Point(188, 88);
            this.AddListButton.Name = "AddListButton";
            this.AddListButton.Size = new System.Drawing.Size(71, 23);
            this.AddListButton.TabIndex = 0;
            this.AddListButton.UseVisualStyleBackColor = true;
            this.AddListButton.Click += new System.EventHandler(this.AddListButton_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.BackColor = System.Drawing.Color.Transparent;
            this.DeleteButton.Location = new System.Drawing.Point(519, 281);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(49, 23);
            this.DeleteButton.TabIndex = 3;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.UseVisualStyleBackColor = false;
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // ScheduleList
            // 
            this.ScheduleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.ScheduleList.FullRowSelect = true;
            this.ScheduleList.Location = new System.Drawing.Point(265, 29);
            this.ScheduleList.Name = "ScheduleList";
            this.ScheduleList.Size = new System.Drawing.Size(303, 246);
            this.ScheduleList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.ScheduleList.TabIndex = 2;
            this.ScheduleList.UseCompatibleStateImageBehavior = false;
            this.ScheduleList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Date";
            this.columnHeader1.Width = 66;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Time";
            this.columnHeader2.Width = 45;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Mode";
            this.columnHeader3.Width = 79;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Limit";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Sensitive";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Decbiel";
            // 
            // SchedulePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ScheduleList);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.AddListButton);
            this.Controls.Add(this.ScheduleOptionBox);
            this.Name = "SchedulePage";
            this.Load += new System.EventHandler(this.SchedulePage_Load);
            this.ScheduleOptionBox.ResumeLayout(false);
            this.RecordingGroup.ResumeLayout(false);
            this.RecordingGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DecibelBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SensitiveBar)).EndInit();
            this.DateGroup.ResumeLayout(false);
            this.DateGroup.PerformLayout();
            this.LimitGroup.ResumeLayout(false);
            this.LimitGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConditionBar)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
