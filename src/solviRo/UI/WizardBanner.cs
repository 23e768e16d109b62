using System.Drawing;
using System.Windows.Forms;

namespace solviRo.UI
{
	/// <summary>
	/// The band at the top of an internal page: the title in bold, the subtitle below it.
	/// </summary>
	public class WizardBanner : UserControl
	{
		private Label m_titleLabel;
		private Label m_subtitleLabel;

		public WizardBanner()
		{
			this.m_titleLabel = new Label();
			this.m_subtitleLabel = new Label();
			this.m_titleLabel.Font = new Font(this.Font, FontStyle.Bold);
			this.m_titleLabel.Location = new Point(16, 8);
			this.m_titleLabel.Size = new Size(360, 20);
			this.m_subtitleLabel.Location = new Point(32, 30);
			this.m_subtitleLabel.Size = new Size(344, 30);
			this.BackColor = SystemColors.Window;
			this.Height = 64;
			this.Controls.Add(this.m_titleLabel);
			this.Controls.Add(this.m_subtitleLabel);
		}

		public string Title
		{
			get { return m_titleLabel.Text; }
			set { m_titleLabel.Text = value; }
		}

		public string Subtitle
		{
			get { return m_subtitleLabel.Text; }
			set { m_subtitleLabel.Text = value; }
		}
	}
}
