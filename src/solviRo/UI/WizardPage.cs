using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solviRo.UI
{
	/// <summary>
	/// Base of the wizard's pages. The sheet shows one page at a time and raises SetActive each time
	/// it shows it.
	/// </summary>
	public class WizardPage : UserControl
	{
		public event CancelEventHandler SetActive;

		public WizardPage()
		{
			// The size the pages' designer code lays its controls out in
			this.Size = new Size(400, 300);
		}

		/// <summary>
		/// The sheet that shows this page.
		/// </summary>
		protected WizardSheet GetWizard()
		{
			return (WizardSheet)ParentForm;
		}

		/// <summary>
		/// Enables just the named buttons of the sheet.
		/// </summary>
		protected void SetWizardButtons(WizardButtons buttons)
		{
			GetWizard().SetWizardButtons(buttons);
		}

		internal void OnSetActive(CancelEventArgs e)
		{
			if (null != SetActive)
			{
				SetActive(this, e);
			}
		}
	}
}
