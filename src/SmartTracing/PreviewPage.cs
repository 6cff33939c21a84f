using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using General;
using Smart.Windows.Page;
using Microsoft.DirectX.AudioVideoPlayback;
using System.Drawing;
using Microsoft.Win32;
using WavePlayer;


namespace SmartTracing
{
	/// <summary>
	/// Preview Page Control.
	/// </summary>
	public partial class PreviewPage : WizardPage
	{		
		#region Member

		private ResourceManager _resourceManager;

		/// <summary>
		/// Only one of the two players is live at a time; ConnectToPlayer releases both before
		/// creating the one for the current mode.
		/// </summary>
		private Video _streamPlayer = null;
		private WaveEqPlayer _audioPlayer = null;

		private PlayerStatus _previewStatus = PlayerStatus.Stop;
		/// <summary>
		/// Tab index, also used as a StreamingMode value and as an index into the three list boxes,
		/// so the tab order must stay video, audio, video+audio.
		/// </summary>
		private int   _previewMode   = 0;

		/// <summary>
		/// File name left out of the preview lists, so the media currently being written is not
		/// offered for playback.
		/// </summary>
		private string _currentMedia = string.Empty;


		#endregion

		#region Constructor

		/// <summary>
		/// constructor.
		/// </summary>
		public PreviewPage()
		{
			InitializeComponent();
			
			// MultiLanguage
			MultiLanguage.GetResource(ref _resourceManager);

			TabPage1.Text = _resourceManager.GetString("TAB_VIDEO_ONLY");
			TabPage2.Text = _resourceManager.GetString("TAB_AUDIO_ONLY");
			TabPage3.Text = _resourceManager.GetString("TAB_VIDEO_AUDIO");

			VideoGroup.Text = _resourceManager.GetString("GROUP_VIDEO");
			AudioGroup.Text = _resourceManager.GetString("GROUP_AUDIO");
			AvGroup.Text    = _resourceManager.GetString("GROUP_VIDEO_AUDIO");

			//SessionSwitch
			SystemEvents.SessionSwitch += new SessionSwitchEventHandler(SystemEvents_SessionSwitch);
		}
		#endregion

		#region Property

		/// <summary>
		/// Property of CurrentMedia.
		/// </summary>
		public string CurrentMedia
		{
			get{ return _currentMedia; }
			set{ _currentMedia = value; }
		}

		#endregion



		#region EventHandler

		/// <summary>
		/// represents a stop button's click event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		public void StopButton_Click(object sender, EventArgs e)
		{
			// Nothing to do when already stopped; this also makes the session-switch call harmless
			// when idle.
			if( _previewStatus == PlayerStatus.Stop) return;

			_previewStatus = PlayerStatus.Stop;
			PlayButton.Enabled  = true;
			PauseButton.Enabled = true;

			PreviewTab.Enabled = true;

			StopPreview();

			MovePosition(0);
			PreviewInfoTimer.Stop();
		}

		/// <summary>
		/// represents a pause button's click event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		private void PauseButton_Click(object sender, EventArgs e)
		{			
			// Pause is only valid from Play, so a second click or a click while stopped does
			// nothing.
			if ( _previewStatus != PlayerStatus.Play ) return ;

			_previewStatus = PlayerStatus.Pause;
			PlayButton.Enabled  = true;
			PauseButton.Enabled = false;

			PausePreview();
		}

		/// <summary>
		/// represents a play button's click event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		private void PlayButton_Click(object sender, EventArgs e)
		{				
			// Resuming from Pause reuses the loaded player; any other state loads the selected
			// file again through PreviewStart.
			if (_previewStatus == PlayerStatus.Pause) 
			{
				if (_previewMode == (int)StreamingMode.Audio) _audioPlayer.Play();
				else                                          _streamPlayer.Play();
			}
			else
			{
				// On failure the state, buttons and timer stay as they were, so the page remains
				// stopped.
				if (!PreviewStart(_previewMode)) return ;
			}

			PreviewInfoTimer.Start();

			_previewStatus = PlayerStatus.Play;
			PlayButton.Enabled  = false;
			PauseButton.Enabled = true;
			// The tab is locked while playing because _previewMode follows the tab and selects
			// which player the other handlers use.
			PreviewTab.Enabled  = false;
		}

		/// <summary>
		/// check Media file is normal, and returns result.
		/// if file length is more than 0, media file is normal.
		/// </summary>
		/// <param name="fileName">media file's file name</param>
		/// <returns>result of media file's isNomal check</returns>
		private bool CheckMediaFile(string fileName)
		{
			bool flag = false;

			FileInfo fi = new FileInfo(fileName);
			// A file that is gone or empty returns false.
			if (fi.Exists && fi.Length > 0) flag = true;

			return flag;
		}

		/// <summary>
		/// represents a media's play ending event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
        void PlayEnding(object sender, EventArgs e)
		{
			// Runs when either player raises Ending; it mirrors StopButton_Click without the
			// stopped-state check.
			_previewStatus = PlayerStatus.Stop;
			PlayButton.Enabled  = true;
			PauseButton.Enabled = true;
			PreviewTab.Enabled  = true;

			StopPreview();

			MovePosition(0);
			PreviewInfoTimer.Stop();
		}

		#endregion

		#region MediaFile Stream Control function

		/// <summary>
		/// start preview.
		/// </summary>
		/// <param name="mode">preview mode(video, audio, vedio+audio).</param>
		/// <returns>function result.</returns>
		private bool PreviewStart(int mode)
		{
			bool flag = false;

			ListBox[] targetListBox = { PreviewList, PreviewAudioList, PreviewAvList };

			// Each tab has its own list, so the selection is read from the list matching the mode.
			if (targetListBox[mode].SelectedItem == null)
			{
				MessageBox.Show(_resourceManager.GetString("MSG_NO_ITEM_SELECT"));
			}
			else
			{
				string folder = MediaFile.GetSaveFolder((StreamingMode)mode);
				// Plain concatenation, so the folder returned for the mode must already end with a
				// path separator.
				string playFile = folder + targetListBox[mode].SelectedItem;

				flag = PlayMediaFile(playFile);
			}

			return flag;
		}
		

		/// <summary>
		/// Play media file.
		/// </summary>
		/// <param name="fileName">file's file name.</param>
		/// <returns>function result.</returns>
		private bool PlayMediaFile(string fileName)
		{
			bool res = false;

			if (! CheckMediaFile(fileName) )
			{
				MessageBox.Show(_resourceManager.GetString("MSG_ERROR_FORMART"));
			}
			else
			{
				res = ConnectToPlayer(fileName);

				if (res)
				{
					StreamingMode mode = (StreamingMode)_previewMode;

					if (mode == StreamingMode.Audio) _audioPlayer.Play();
					else                             _streamPlayer.Play();
				}
			}

			return res;
		}


		/// <summary>
		/// Connect media file to player.
		/// </summary>
		/// <param name="fileName">file's file name.</param>
		/// <returns>function result.</returns>
		private bool ConnectToPlayer(string fileName)
		{
			bool res = false;

			//save preview Panel size
			int savePreviewHeight = PreviewBox.Height;
			int savePreviewWidth  = PreviewBox.Width;

			// Any previous player is stopped and released before the new one is built, so only one
			// file plays at a time.
			if (_streamPlayer != null)
			{
				_streamPlayer.Stop();
				_streamPlayer.Dispose();
				_streamPlayer = null;
			}

			if (_audioPlayer != null)
			{
				_audioPlayer.Stop();
				// The audio player is only stopped and dropped here, not disposed.
				_audioPlayer = null;
			}

			StreamingMode mode = (StreamingMode)_previewMode;	
			
			try
			{			    
			    if (mode == StreamingMode.Audio )
				{
					_audioPlayer = new WaveEqPlayer(fileName, PreviewBox);
                    // Keeps the equalizer display in place after playback stops.
                    _audioPlayer.ClearEqAfterStop = false;
					_audioPlayer.Ending += new EventHandler(this.PlayEnding);
				}
				else
				{
					_streamPlayer = new Microsoft.DirectX.AudioVideoPlayback.Video(fileName);

					_streamPlayer.Owner = PreviewBox;
					_streamPlayer.Size  = PreviewBox.Size;
				
					_streamPlayer.Ending += new EventHandler(this.PlayEnding);

					// Setting Owner and Size on the video can change the picture box, so its saved
					// size is restored.
					PreviewBox.Width  = savePreviewWidth;
					PreviewBox.Height = savePreviewHeight;
				}

				res = true; //ok
			    
			}
			catch(Exception)
			{
				MessageBox.Show(_resourceManager.GetString("MSG_ERROR_FORMART"),
					             Application.ProductName);
			}
            
			return res;
		}


		/// <summary>
		/// represents preview took of pauss operation.
		/// </summary>
		/// <returns>funciton result.</returns>
		private bool PausePreview()
		{
			bool res = false;
			
			StreamingMode mode = (StreamingMode)_previewMode;	
			
			//pause preview
			if (mode == StreamingMode.Audio )
			{
				if (_audioPlayer != null)
				{
					_audioPlayer.Pause();
					res = true;
				}
			}
			else
			{
				if (_streamPlayer != null)
				{
					_streamPlayer.Pause();
					res = true;
				}
			}

			return res;
		}


		/// <summary>
		/// seek media file's position.
		/// </summary>
		/// <param name="position">seek position</param>
		private void MovePosition(double position)
		{
			StreamingMode mode = (StreamingMode)_previewMode;	
			
			//seek preview
			if (mode == StreamingMode.Audio )
			{
				// No seek is done for the audio player; its position is left as it is.
				if (_audioPlayer != null)
				{
				}
			}
			else
			{
				if (_streamPlayer != null)
				{
					_streamPlayer.CurrentPosition = position;
				}
			}
		}


		/// <summary>
		/// represents preview took of stop operation.
		/// </summary>
		/// <returns>funciton result.</returns>
		private bool StopPreview()
		{
			bool res = false;
			
			StreamingMode mode = (StreamingMode)_previewMode;	
			
			//stop preview
			if (mode == StreamingMode.Audio )
			{
				if (_audioPlayer != null)
				{
					_audioPlayer.Stop();
					
					//display media's running time to preview panel.
					TimeSpan runningTime = new TimeSpan(0, 0, (int)_audioPlayer.Duration);
					// Duration is cut to whole seconds for display; 83.7 s becomes 00:01:23, shown
					// as "00:00:00 / 00:01:23".
					DuringTimeLabel.Text = string.Format("{0} / {1}",TimeSpan.Zero, runningTime);
					
					res = true;
				}
			}
			else
			{
				if (_streamPlayer != null)
				{
					_streamPlayer.Stop();

					//Video Control Always remain last frame. so Error occur.
					PreviewBox.Refresh();
					
					//display media's running time to preview panel.
					TimeSpan runningTime = new TimeSpan(0, 0, (int)_streamPlayer.Duration);
					DuringTimeLabel.Text = string.Format("{0} / {1}",TimeSpan.Zero, runningTime);

					res = true;
				}
			}

			return res;
		}

		#endregion

		#region Other internal EventHandler

		/// <summary>
		/// PreviewPanel's enter event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		private void PreviewPanel_Enter(object sender, EventArgs e)
		{
			PreviewTab_SelectedIndexChanged(this, new EventArgs());
		}

		/// <summary>
		/// represents a TabSelecting event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		private void PreviewTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs changes the mode and rebuilds only that tab's list from disk.
			_previewMode = PreviewTab.SelectedIndex;

			//clear preview list.
			ListBox[] targetListBox = { PreviewList, PreviewAudioList, PreviewAvList };

			object selected = targetListBox[_previewMode].SelectedItem;
			// Cleared first so repeated entries or tab switches never duplicate file names.
			targetListBox[_previewMode].Items.Clear();

			
			//set preview list
			string folder = MediaFile.GetSaveFolder((StreamingMode)_previewMode);

			DirectoryInfo di  = new DirectoryInfo(folder);
			FileInfo[]    files = di.GetFiles();

			foreach(FileInfo fi in files)
			{
				if (_previewMode == (int)StreamingMode.Audio)
				{
					// Only non-empty files with the mode's extension are listed; the video and
					// video+audio tabs both use the video extension but each has its own folder.
					if (fi.Extension == MediaFile.WaveExtension && fi.Length > 0)
						if (fi.Name != _currentMedia) targetListBox[_previewMode].Items.Add(fi.Name);
				}
				else
				{
					if (fi.Extension == MediaFile.VideoExtension && fi.Length > 0)
					{
						if (fi.Name != _currentMedia) targetListBox[_previewMode].Items.Add(fi.Name);
					}
				}
			}

			// The entry selected before the rebuild is selected again while it is still listed,
			// else the first entry, so Play works at once; an empty folder leaves no selection
			// and Play shows a message.
			if (targetListBox[_previewMode].Items.Count > 0)
			{
				int index = (selected == null) ? -1 : targetListBox[_previewMode].Items.IndexOf(selected);
				targetListBox[_previewMode].SelectedIndex = (index < 0) ? 0 : index ;
			}
		}

		/// <summary>
		/// represents a PreviewInfoTimer's tick event.
		/// </summary>
		/// <param name="sender">an event's sender object.</param>
		/// <param name="e">an eventArgs object.</param>
		private void PreviewInfoTimer_Tick(object sender, EventArgs e)
		{
			StreamingMode mode = (StreamingMode)_previewMode;	
			
			if (mode == StreamingMode.Audio )
			{
				if (_audioPlayer != null)
				{
					//display media's running time to preview panel.
				    TimeSpan runningTime = new TimeSpan(0, 0, (int)_audioPlayer.Duration);
					// Both values are cut to whole seconds; 12.9 s of 83.7 s shows "00:00:12 /
					// 00:01:23".
					TimeSpan currentTime = new TimeSpan(0, 0, (int)_audioPlayer.CurrentPosition);
					DuringTimeLabel.Text = string.Format("{0} / {1}",currentTime, runningTime);
				}
			}
			else
			{
				if (_streamPlayer != null)
				{
					//display media's running time to preview panel.
				    TimeSpan runningTime = new TimeSpan(0, 0, (int)_streamPlayer.Duration);
					TimeSpan currentTime = new TimeSpan(0, 0, (int)_streamPlayer.CurrentPosition);
					DuringTimeLabel.Text = string.Format("{0} / {1}",currentTime, runningTime);
				}
			}
		}

		#endregion


		#region Operation Function

		/// <summary>
		/// adjust preview window after FullScreen Mode changing.
		/// </summary>
		public void UpdatePreviewWindow()
		{
			if (_streamPlayer == null) return;

			_streamPlayer.Size  = PreviewBox.Size;
	
			// Owner is set again after resizing so the video is redrawn inside the resized box.
			_streamPlayer.Owner = PreviewBox;
		}



		public void SetPreviewPage(StreamingMode mode)
		{
			this.PreviewTab.SelectTab((int)mode);
		}
	
		
		#endregion

		private void Button_MouseHover(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			// Image 1 is the highlighted image in each button's image list; image 0 is the normal
			// one.
			button.ImageIndex = 1;
		}

		private void Button_MouseLeave(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			button.ImageIndex = 0;
		}

		private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
		{
			// Playback is stopped when the console session disconnects, as on a user switch.
			if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
			{
				StopButton_Click(this, new EventArgs());
			}
		}

	}
}
