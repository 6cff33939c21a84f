using System.Windows.Forms;

namespace Smart.Windows.Page
{
	/// <summary>
	/// Base of the pages that MainForm hosts: a plain UserControl.
	/// </summary>
	public class WizardPage : UserControl
	{
	}
}
