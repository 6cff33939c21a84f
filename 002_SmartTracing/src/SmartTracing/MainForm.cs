using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using General;
using Smart.Windows.Page;

namespace SmartTracing
{
	/// <summary>
	/// The program's window: it holds the Preview, Schedule and Option pages and lets the user
	/// switch between them.
	/// </summary>
	public class MainForm : Form
	{
		private ResourceManager _resourceManager;
		private TabControl PageTab = new TabControl();
		private PreviewPage _previewPage = new PreviewPage();
		private SchedulePage _schedulePage = new SchedulePage();
		private OptionPage _optionPage = new OptionPage();

		public MainForm(string[] args)
		{
			// The Preview page lists these folders, so they must exist before it is shown.
			foreach (StreamingMode mode in Enum.GetValues(typeof(StreamingMode)))
				Directory.CreateDirectory(MediaFile.GetSaveFolder(mode));

			MultiLanguage.GetResource(ref _resourceManager);
			Text = _resourceManager.GetString("TITLE_MAIN");

			AddPage(_previewPage, "PAGE_PREVIEW");
			AddPage(_schedulePage, "PAGE_SCHEDULE");
			AddPage(_optionPage, "PAGE_OPTION");
			PageTab.Dock = DockStyle.Fill;
			PageTab.Deselected += new TabControlEventHandler(PageTab_Deselected);
			PageTab.SelectedIndexChanged += new EventHandler(PageTab_SelectedIndexChanged);
			Controls.Add(PageTab);
			ClientSize = new Size(720, 420);

			SizeChanged += new EventHandler(MainForm_SizeChanged);
			Shown += new EventHandler(PageTab_SelectedIndexChanged);
		}

		private void AddPage(WizardPage page, string titleKey)
		{
			TabPage tab = new TabPage(_resourceManager.GetString(titleKey));
			page.Dock = DockStyle.Fill;
			tab.Controls.Add(page);
			PageTab.TabPages.Add(tab);
		}

		/// <summary>
		/// A preview that plays stops when the user leaves the Preview page.
		/// </summary>
		private void PageTab_Deselected(object sender, TabControlEventArgs e)
		{
			if (e.TabPage.Contains(_previewPage))
				_previewPage.StopButton_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// Focus enters the Preview page, whose panel then lists the files of its tab.
		/// </summary>
		private void PageTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (PageTab.SelectedTab.Contains(_previewPage))
				_previewPage.Select();
		}

		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			_previewPage.UpatePreviewWindow();
		}
	}
}
