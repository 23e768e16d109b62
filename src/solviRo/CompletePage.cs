/*
 * Final wizard page that, each time it becomes active, reads the target and source paths from the
 * page before it, shows them, and asks ManagedDisk to mirror the two disks. MirrorDisks returns
 * null when the request was accepted, and the page then offers only Finish with a success prompt.
 * Any other returned string, or any exception, is shown as the failure reason, and only Back is
 * offered so the user can change the choice. Because the request is sent on activation, going Back
 * and returning sends it again.
 */
using System.ComponentModel;
using System.Windows.Forms;
using solviRo.UI;

namespace solviRo
{
    using System;

	/// <summary>
	/// Summary description for CompletePage.
	/// </summary>
	public class CompletePage : ExternalWizardPage
	{
        /// <summary>
        /// Designer container; Dispose releases it only on the disposing path, before the base
        /// class cleans up.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label m_sourceLabel;
        private Label m_targetLabel;
        private Label m_resultLabel;
        private Label m_promptLabel;
        /// <summary>
        /// Copies of the paths read from SourcePage, refreshed on every activation before the
        /// request is made.
        /// </summary>
        private string m_targetPath;
        private string m_sourcePath;

        /// <summary>
		/// Constructor.
		/// </summary>
		public CompletePage()
		{
			// call designer required method
			InitializeComponent();
		}

		/// <summary>
		/// Dispose overridden.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Designer generated code

		/// <summary>
		/// This method's contents are modified by the designer editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(solviRo.CompletePage));
            this.m_sourceLabel = new System.Windows.Forms.Label();
            this.m_targetLabel = new System.Windows.Forms.Label();
            this.m_resultLabel = new System.Windows.Forms.Label();
            this.m_promptLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Sidebar
            // 
            this.Sidebar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Sidebar.BackgroundImage")));
            this.Sidebar.Name = "Sidebar";
            // 
            // m_sourceLabel
            // 
            this.m_sourceLabel.Location = new System.Drawing.Point(128, 32);
            this.m_sourceLabel.Name = "m_sourceLabel";
            this.m_sourceLabel.Size = new System.Drawing.Size(144, 23);
            this.m_sourceLabel.TabIndex = 2;
            // 
            // m_targetLabel
            // 
            this.m_targetLabel.Location = new System.Drawing.Point(128, 8);
            this.m_targetLabel.Name = "m_targetLabel";
            this.m_targetLabel.Size = new System.Drawing.Size(144, 23);
            this.m_targetLabel.TabIndex = 3;
            // 
            // m_resultLabel
            // 
            this.m_resultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_resultLabel.Location = new System.Drawing.Point(120, 128);
            this.m_resultLabel.Name = "m_resultLabel";
            this.m_resultLabel.Size = new System.Drawing.Size(248, 128);
            this.m_resultLabel.TabIndex = 4;
            // 
            // m_promptLabel
            // 
            this.m_promptLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_promptLabel.Location = new System.Drawing.Point(128, 264);
            this.m_promptLabel.Name = "m_promptLabel";
            this.m_promptLabel.Size = new System.Drawing.Size(224, 32);
            this.m_promptLabel.TabIndex = 5;
            // 
            // CompletePage
            // 
            this.Controls.Add(this.m_promptLabel);
            this.Controls.Add(this.m_resultLabel);
            this.Controls.Add(this.m_targetLabel);
            this.Controls.Add(this.m_sourceLabel);
            this.Name = "CompletePage";
            this.SetActive += new System.ComponentModel.CancelEventHandler(this.CompletePage_SetActive);
            this.Controls.SetChildIndex(this.m_sourceLabel, 0);
            this.Controls.SetChildIndex(this.m_targetLabel, 0);
            this.Controls.SetChildIndex(this.m_resultLabel, 0);
            this.Controls.SetChildIndex(this.m_promptLabel, 0);
            this.Controls.SetChildIndex(this.Sidebar, 0);
            this.ResumeLayout(false);

		}
		#endregion // Designer generated code

		/// <summary>
		/// Set the Wizard buttons and arguments for this page.
		/// </summary>
		private void CompletePage_SetActive(object sender,
		                                    CancelEventArgs e)
		{
            // Only show the finish button at this time
            SetWizardButtons(WizardButtons.Finish);
            // Runs the mirror request itself, so the Finish-only buttons set just above are
            // replaced by Back when it fails.
            SetPageInfo();
        }

        #region Private functions
        private void SetPageInfo()
        {
            try
            {
                // Assumes the SourcePage is second to last in the wizard's page list, just before
                // this page. If the pages are reordered, the cast throws and the catch below shows
                // the failure.
                int SourcePageIndex = GetWizard().Pages.Count - 2;
                SourcePage sp = (SourcePage)GetWizard().Pages[SourcePageIndex];
                m_targetPath = sp.m_targetPath;
                m_sourcePath = sp.m_sourcePath;
                m_targetLabel.Text = String.Format(TR.LocalIds.TargetPath, m_targetPath);
                m_sourceLabel.Text = String.Format(TR.LocalIds.SourcePath, m_sourcePath);

                ManagedDisk mgd = ManagedDisk.GetConfig();
                // Arguments go target first, then source, the same order ExecuteConsoleMode uses
                // in console mode.
                string methodResult = 
                    mgd.MirrorDisks(m_targetPath, m_sourcePath);

                // A null result is the success signal; a non-null string carries the failure
                // reason shown in the label.
                if (methodResult == null)
                {
                    m_resultLabel.Text = TR.LocalIds.MethodRequested;
                    m_promptLabel.Text = TR.LocalIds.MethodSuccessPrompt;
                    SetWizardButtons(WizardButtons.Finish);
                }
                else
                {
                    m_resultLabel.Text = String.Format(TR.LocalIds.MethodFailed, methodResult);
                    m_promptLabel.Text = TR.LocalIds.MethodFailedPrompt;
                    SetWizardButtons(WizardButtons.Back);
                }
            }
            catch (Exception ex)

            {
                // An error fails the request as a refused one does: only Back is offered.
                TR.Main.TraceX(ex);
                // Only the exception's message reaches the user; the full exception goes to the
                // trace.
                m_resultLabel.Text = String.Format(TR.LocalIds.MethodFailed, ex.Message);
                m_promptLabel.Text = TR.LocalIds.MethodFailedPrompt;
                SetWizardButtons(WizardButtons.Back);
            }
        }
        #endregion
    }
}
