using System.Windows.Forms;

namespace solviRo.UI
{
	/// <summary>
	/// A page between the first and the last: a banner with title and subtitle at the top, the
	/// page's own controls below it.
	/// </summary>
	public class InternalWizardPage : WizardPage
	{
		protected WizardBanner Banner;

		public InternalWizardPage()
		{
			this.Banner = new WizardBanner();
			this.Banner.Dock = DockStyle.Top;
			this.Controls.Add(this.Banner);
		}
	}
}
