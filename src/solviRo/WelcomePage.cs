/*
 * A first wizard page with three labels that InitializeComponent lays out and the constructor
 * fills with text from TR.LocalIds. Each time the wizard raises SetActive for this page, the
 * handler passes WizardButtons.Next to SetWizardButtons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace solviRo
{
	public class WelcomePage : solviRo.UI.ExternalWizardPage
	{
        private System.Windows.Forms.Label m_introductionLabel;
        private System.Windows.Forms.Label m_welcomeLabel;
		private System.Windows.Forms.Label m_promptLabel;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WelcomePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // The texts are set only after InitializeComponent, because the label fields stay null
            // until it creates them.
            m_welcomeLabel.Text = TR.LocalIds.WpWelcome;
            m_introductionLabel.Text = TR.LocalIds.WpIntro;
            m_promptLabel.Text = TR.LocalIds.WpPrompt;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WelcomePage));
            this.m_introductionLabel = new System.Windows.Forms.Label();
            this.m_welcomeLabel = new System.Windows.Forms.Label();
			this.m_promptLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Sidebar
			// 
            this.Sidebar.BackColor = System.Drawing.SystemColors.Info;
            this.Sidebar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Sidebar.BackgroundImage")));
            this.Sidebar.Name = "Sidebar";
            // 
            // m_introductionLabel
            // 
            this.m_introductionLabel.Location = new System.Drawing.Point(128, 64);
            this.m_introductionLabel.Name = "m_introductionLabel";
            this.m_introductionLabel.Size = new System.Drawing.Size(192, 24);
            this.m_introductionLabel.TabIndex = 3;
            // 
            // m_welcomeLabel
            // 
            this.m_welcomeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_welcomeLabel.Location = new System.Drawing.Point(128, 16);
            this.m_welcomeLabel.Name = "m_welcomeLabel";
            this.m_welcomeLabel.Size = new System.Drawing.Size(208, 32);
            this.m_welcomeLabel.TabIndex = 2;
            // 
            // m_promptLabel
            // 
            this.m_promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_promptLabel.Location = new System.Drawing.Point(128, 272);
			this.m_promptLabel.Name = "m_promptLabel";
			this.m_promptLabel.Size = new System.Drawing.Size(120, 23);
			this.m_promptLabel.TabIndex = 1;
			// 
			// WelcomePage
			// 
			this.Controls.Add(this.m_promptLabel);
            this.Controls.Add(this.m_welcomeLabel);
            this.Controls.Add(this.m_introductionLabel);
            this.Name = "WelcomePage";
            this.Load += new System.EventHandler(WelcomePage_Load);
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.WelcomePage_SetActive);
            this.Controls.SetChildIndex(this.m_introductionLabel, 0);
            this.Controls.SetChildIndex(this.m_welcomeLabel, 0);
			this.Controls.SetChildIndex(this.m_promptLabel, 0);
			this.Controls.SetChildIndex(this.Sidebar, 0);
			this.ResumeLayout(false);

		}
		#endregion
        
		private void WelcomePage_SetActive(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This runs on every SetActive, including when the user comes back to this page, so
			// the button state is set again each time.
			SetWizardButtons(solviRo.UI.WizardButtons.Next);
		}
		private void WelcomePage_Load(object sender, System.EventArgs e)
		{
			
		}
	}
}
