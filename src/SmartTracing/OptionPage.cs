/*
 * Builds a settings page for a wizard that shows stored option values and writes changes back
 * through RegData. The constructor lays out the controls and then replaces their designer captions
 * with localized strings. On Load the page reads one OptionData record, ticks one radio button in
 * each YES/NO pair and fills the three mail text boxes. Each radio handler changes one flag and
 * saves the whole record straight away. The mail fields are saved only when the Update button is
 * clicked.
 */
using System;
using System.Data;
using Smart.Windows;
using Smart.Windows.Page;
using System.Text;
using System.Windows.Forms;

namespace SmartTracing
{
    public partial class OptionPage : WizardPage
    {
        System.Resources.ResourceManager _resourceManager;
        private Label TimeMarkLabel;
        private GroupBox RecordingSettingGroup;
        private Label TurnOffMonitorLabel;
        private RadioButton MarkRadio2;
        private RadioButton MarkRadio1;
        private Label WarningMessageLabel;
        private Label MailToLabel;
        private GroupBox UserMailSettingGroup;
        private TextBox ReceiverText;
        private Label SmtpServerLabel;
        private TextBox SenderText;
        private TextBox SmtpText;
        private Label SenderLabel;
        private Panel panel1;
        private Panel panel3;
        private RadioButton MessageRadio1;
        private RadioButton MessageRadio2;
        private Panel panel2;
        private RadioButton MonitorRadio1;
        private RadioButton MonitorRadio2;
        /// <summary>
        /// Holds the record that every handler changes and saves; Load replaces this initial
        /// instance with the one read through RegData.
        /// </summary>
        private RegData.OptionData _optionData = new RegData.OptionData ();
        private RegData _regData = new RegData ();
        private Button UpdateButton;

        public OptionPage()
        {
            InitializeComponent();

            // The resource manager is filled by reference here and must be set before the
            // GetString calls below; the localized captions overwrite the English text set in
            // InitializeComponent.
            General.MultiLanguage.GetResource(ref _resourceManager);
            UpdateButton.Text = _resourceManager.GetString("BTN_UPDATE");
            RecordingSettingGroup.Text = _resourceManager.GetString("GROUP_RECORDING_SETTING");
            TimeMarkLabel.Text = _resourceManager.GetString("LAB_RECORDING_THE_TIME_MARK");
            TurnOffMonitorLabel.Text = _resourceManager.GetString("LAB_TURN_OFF_MONITOR");
            WarningMessageLabel.Text = _resourceManager.GetString("LAB_WARNING_MESSAGE");
            UserMailSettingGroup.Text = _resourceManager.GetString("GROUP_USER_MAIL_SETTING");
            SenderLabel.Text = _resourceManager.GetString("LAB_SENDER");
            MailToLabel.Text = _resourceManager.GetString("LAB_MAIL_TO");
            SmtpServerLabel.Text = _resourceManager.GetString("LAB_SMTP_SERVER");
        }

        private void OptionPage_Load(object sender, EventArgs e)
        {
            // Load must run before any handler saves, or the defaults of a fresh OptionData would
            // be written out.
            _regData.Load(out _optionData);

            RadioButton[] MarkRadio = new RadioButton[] {
                this.MarkRadio1,
                this.MarkRadio2
            };

            RadioButton[] MonitorRadio = new RadioButton[] {
                this.MonitorRadio1,
                this.MonitorRadio2
            };

            RadioButton[] MessageRadio = new RadioButton[] {
                this.MessageRadio1,
                this.MessageRadio2
            };

            // Each flag is 0 or 1, and 1 minus it picks the radio: 1 gives index 0 (YES), 0 gives
            // index 1 (NO); any other value is out of the array's range and throws. Setting
            // Checked also raises the matching CheckedChanged handler, which saves the record
            // again.
            MarkRadio[1 - _optionData.RecordTimeMark].Checked = true;
            MonitorRadio[1 - _optionData.TurnOffMonitor].Checked = true;
            MessageRadio[1 - _optionData.WarningMessage].Checked = true;

            SenderText.Text = _optionData.Sender;
            ReceiverText.Text = _optionData.Receiver;
            SmtpText.Text = _optionData.SmtpServer;
        }

        /// <summary>
        /// A CheckedChanged handler runs when its radio is checked and also when it is unchecked,
        /// because it never reads Checked.
        /// </summary>
        private void MarkRadio1_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.RecordTimeMark = 1;
            _regData.Save(_optionData);
        }

        private void MarkRadio2_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.RecordTimeMark = 0;
            _regData.Save(_optionData);
        }

        private void MonitorRadio1_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.TurnOffMonitor = 1;
            _regData.Save(_optionData);
        }

        private void MonitorRadio2_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.TurnOffMonitor = 0;
            _regData.Save(_optionData);
        }

        private void MessageRadio1_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.WarningMessage = 1;
            _regData.Save(_optionData);
        }

        private void MessageRadio2_CheckedChanged(object sender, EventArgs e)
        {
            _optionData.WarningMessage = 0;
            _regData.Save(_optionData);
        }

        private void UpdateButton_Click(object sender, EventArgs e)
        {
            // Text box contents are stored as typed, with no checks, and reach the saved record
            // only through this button.
            _optionData.Sender = SenderText.Text;
            _optionData.Receiver = ReceiverText.Text;
            _optionData.SmtpServer = SmtpText.Text;
            _regData.Save(_optionData);
        }
    }
}
