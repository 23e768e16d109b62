using System.Drawing;
using System.Windows.Forms;

namespace solviRo.UI
{
	/// <summary>
	/// A first or last page: a sidebar picture at the left, the page's own controls beside it.
	/// </summary>
	public class ExternalWizardPage : WizardPage
	{
		protected PictureBox Sidebar;

		public ExternalWizardPage()
		{
			this.Sidebar = new PictureBox();
			this.Sidebar.Dock = DockStyle.Left;
			this.Sidebar.Width = 112;
			this.Sidebar.BackColor = SystemColors.ControlDark;
			this.Controls.Add(this.Sidebar);
		}
	}
}
