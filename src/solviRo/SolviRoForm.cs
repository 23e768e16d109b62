using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using solviRo.UI;
using Cyverix.OpenDrivers.SplitManager;

namespace solviRo {
	//
	// Wizard for starting a mirror repair operation
	//
	public class SolviRoForm : WizardSheet	{
		private IContainer components = null;

		public SolviRoForm() 	{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Config the combo boxes
			//
			ManagedDisk.GetConfig();
			//
			// Add Dialog pages
			//
			Pages.Add(new WelcomePage());
			Pages.Add(new TargetPage());
			Pages.Add(new SourcePage());
			Pages.Add(new CompletePage());	
			// Localize the buttons
			cancelButton.Text = TR.LocalIds.Cancel;
			nextButton.Text = TR.LocalIds.Next;
			backButton.Text = TR.LocalIds.Back;
			finishButton.Text = TR.LocalIds.Finish;
		}


		public SolviRoForm(string targetDevicePath) 	{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Pages.Add(new WelcomePage());

			ManagedDisk diskManager = ManagedDisk.GetConfig();

			// Connects before pages are added so that descriptions exist when they are shown. The
			// wizard still runs without them.
			if (!diskManager.ConnectToPublisher())
			{
				TR.Main.TraceE(" -- Could not connect to the publisher so disk descriptions will not be available");
			}
			else
			{
				diskManager.BuildDescriptions();
			}

			// A null target, or one that is not an unconfigured disk, makes the user choose a
			// target. A valid one skips the target page.
			if (null == targetDevicePath || false == diskManager.IsTargetAllowed(targetDevicePath))
			{
				Pages.Add(new TargetPage(targetDevicePath));
				Pages.Add(new SourcePage());
			}
			else
			{
				// Specified Target
				Pages.Add(new SourcePage(targetDevicePath));
			}

			Pages.Add(new CompletePage());	
			// Localize the buttons
			cancelButton.Text = TR.LocalIds.Cancel;
			nextButton.Text = TR.LocalIds.Next;
			backButton.Text = TR.LocalIds.Back;
			finishButton.Text = TR.LocalIds.Finish;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Text = "";
			// 
			// nextButton
			// 
			this.nextButton.Name = "nextButton";
			this.nextButton.Text = "";
			// 
			// backButton
			// 
			this.backButton.Name = "backButton";
			this.backButton.Text = "";
			// 
			// finishButton
			// 
			this.finishButton.Name = "finishButton";
			this.finishButton.Text = "";

			this.AcceptButton = nextButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(432, 273);
			this.Name = "SolviRoForm";
			this.Load += new System.EventHandler(this.SolviRoForm_Load);
			this.ResumeLayout(false);
		}

		private void SolviRoForm_Load(object sender, System.EventArgs e)
		{
		}
	}
}
