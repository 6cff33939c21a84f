using System;

namespace SmartTracing
{
    partial class OptionPage
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TimeMarkLabel = new System.Windows.Forms.Label();
            this.RecordingSettingGroup = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.MessageRadio1 = new System.Windows.Forms.RadioButton();
            this.MessageRadio2 = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MonitorRadio1 = new System.Windows.Forms.RadioButton();
            this.MonitorRadio2 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MarkRadio1 = new System.Windows.Forms.RadioButton();
            this.MarkRadio2 = new System.Windows.Forms.RadioButton();
            this.WarningMessageLabel = new System.Windows.Forms.Label();
            this.TurnOffMonitorLabel = new System.Windows.Forms.Label();
            this.MailToLabel = new System.Windows.Forms.Label();
            this.UserMailSettingGroup = new System.Windows.Forms.GroupBox();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.SmtpText = new System.Windows.Forms.TextBox();
            this.ReceiverText = new System.Windows.Forms.TextBox();
            this.SmtpServerLabel = new System.Windows.Forms.Label();
            this.SenderText = new System.Windows.Forms.TextBox();
            this.SenderLabel = new System.Windows.Forms.Label();
            this.RecordingSettingGroup.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.UserMailSettingGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeMarkLabel
            // 
            this.TimeMarkLabel.AutoSize = true;
            this.TimeMarkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeMarkLabel.Location = new System.Drawing.Point(33, 25);
            this.TimeMarkLabel.Name = "TimeMarkLabel";
            this.TimeMarkLabel.Size = new System.Drawing.Size(130, 15);
            this.TimeMarkLabel.TabIndex = 0;
            this.TimeMarkLabel.Text = "Record the time mark";
            // 
            // RecordingSettingGroup
            // 
            this.RecordingSettingGroup.Controls.Add(this.panel3);
            this.RecordingSettingGroup.Controls.Add(this.panel2);
            this.RecordingSettingGroup.Controls.Add(this.panel1);
            this.RecordingSettingGroup.Controls.Add(this.WarningMessageLabel);
            this.RecordingSettingGroup.Controls.Add(this.TurnOffMonitorLabel);
            this.RecordingSettingGroup.Controls.Add(this.TimeMarkLabel);
            this.RecordingSettingGroup.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.RecordingSettingGroup.Location = new System.Drawing.Point(156, 21);
            this.RecordingSettingGroup.Name = "RecordingSettingGroup";
            this.RecordingSettingGroup.Size = new System.Drawing.Size(396, 126);
            this.RecordingSettingGroup.TabIndex = 1;
            this.RecordingSettingGroup.TabStop = false;
            this.RecordingSettingGroup.Text = "Recording Setting";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.MessageRadio1);
            this.panel3.Controls.Add(this.MessageRadio2);
            this.panel3.Location = new System.Drawing.Point(169, 87);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(133, 29);
            this.panel3.TabIndex = 3;
            // 
            // MessageRadio1
            // 
            this.MessageRadio1.AutoSize = true;
            this.MessageRadio1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageRadio1.Location = new System.Drawing.Point(0, 5);
            this.MessageRadio1.Name = "MessageRadio1";
            this.MessageRadio1.Size = new System.Drawing.Size(47, 19);
            this.MessageRadio1.TabIndex = 1;
            this.MessageRadio1.Text = "YES";
            this.MessageRadio1.UseVisualStyleBackColor = true;
            this.MessageRadio1.CheckedChanged += new System.EventHandler(this.MessageRadio1_CheckedChanged);
            // 
            // MessageRadio2
            // 
            this.MessageRadio2.AutoSize = true;
            this.MessageRadio2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MessageRadio2.Location = new System.Drawing.Point(88, 5);
            this.MessageRadio2.Name = "MessageRadio2";
            this.MessageRadio2.Size = new System.Drawing.Size(42, 19);
            this.MessageRadio2.TabIndex = 1;
            this.MessageRadio2.Text = "NO";
            this.MessageRadio2.UseVisualStyleBackColor = true;
            this.MessageRadio2.CheckedChanged += new System.EventHandler(this.MessageRadio2_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.MonitorRadio1);
            this.panel2.Controls.Add(this.MonitorRadio2);
            this.panel2.Location = new System.Drawing.Point(169, 54);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(133, 29);
            this.panel2.TabIndex = 2;
            // 
            // MonitorRadio1
            // 
            this.MonitorRadio1.AutoSize = true;
            this.MonitorRadio1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MonitorRadio1.Location = new System.Drawing.Point(0, 5);
            this.MonitorRadio1.Name = "MonitorRadio1";
            this.MonitorRadio1.Size = new System.Drawing.Size(47, 19);
            this.MonitorRadio1.TabIndex = 1;
            this.MonitorRadio1.Text = "YES";
            this.MonitorRadio1.UseVisualStyleBackColor = true;
            this.MonitorRadio1.CheckedChanged += new System.EventHandler(this.MonitorRadio1_CheckedChanged);
            // 
            // MonitorRadio2
            // 
            this.MonitorRadio2.AutoSize = true;
            this.MonitorRadio2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MonitorRadio2.Location = new System.Drawing.Point(88, 5);
            this.MonitorRadio2.Name = "MonitorRadio2";
            this.MonitorRadio2.Size = new System.Drawing.Size(42, 19);
            this.MonitorRadio2.TabIndex = 1;
            this.MonitorRadio2.Text = "NO";
            this.MonitorRadio2.UseVisualStyleBackColor = true;
            this.MonitorRadio2.CheckedChanged += new System.EventHandler(this.MonitorRadio2_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.MarkRadio1);
            this.panel1.Controls.Add(this.MarkRadio2);
            this.panel1.Location = new System.Drawing.Point(169, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(133, 29);
            this.panel1.TabIndex = 1;
            // 
            // MarkRadio1
            // 
            this.MarkRadio1.AutoSize = true;
            this.MarkRadio1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MarkRadio1.Location = new System.Drawing.Point(0, 5);
            this.MarkRadio1.Name = "MarkRadio1";
            this.MarkRadio1.Size = new System.Drawing.Size(47, 19);
            this.MarkRadio1.TabIndex = 1;
            this.MarkRadio1.Text = "YES";
            this.MarkRadio1.UseVisualStyleBackColor = true;
            this.MarkRadio1.CheckedChanged += new System.EventHandler(this.MarkRadio1_CheckedChanged);
            // 
            // MarkRadio2
            // 
            this.MarkRadio2.AutoSize = true;
            this.MarkRadio2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MarkRadio2.Location = new System.Drawing.Point(88, 5);
            this.MarkRadio2.Name = "MarkRadio2";
            this.MarkRadio2.Size = new System.Drawing.Size(42, 19);
            this.MarkRadio2.TabIndex = 1;
            this.MarkRadio2.Text = "NO";
            this.MarkRadio2.UseVisualStyleBackColor = true;
            this.MarkRadio2.CheckedChanged += new System.EventHandler(this.MarkRadio2_CheckedChanged);
            // 
            // WarningMessageLabel
            // 
            this.WarningMessageLabel.AutoSize = true;
            this.WarningMessageLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.WarningMessageLabel.Location = new System.Drawing.Point(33, 94);
            this.WarningMessageLabel.Name = "WarningMessageLabel";
            this.WarningMessageLabel.Size = new System.Drawing.Size(110, 15);
            this.WarningMessageLabel.TabIndex = 0;
            this.WarningMessageLabel.Text = "Warning Message";
            // 
            // TurnOffMonitorLabel
            // 
            this.TurnOffMonitorLabel.AutoSize = true;
            this.TurnOffMonitorLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TurnOffMonitorLabel.Location = new System.Drawing.Point(33, 61);
            this.TurnOffMonitorLabel.Name = "TurnOffMonitorLabel";
            this.TurnOffMonitorLabel.Size = new System.Drawing.Size(119, 15);
            this.TurnOffMonitorLabel.TabIndex = 0;
            this.TurnOffMonitorLabel.Text = "Turn off the monitor";
            // 
            // MailToLabel
            // 
            this.MailToLabel.AutoSize = true;
            this.MailToLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MailToLabel.Location = new System.Drawing.Point(33, 72);
            this.MailToLabel.Name = "MailToLabel";
            this.MailToLabel.Size = new System.Drawing.Size(47, 15);
            this.MailToLabel.TabIndex = 0;
            this.MailToLabel.Text = "Mail To";
            // 
            // UserMailSettingGroup
            // 
            this.UserMailSettingGroup.Controls.Add(this.UpdateButton);
            this.UserMailSettingGroup.Controls.Add(this.SmtpText);
            this.UserMailSettingGroup.Controls.Add(this.ReceiverText);
            this.UserMailSettingGroup.Controls.Add(this.SmtpServerLabel);
            this.UserMailSettingGroup.Controls.Add(this.SenderText);
            this.UserMailSettingGroup.Controls.Add(this.SenderLabel);
            this.UserMailSettingGroup.Controls.Add(this.MailToLabel);
            this.UserMailSettingGroup.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UserMailSettingGroup.Location = new System.Drawing.Point(156, 167);
            this.UserMailSettingGroup.Name = "UserMailSettingGroup";
            this.UserMailSettingGroup.Size = new System.Drawing.Size(396, 137);
            this.UserMailSettingGroup.TabIndex = 2;
            this.UserMailSettingGroup.TabStop = false;
            this.UserMailSettingGroup.Text = "User Mail Setting";
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(332, 96);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(58, 25);
            this.UpdateButton.TabIndex = 3;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // SmtpText
            // 
            this.SmtpText.Location = new System.Drawing.Point(122, 98);
            this.SmtpText.Name = "SmtpText";
            this.SmtpText.Size = new System.Drawing.Size(180, 21);
            this.SmtpText.TabIndex = 2;
            // 
            // ReceiverText
            // 
            this.ReceiverText.Location = new System.Drawing.Point(122, 66);
            this.ReceiverText.Name = "ReceiverText";
            this.ReceiverText.Size = new System.Drawing.Size(180, 21);
            this.ReceiverText.TabIndex = 1;
            // 
            // SmtpServerLabel
            // 
            this.SmtpServerLabel.AutoSize = true;
            this.SmtpServerLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SmtpServerLabel.Location = new System.Drawing.Point(33, 104);
            this.SmtpServerLabel.Name = "SmtpServerLabel";
            this.SmtpServerLabel.Size = new System.Drawing.Size(81, 15);
            this.SmtpServerLabel.TabIndex = 0;
            this.SmtpServerLabel.Text = "SMTP Server";
            // 
            // SenderText
            // 
            this.SenderText.Location = new System.Drawing.Point(122, 37);
            this.SenderText.Name = "SenderText";
            this.SenderText.Size = new System.Drawing.Size(180, 21);
            this.SenderText.TabIndex = 0;
            // 
            // SenderLabel
            // 
            this.SenderLabel.AutoSize = true;
            this.SenderLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SenderLabel.Location = new System.Drawing.Point(33, 43);
            this.SenderLabel.Name = "SenderLabel";
            this.SenderLabel.Size = new System.Drawing.Size(48, 15);
            this.SenderLabel.TabIndex = 0;
            this.SenderLabel.Text = "Sender";
            // 
            // OptionPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UserMailSettingGroup);
            this.Controls.Add(this.RecordingSettingGroup);
            this.Name = "OptionPage";
            this.Size = new System.Drawing.Size(561, 319);
            this.Load += new System.EventHandler(this.OptionPage_Load);
            this.RecordingSettingGroup.ResumeLayout(false);
            this.RecordingSettingGroup.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.UserMailSettingGroup.ResumeLayout(false);
            this.UserMailSettingGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
