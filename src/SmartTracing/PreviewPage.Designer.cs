namespace SmartTracing
{
	partial class PreviewPage
	{
		private System.Windows.Forms.Button PlayButton;
		private System.Windows.Forms.Button StopButton;
		private System.Windows.Forms.Button PauseButton;
		private System.Windows.Forms.TabPage TabPage1;
		private System.Windows.Forms.TabControl PreviewTab;
		private System.Windows.Forms.TabPage TabPage2;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.Panel PreviewPanel;
		private System.Windows.Forms.ListBox PreviewList;
		private System.Windows.Forms.GroupBox VideoGroup;
		private System.Windows.Forms.GroupBox AudioGroup;
		private System.Windows.Forms.ListBox PreviewAudioList;
		private System.Windows.Forms.GroupBox AvGroup;
		private System.Windows.Forms.ListBox PreviewAvList;
		private System.Windows.Forms.Label DuringTimeLabel;
		private System.Windows.Forms.Timer PreviewInfoTimer;
		private System.Windows.Forms.PictureBox PreviewBox;
		private System.Windows.Forms.ImageList PlayBtnImageList;
		private System.Windows.Forms.ImageList StopBtnImageList;
		private System.Windows.Forms.ImageList PauseBtnImageList;
		private System.Windows.Forms.ImageList TabImageList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewPage));
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.VideoGroup = new System.Windows.Forms.GroupBox();
			this.PreviewList = new System.Windows.Forms.ListBox();
			this.PreviewTab = new System.Windows.Forms.TabControl();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.AudioGroup = new System.Windows.Forms.GroupBox();
			this.PreviewAudioList = new System.Windows.Forms.ListBox();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.AvGroup = new System.Windows.Forms.GroupBox();
			this.PreviewAvList = new System.Windows.Forms.ListBox();
			this.TabImageList = new System.Windows.Forms.ImageList(this.components);
			this.PreviewPanel = new System.Windows.Forms.Panel();
			this.DuringTimeLabel = new System.Windows.Forms.Label();
			this.PreviewBox = new System.Windows.Forms.PictureBox();
			this.PlayButton = new System.Windows.Forms.Button();
			this.PlayBtnImageList = new System.Windows.Forms.ImageList(this.components);
			this.StopButton = new System.Windows.Forms.Button();
			this.StopBtnImageList = new System.Windows.Forms.ImageList(this.components);
			this.PauseButton = new System.Windows.Forms.Button();
			this.PauseBtnImageList = new System.Windows.Forms.ImageList(this.components);
			this.PreviewInfoTimer = new System.Windows.Forms.Timer(this.components);
			this.TabPage1.SuspendLayout();
			this.VideoGroup.SuspendLayout();
			this.PreviewTab.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.AudioGroup.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.AvGroup.SuspendLayout();
			this.PreviewPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).BeginInit();
			this.SuspendLayout();
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.VideoGroup);
			this.TabPage1.ImageIndex = 0;
			this.TabPage1.Location = new System.Drawing.Point(4, 4);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage1.Size = new System.Drawing.Size(266, 177);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "Video Only";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// VideoGroup
			// 
			this.VideoGroup.Controls.Add(this.PreviewList);
			this.VideoGroup.Location = new System.Drawing.Point(2, 2);
			this.VideoGroup.Name = "VideoGroup";
			this.VideoGroup.Size = new System.Drawing.Size(263, 168);
			this.VideoGroup.TabIndex = 10;
			this.VideoGroup.TabStop = false;
			this.VideoGroup.Text = "Video List";
			// 
			// PreviewList
			// 
			this.PreviewList.FormattingEnabled = true;
			this.PreviewList.Location = new System.Drawing.Point(4, 23);
			this.PreviewList.Name = "PreviewList";
			this.PreviewList.Size = new System.Drawing.Size(256, 134);
			this.PreviewList.Sorted = true;
			this.PreviewList.TabIndex = 9;
			// 
			// PreviewTab
			// 
			this.PreviewTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.PreviewTab.Controls.Add(this.TabPage1);
			this.PreviewTab.Controls.Add(this.TabPage2);
			this.PreviewTab.Controls.Add(this.TabPage3);
			this.PreviewTab.ImageList = this.TabImageList;
			this.PreviewTab.Location = new System.Drawing.Point(3, 128);
			this.PreviewTab.Name = "PreviewTab";
			this.PreviewTab.SelectedIndex = 0;
			this.PreviewTab.Size = new System.Drawing.Size(274, 203);
			this.PreviewTab.TabIndex = 3;
			this.PreviewTab.SelectedIndexChanged += new System.EventHandler(this.PreviewTab_SelectedIndexChanged);
			// 
			// TabPage2
			// 
			this.TabPage2.Controls.Add(this.AudioGroup);
			this.TabPage2.ImageIndex = 1;
			this.TabPage2.Location = new System.Drawing.Point(4, 4);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage2.Size = new System.Drawing.Size(266, 177);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "Audio Only";
			this.TabPage2.UseVisualStyleBackColor = true;
			// 
			// AudioGroup
			// 
			this.AudioGroup.Controls.Add(this.PreviewAudioList);
			this.AudioGroup.Location = new System.Drawing.Point(2, 2);
			this.AudioGroup.Name = "AudioGroup";
			this.AudioGroup.Size = new System.Drawing.Size(263, 168);
			this.AudioGroup.TabIndex = 11;
			this.AudioGroup.TabStop = false;
			this.AudioGroup.Text = "Audio List";
			// 
			// PreviewAudioList
			// 
			this.PreviewAudioList.FormattingEnabled = true;
			this.PreviewAudioList.Location = new System.Drawing.Point(4, 23);
			this.PreviewAudioList.Name = "PreviewAudioList";
			this.PreviewAudioList.Size = new System.Drawing.Size(256, 134);
			this.PreviewAudioList.Sorted = true;
			this.PreviewAudioList.TabIndex = 9;
			// 
			// TabPage3
			// 
			this.TabPage3.Controls.Add(this.AvGroup);
			this.TabPage3.ImageIndex = 2;
			this.TabPage3.Location = new System.Drawing.Point(4, 4);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage3.Size = new System.Drawing.Size(266, 177);
			this.TabPage3.TabIndex = 2;
			this.TabPage3.Text = "Video + Audio";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// AvGroup
			// 
			this.AvGroup.Controls.Add(this.PreviewAvList);
			this.AvGroup.Location = new System.Drawing.Point(2, 2);
			this.AvGroup.Name = "AvGroup";
			this.AvGroup.Size = new System.Drawing.Size(263, 168);
			this.AvGroup.TabIndex = 12;
			this.AvGroup.TabStop = false;
			this.AvGroup.Text = "Video + Audio List";
			// 
			// PreviewAvList
			// 
			this.PreviewAvList.FormattingEnabled = true;
			this.PreviewAvList.Location = new System.Drawing.Point(4, 23);
			this.PreviewAvList.Name = "PreviewAvList";
			this.PreviewAvList.Size = new System.Drawing.Size(256, 134);
			this.PreviewAvList.Sorted = true;
			this.PreviewAvList.TabIndex = 9;
			// 
			// TabImageList
			// 
			this.TabImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TabImageList.ImageStream")));
			this.TabImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.TabImageList.Images.SetKeyName(0, "window_02_tab_video.png");
			this.TabImageList.Images.SetKeyName(1, "window_02_tab_audio.png");
			this.TabImageList.Images.SetKeyName(2, "window_02_tab_va.png");
			// 
			// PreviewPanel
			// 
			this.PreviewPanel.BackColor = System.Drawing.Color.Transparent;
			this.PreviewPanel.Controls.Add(this.DuringTimeLabel);
			this.PreviewPanel.Controls.Add(this.PreviewBox);
			this.PreviewPanel.Controls.Add(this.PreviewTab);
			this.PreviewPanel.Controls.Add(this.PlayButton);
			this.PreviewPanel.Controls.Add(this.StopButton);
			this.PreviewPanel.Controls.Add(this.PauseButton);
			this.PreviewPanel.Location = new System.Drawing.Point(0, 0);
			this.PreviewPanel.Name = "PreviewPanel";
			this.PreviewPanel.Size = new System.Drawing.Size(571, 334);
			this.PreviewPanel.TabIndex = 6;
			this.PreviewPanel.Enter += new System.EventHandler(this.PreviewPanel_Enter);
			// 
			// DuringTimeLabel
			// 
			this.DuringTimeLabel.AutoSize = true;
			this.DuringTimeLabel.BackColor = System.Drawing.Color.Transparent;
			this.DuringTimeLabel.Location = new System.Drawing.Point(468, 306);
			this.DuringTimeLabel.Name = "DuringTimeLabel";
			this.DuringTimeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.DuringTimeLabel.Size = new System.Drawing.Size(91, 13);
			this.DuringTimeLabel.TabIndex = 8;
			this.DuringTimeLabel.Text = "                            ";
			this.DuringTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PreviewBox
			// 
			this.PreviewBox.BackColor = System.Drawing.SystemColors.ControlText;
			this.PreviewBox.Location = new System.Drawing.Point(279, 21);
			this.PreviewBox.Name = "PreviewBox";
			this.PreviewBox.Size = new System.Drawing.Size(287, 248);
			this.PreviewBox.TabIndex = 7;
			this.PreviewBox.TabStop = false;
			// 
			// PlayButton
			// 
			this.PlayButton.ImageIndex = 0;
			this.PlayButton.ImageList = this.PlayBtnImageList;
			this.PlayButton.Location = new System.Drawing.Point(479, 275);
			this.PlayButton.Name = "PlayButton";
			this.PlayButton.Size = new System.Drawing.Size(28, 24);
			this.PlayButton.TabIndex = 4;
			this.PlayButton.UseVisualStyleBackColor = true;
			this.PlayButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
			this.PlayButton.Click += new System.EventHandler(this.PlayButton_Click);
			this.PlayButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
			// 
			// PlayBtnImageList
			// 
			this.PlayBtnImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PlayBtnImageList.ImageStream")));
			this.PlayBtnImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.PlayBtnImageList.Images.SetKeyName(0, "window_03_button_play.png");
			this.PlayBtnImageList.Images.SetKeyName(1, "window_03_button_play_on.png");
			// 
			// StopButton
			// 
			this.StopButton.ImageIndex = 0;
			this.StopButton.ImageList = this.StopBtnImageList;
			this.StopButton.Location = new System.Drawing.Point(533, 275);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(29, 24);
			this.StopButton.TabIndex = 6;
			this.StopButton.UseVisualStyleBackColor = true;
			this.StopButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
			this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
			this.StopButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
			// 
			// StopBtnImageList
			// 
			this.StopBtnImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("StopBtnImageList.ImageStream")));
			this.StopBtnImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.StopBtnImageList.Images.SetKeyName(0, "window_02_button_stop.png");
			this.StopBtnImageList.Images.SetKeyName(1, "window_02_button_stop_on.png");
			// 
			// PauseButton
			// 
			this.PauseButton.ImageIndex = 0;
			this.PauseButton.ImageList = this.PauseBtnImageList;
			this.PauseButton.Location = new System.Drawing.Point(506, 275);
			this.PauseButton.Name = "PauseButton";
			this.PauseButton.Size = new System.Drawing.Size(28, 24);
			this.PauseButton.TabIndex = 5;
			this.PauseButton.UseVisualStyleBackColor = true;
			this.PauseButton.MouseLeave += new System.EventHandler(this.Button_MouseLeave);
			this.PauseButton.Click += new System.EventHandler(this.PauseButton_Click);
			this.PauseButton.MouseHover += new System.EventHandler(this.Button_MouseHover);
			// 
			// PauseBtnImageList
			// 
			this.PauseBtnImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("PauseBtnImageList.ImageStream")));
			this.PauseBtnImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.PauseBtnImageList.Images.SetKeyName(0, "window_02_button_pause.png");
			this.PauseBtnImageList.Images.SetKeyName(1, "window_02_button_pause_on.png");
			// 
			// PreviewInfoTimer
			// 
			this.PreviewInfoTimer.Tick += new System.EventHandler(this.PreviewInfoTimer_Tick);
			// 
			// PreviewPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.PreviewPanel);
			this.Name = "PreviewPage";
			this.Size = new System.Drawing.Size(571, 334);
			this.TabPage1.ResumeLayout(false);
			this.VideoGroup.ResumeLayout(false);
			this.PreviewTab.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.AudioGroup.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.AvGroup.ResumeLayout(false);
			this.PreviewPanel.ResumeLayout(false);
			this.PreviewPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PreviewBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
