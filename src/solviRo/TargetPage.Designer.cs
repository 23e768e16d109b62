/*++

Module Name:

TargetPage.Designer.cs

Abstract:

Sra Manage Disk Drives Wizard - target selection wizard page

--*/

using System;
using System.Management;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using solviRo.UI;

namespace solviRo {
	/// <summary>
	/// A page to select a target
	///  
	/// </summary>
	public class TargetPage : solviRo.UI.InternalWizardPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_targetLabel;
        private System.Windows.Forms.Label m_targetListLabel;
        private System.Windows.Forms.Label m_selectSourceLabel;
        private System.Windows.Forms.ListView m_TargetsListView;
        private System.Windows.Forms.ColumnHeader m_PathColumn;
        private System.Windows.Forms.ColumnHeader m_ObjectColumn;
        public string m_targetPath;
        private Timer m_timer = new Timer();
        ToolTip m_toolTip = new ToolTip();
        private ListViewItem m_lastItem;
        private ManagedDisk diskConfig;
             
		/// <summary>
		/// constructors
		/// </summary>
        public TargetPage()
            : base()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
			InitTargetPageLabels();
		}

        public TargetPage(string targetDevicePath) : base()
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();
            m_targetPath = targetDevicePath;
			InitTargetPageLabels();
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
            this.m_targetListLabel = new System.Windows.Forms.Label();
            this.m_selectSourceLabel = new System.Windows.Forms.Label();
            this.m_TargetsListView = new System.Windows.Forms.ListView();
            this.m_PathColumn = new System.Windows.Forms.ColumnHeader();
            this.m_ObjectColumn = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_targetLabel
            // 
            this.m_targetLabel.Location = new System.Drawing.Point(8, 80);
            this.m_targetLabel.Name = "m_targetLabel";
            this.m_targetLabel.Size = new System.Drawing.Size(136, 23);
            this.m_targetLabel.TabIndex = 1;
            // 
            // m_targetListLabel
            // 
            this.m_targetListLabel.Location = new System.Drawing.Point(8, 104);
            this.m_targetListLabel.Name = "m_targetListLabel";
            this.m_targetListLabel.Size = new System.Drawing.Size(160, 48);
            this.m_targetListLabel.TabIndex = 2;
            // 
            // m_selectSourceLabel
            // 
            this.m_selectSourceLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_selectSourceLabel.Location = new System.Drawing.Point(16, 240);
            this.m_selectSourceLabel.Name = "m_selectSourceLabel";
            this.m_selectSourceLabel.Size = new System.Drawing.Size(376, 32);
            this.m_selectSourceLabel.TabIndex = 3;
            // 
            // m_TargetsListView
            // 
            this.m_TargetsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_TargetsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_PathColumn,
            this.m_ObjectColumn});
            this.m_TargetsListView.FullRowSelect = true;
            this.m_TargetsListView.Location = new System.Drawing.Point(208, 104);
            this.m_TargetsListView.Name = "m_TargetsListView";
            this.m_TargetsListView.Size = new System.Drawing.Size(168, 128);
            this.m_TargetsListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.m_TargetsListView.TabIndex = 4;
            this.m_TargetsListView.UseCompatibleStateImageBehavior = false;
            this.m_TargetsListView.View = System.Windows.Forms.View.Details;
            this.m_TargetsListView.SelectedIndexChanged += new System.EventHandler(this.m_TargetsListView_SelectedIndexChanged);
            this.m_TargetsListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_TargetsListView_MouseMove);
            // 
            // m_PathColumn
            // 
            this.m_PathColumn.Text = "DevicePathId";
            this.m_PathColumn.Width = 81;
            // 
            // m_ObjectColumn
            // 
            this.m_ObjectColumn.Text = "ObjectName";
            this.m_ObjectColumn.Width = 106;
            // 
            // TargetPage
            // 
            this.Controls.Add(this.m_TargetsListView);
            this.Controls.Add(this.m_selectSourceLabel);
            this.Controls.Add(this.m_targetListLabel);
            this.Controls.Add(this.m_targetLabel);
            this.Name = "TargetPage";
            this.SetActive += new CancelEventHandler(this.TargetPage_SetActive);
            this.Controls.SetChildIndex(this.m_targetLabel, 0);
            this.Controls.SetChildIndex(this.m_targetListLabel, 0);
            this.Controls.SetChildIndex(this.m_selectSourceLabel, 0);
            this.Controls.SetChildIndex(this.m_TargetsListView, 0);
            this.Controls.SetChildIndex(this.Banner, 0);
            this.ResumeLayout(false);

        }
		#endregion

      
        private void TargetPage_SetActive(object sender, CancelEventArgs e)
        {
            //
            // set buttons accordingly
            //
            SetWizardButtons(WizardButtons.Back);
            //
            // Show the list of devices
            //
            AllowTargetSelection();
            
                 
        }

        
        private void InitTargetPageLabels()
        {
            Banner.Title = TR.LocalIds.TpTitle;
            Banner.Subtitle = TR.LocalIds.TpSubtitle;
            string s;
            if (m_targetPath == null)
            { 
                s = TR.LocalIds.TSpEmptySelection;
            }
            else
            {
                s = String.Format(TR.LocalIds.TargetPath, m_targetPath); 
            }
            m_targetLabel.Text = s;
        }

        
        private void AllowTargetSelection()
        {
            
            m_targetListLabel.Text = TR.LocalIds.TpAllowedList;
            m_selectSourceLabel.BackColor = SystemColors.HighlightText;

            try
            {
                //
                // set up the list view
                // 
                diskConfig = ManagedDisk.GetConfig();
                if (diskConfig.m_unconfiguredDisks.Count > 0)
                {
                    //
                    // if we have a target selection, see if the target is allowed 
                    //
                    if (m_targetPath != null)
                    {
                        if (!diskConfig.IsTargetAllowed(m_targetPath))
                        {
                            m_selectSourceLabel.Text = TR.LocalIds.TpDiskNotAllowed;
                        }
                        else
                        {
                            //
                            // immediate advance to choose a source
                            //
                            SetWizardButtons(WizardButtons.Next);
                        }
                    }
                    else
                    {
                        m_selectSourceLabel.Text = TR.LocalIds.TpNoDiskSelected;
                    }
                    //
                    // populate the listview
                    //
                    this.m_TargetsListView.Items.Clear();
                    string path;
                    string objName;
                    //
                    // add the un-configured disks to the list
                    //
                    foreach (DictionaryEntry entry in diskConfig.m_unconfiguredDisks)
                    {
                        path = entry.Key.ToString();
                        objName = entry.Value.ToString();
                        m_TargetsListView.Items.Add(
                                    CreateListViewItem(
                                    path,
                                    objName));
                    }
                    
                    m_toolTip.AutoPopDelay = 5000;
                    m_toolTip.InitialDelay = 1000;
                    m_toolTip.ReshowDelay  = 500;
                        
                   
                }
                else
                {
                    m_selectSourceLabel.Text = TR.LocalIds.TpNoDisks;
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

       



        private void m_TargetsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //
            // Get the devicepath and display it
            // 
            if (m_TargetsListView.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem item = m_TargetsListView.SelectedItems[0];
            m_targetPath = item.SubItems[0].Text;
            m_targetLabel.Text = String.Format(TR.LocalIds.TargetPath, m_targetPath);
            SetWizardButtons(WizardButtons.Next);
            m_selectSourceLabel.Text = TR.LocalIds.TpGoToSelectSourceDisk;
            m_selectSourceLabel.BackColor = SystemColors.Control;
            
        }
        private void m_TargetsListView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            
            ListViewItem item = m_TargetsListView.GetItemAt(e.X, e.Y);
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

            m_toolTip.SetToolTip(this.m_TargetsListView, descr);
            m_timer.Enabled = false;
            m_timer.Tick -= new EventHandler(m_timer_Tick);

        
            
        }




	}
}
