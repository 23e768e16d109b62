using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solviRo.UI
{
	/// <summary>
	/// The wizard's form: it shows the first of its Pages, Next and Back move through them, Finish
	/// and Cancel close it. Which buttons are enabled is up to the shown page.
	/// </summary>
	public class WizardSheet : Form
	{
		protected Button backButton;
		protected Button nextButton;
		protected Button finishButton;
		protected Button cancelButton;
		private Panel m_pagePanel;
		private Panel m_buttonPanel;
		private List<WizardPage> m_pages = new List<WizardPage>();
		private int m_activeIndex = -1;

		public WizardSheet()
		{
			InitializeComponent();
		}

		public List<WizardPage> Pages
		{
			get { return m_pages; }
		}

		private void InitializeComponent()
		{
			this.backButton = new Button();
			this.nextButton = new Button();
			this.finishButton = new Button();
			this.cancelButton = new Button();
			this.m_pagePanel = new Panel();
			this.m_buttonPanel = new Panel();
			this.SuspendLayout();
			//
			// buttons, right-aligned on the bottom panel
			//
			this.m_buttonPanel.Size = new Size(400, 48);
			this.m_buttonPanel.Dock = DockStyle.Bottom;
			Button[] buttons = { this.backButton, this.nextButton, this.finishButton, this.cancelButton };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Size = new Size(75, 23);
				buttons[i].Location = new Point(400 - (buttons.Length - i) * 83, 12);
				buttons[i].Anchor = AnchorStyles.Top | AnchorStyles.Right;
				buttons[i].TabIndex = i;
				this.m_buttonPanel.Controls.Add(buttons[i]);
			}
			this.backButton.Click += new EventHandler(this.backButton_Click);
			this.nextButton.Click += new EventHandler(this.nextButton_Click);
			this.finishButton.Click += new EventHandler(this.finishButton_Click);
			this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
			this.m_pagePanel.Dock = DockStyle.Fill;
			this.ClientSize = new Size(400, 348);
			this.Controls.Add(this.m_pagePanel);
			this.Controls.Add(this.m_buttonPanel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.CancelButton = this.cancelButton;
			// The pages keep the layout of their designer code, so the sheet does too.
			this.AutoScale = false;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Makes room for the largest page and shows the first one.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Size pageSize = Size.Empty;
			foreach (WizardPage page in m_pages)
			{
				pageSize = new Size(Math.Max(pageSize.Width, page.Width), Math.Max(pageSize.Height, page.Height));
				page.Visible = false;
				page.Dock = DockStyle.Fill;
				m_pagePanel.Controls.Add(page);
			}
			this.ClientSize = new Size(Math.Max(this.ClientSize.Width, pageSize.Width),
				Math.Max(this.ClientSize.Height, pageSize.Height + m_buttonPanel.Height));
			ActivatePage(0);
		}

		/// <summary>
		/// Shows the page at index and raises its SetActive.
		/// </summary>
		private void ActivatePage(int index)
		{
			if (m_activeIndex >= 0)
			{
				m_pages[m_activeIndex].Visible = false;
			}
			m_activeIndex = index;
			m_pages[index].Visible = true;
			m_pages[index].OnSetActive(new CancelEventArgs());
		}

		internal void SetWizardButtons(WizardButtons buttons)
		{
			backButton.Enabled = (0 != (buttons & WizardButtons.Back));
			nextButton.Enabled = (0 != (buttons & WizardButtons.Next));
			finishButton.Enabled = (0 != (buttons & WizardButtons.Finish));
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			ActivatePage(m_activeIndex - 1);
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			ActivatePage(m_activeIndex + 1);
		}

		private void finishButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
