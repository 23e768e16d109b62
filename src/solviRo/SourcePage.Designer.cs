/*++

Module Name:

SourcePage.Designer.cs

Abstract:

Sra Manage Disk Drives Wizard - source selection wizard page

--*/
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using solviRo.UI;
namespace solviRo {
	/// <summary>
	/// A page to select a source device 
    ///         
	/// </summary>
	public class SourcePage : solviRo.UI.InternalWizardPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_targetLabel;
        private System.Windows.Forms.Label m_sourceLabel;
        private System.Windows.Forms.Label m_sourceListLabel;
        private System.Windows.Forms.Label m_addRequestLabel;
        private System.Windows.Forms.ListView m_sourcesListView;
        public string m_sourcePath;
        private System.Windows.Forms.ColumnHeader m_PathColumn;
        private System.Windows.Forms.ColumnHeader m_ObjectColumn;
        public string m_targetPath;
        public  bool m_targetSet = true;
        private System.Windows.Forms.ListViewItem m_lastItem;
        Timer m_timer = new Timer();
        ToolTip m_toolTip = new ToolTip();
        private ManagedDisk diskConfig;
             
		/// <summary>
		/// constructors
		/// </summary>
        public SourcePage() : base()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			InitSourcePageLabels();
            m_targetSet = false;

        }

        public SourcePage(string targetPath) : base()
        {
            // This call is required by the Win Form Designer.
            InitializeComponent();
            InitSourcePageLabels();
            m_targetPath = targetPath;

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
				m_timer.Dispose();
				m_toolTip.Dispose();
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
            this.m_targetLabel = new System.Windows.Forms.Label();
            this.m_sourceLabel = new System.Windows.Forms.Label();
            this.m_sourceListLabel = new System.Windows.Forms.Label();
            this.m_addRequestLabel = new System.Windows.Forms.Label();
            this.m_sourcesListView = new System.Windows.Forms.ListView();
            this.m_PathColumn = new System.Windows.Forms.ColumnHeader();
            this.m_ObjectColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_targetLabel
            // 
            this.m_targetLabel.Location = new System.Drawing.Point(16, 80);
            this.m_targetLabel.Name = "m_targetLabel";
            this.m_targetLabel.Size = new System.Drawing.Size(176, 23);
            this.m_targetLabel.TabIndex = 4;
            // 
            // m_sourceLabel
            // 
            this.m_sourceLabel.BackColor = System.Drawing.SystemColors.Window;
            this.m_sourceLabel.Location = new System.Drawing.Point(16, 104);
            this.m_sourceLabel.Name = "m_sourceLabel";
            this.m_sourceLabel.Size = new System.Drawing.Size(176, 23);
            this.m_sourceLabel.TabIndex = 3;
            // 
            // m_sourceListLabel
            // 
            this.m_sourceListLabel.Location = new System.Drawing.Point(16, 144);
            this.m_sourceListLabel.Name = "m_sourceListLabel";
            this.m_sourceListLabel.Size = new System.Drawing.Size(136, 56);
            this.m_sourceListLabel.TabIndex = 2;
            // 
            // m_addRequestLabel
            // 
            this.m_addRequestLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_addRequestLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_addRequestLabel.Location = new System.Drawing.Point(16, 243);
            this.m_addRequestLabel.Name = "m_addRequestLabel";
            this.m_addRequestLabel.Size = new System.Drawing.Size(376, 29);
            this.m_addRequestLabel.TabIndex = 1;
            // 
            // m_sourcesListView
            // 
            this.m_sourcesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sourcesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_PathColumn,
            this.m_ObjectColumn});
            this.m_sourcesListView.FullRowSelect = true;
            this.m_sourcesListView.Location = new System.Drawing.Point(192, 136);
            this.m_sourcesListView.Name = "m_sourcesListView";
            this.m_sourcesListView.Size = new System.Drawing.Size(192, 104);
            this.m_sourcesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_sourcesListView.TabIndex = 5;
            this.m_sourcesListView.UseCompatibleStateImageBehavior = false;
            this.m_sourcesListView.View = System.Windows.Forms.View.Details;
            this.m_sourcesListView.SelectedIndexChanged += new System.EventHandler(this.m_sourcesListView_SelectedIndexChanged);
            this.m_sourcesListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_sourcesListView_MouseMove);
            // 
            // m_PathColumn
            // 
            this.m_PathColumn.Text = "DevicePathId";
            this.m_PathColumn.Width = 94;
            // 
            // m_ObjectColumn
            // 
            this.m_ObjectColumn.Text = "ObjectName";
            this.m_ObjectColumn.Width = 100;
            // 
            // SourcePage
            // 
            this.Controls.Add(this.m_sourcesListView);
            this.Controls.Add(this.m_addRequestLabel);
            this.Controls.Add(this.m_sourceListLabel);
            this.Controls.Add(this.m_sourceLabel);
            this.Controls.Add(this.m_targetLabel);
            this.Name = "SourcePage";
            this.SetActive += new CancelEventHandler(this.SourcePage_SetActive);
            this.Load += new System.EventHandler(this.SourcePage_Load);
            this.Controls.SetChildIndex(this.m_targetLabel, 0);
            this.Controls.SetChildIndex(this.m_sourceLabel, 0);
            this.Controls.SetChildIndex(this.m_sourceListLabel, 0);
            this.Controls.SetChildIndex(this.m_addRequestLabel, 0);
            this.Controls.SetChildIndex(this.m_sourcesListView, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);

        }
		#endregion





        //
        // control event handlers
        //




        private void SourcePage_SetActive(object sender, CancelEventArgs e)
        {
            //
            // set buttons accordingly
            //
            SetWizardButtons(WizardButtons.Back);

            //
            // Even thought he source page can be reached without
            // going through the target page, we can't allow that.
            //
            if (m_targetSet == false)
            {
                // take the target from the target page
                SetTargetId();
            }
            //
            // display target
            // should already be set in the previous page
            //
            m_targetLabel.Text = String.Format(TR.LocalIds.TargetPath,  m_targetPath);
            PopulateSourcesList();
            
            
        }

        private void SourcePage_Load(object sender, System.EventArgs e)
        {
        }

 

        private void InitSourcePageLabels()
        {
            Banner.Title = TR.LocalIds.SpTitle;
            Banner.Subtitle = TR.LocalIds.SpSubtitle;
            this.m_sourceLabel.Text = TR.LocalIds.SpEmptySelection;
            this.m_targetLabel.Text = TR.LocalIds.TSpEmptySelection;
            this.m_sourceListLabel.Text = TR.LocalIds.SpAllowedList;
        }

        private void SetTargetId()
        {
            TargetPage tPage = (TargetPage) (GetWizard().Pages[1]);
            m_targetPath = tPage.m_targetPath;
        }


        

        private void PopulateSourcesList()
        {
            try
            {
                int i;

                diskConfig = ManagedDisk.GetConfig();
                this.m_sourcesListView.Items.Clear();
                if (diskConfig.m_configuredDisks.Count > 0)
                {
                    diskConfig.IdentifySourcesForTarget(m_targetPath);
                    if (diskConfig.m_allowedPartners.Count > 0)
                    {
                        i = 0;
                        
                        string path;
                        string objName;
                        //
                        // display the sources for the target
                        // 
                        foreach (SourceDisk disk in diskConfig.Sources)
                        {
                            
                            
                            path = disk.DevicePath;
                            objName = disk.ObjectName;
                            ListViewItem item = m_sourcesListView.Items.Add(CreateListViewItem(path, objName));
                            //
                            // preselect the preferred one.
                            //
                            if (disk.Preffered)
                            {
                                TR.Main.TraceV("preselecting for {0}", path);
                                m_sourcesListView.Focus();
                                item.Selected = true;

                            }
                            ++i;
                        
                       
                        }
                         
                        m_toolTip.AutoPopDelay = 5000;
                        m_toolTip.InitialDelay = 1000;
                        m_toolTip.ReshowDelay = 500;
                    }
                    else
                    {
                        m_addRequestLabel.Text = TR.LocalIds.SpNoDisksForTarget;
                    }
                }
                else
                {
                    m_addRequestLabel.Text = TR.LocalIds.SpNoDisks;
                }
            }
            catch (Exception x)
            {
                TR.Main.TraceX(x);
            }


        }


        private ListViewItem CreateListViewItem(string DiskDevicePath, string DiskObjectDescr)
        {
            string[] strFields = {DiskDevicePath, DiskObjectDescr};
            ListViewItem result = new ListViewItem(strFields);
            return result;
        }

       



        private void m_sourcesListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (m_sourcesListView.SelectedItems.Count == 0)
            {
                return;
            }
            //
            // Get the devicepath and display it
            // 
            TR.Main.TraceV("SelectedIndexChanged");
            ListViewItem item = m_sourcesListView.SelectedItems[0];
            m_sourcePath = item.SubItems[0].Text;
            m_sourceLabel.Text = String.Format(TR.LocalIds.SourcePath, m_sourcePath);
            SetWizardButtons(WizardButtons.Next);
            m_addRequestLabel.Text = TR.LocalIds.SpRequestAdd;
        }
        private void m_sourcesListView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
          
            ListViewItem item = m_sourcesListView.GetItemAt(e.X, e.Y);
            if (item == null)
            {
                m_toolTip.Active = false;
                m_timer.Enabled = false;
            }
            else
            {
                if (item != m_lastItem)
                {
                    m_toolTip.Active = false;
                    m_timer.Tick += new EventHandler(m_timer_Tick);
                    m_timer.Enabled = true;
                }
            }

            m_lastItem = item;
        }

        private void m_timer_Tick(object sender, System.EventArgs e)
        {
            m_toolTip.Active = true;
            string descr;
            string id;
            
            id = m_lastItem.SubItems[0].Text;
            //
            // we might not want to do it this way, since if it's not found, we need to show 
            // or log something about what we are looking for.
            //
            if (diskConfig.m_diskDescriptions.ContainsKey(id))
            {
                descr = diskConfig.m_diskDescriptions[id].ToString();
            }
            else
            {
                descr = TR.LocalIds.NoDiskDescr;
            }

            m_toolTip.SetToolTip(this.m_sourcesListView, descr);
            m_timer.Enabled = false;
            m_timer.Tick -= new EventHandler(m_timer_Tick);
            
        }

	}
}
