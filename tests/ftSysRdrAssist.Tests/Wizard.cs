using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cyverix.Common;
using Cyverix.OpenDrivers.SplitManager;

namespace solviRo.Tests
{
	/// <summary>
	/// The wizard as Main starts it, in an application domain of its own: ManagedDisk scans once and
	/// the remoting configuration loads once a domain, as they do once a process.
	/// </summary>
	sealed class Wizard : IDisposable
	{
		private readonly AppDomain m_domain;
		public readonly WizardDriver Driver;

		public Wizard(string wmiData, string target)
		{
			Environment.SetEnvironmentVariable("SOLVIRO_WMI_DATA", wmiData);
			Environment.SetEnvironmentVariable("SOLVIRO_TRACE_LOG", Path.Combine(Path.GetDirectoryName(wmiData), "trace.log"));
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = Stand.Bin;
			setup.ConfigurationFile = Path.Combine(Stand.Bin, "ftSysRdrAssist.exe.config");
			m_domain = AppDomain.CreateDomain("ftSysRdrAssist", null, setup);
			Driver = (WizardDriver)m_domain.CreateInstanceAndUnwrap(
				typeof(WizardDriver).Assembly.FullName, typeof(WizardDriver).FullName);
			Driver.Start(target);
		}

		public void Dispose()
		{
			Driver.Close();
			AppDomain.Unload(m_domain);
		}
	}

	/// <summary>
	/// Runs in the wizard's domain: starts the form as Main does, and works it as a user would.
	/// </summary>
	public class WizardDriver : MarshalByRefObject
	{
		private SolviRoForm m_form;

		public void Start(string target)
		{
			LocalizedString.LoadResource("SOLVIRO", "solviRo.Properties.Strings", typeof(SolviRoForm).Assembly);
			m_form = new SolviRoForm(target);
			m_form.Show();
			Application.DoEvents();
		}

		public void Close()
		{
			m_form.Dispose();
			Application.DoEvents();
		}

		public bool IsOpen
		{
			get { return m_form.Visible; }
		}

		// The shown page
		public string Page
		{
			get { return VisiblePage().Name; }
		}

		// The enabled sheet buttons, such as "Back Next"
		public string Buttons
		{
			get
			{
				List<string> enabled = new List<string>();
				foreach (string name in new string[] { "Back", "Next", "Finish" })
				{
					if (Find(name.ToLower() + "Button").Enabled)
					{
						enabled.Add(name);
					}
				}
				return String.Join(" ", enabled);
			}
		}

		public void Click(string button)
		{
			((Button)Find(button)).PerformClick();
			Application.DoEvents();
		}

		public string Text(string control)
		{
			return Find(control).Text;
		}

		// The paths that a list shows, in its order, and the selected one
		public string[] Rows(string list, out string selected)
		{
			ListView view = (ListView)Find(list);
			List<string> rows = new List<string>();
			selected = null;
			foreach (ListViewItem item in view.Items)
			{
				rows.Add(item.Text);
				if (item.Selected)
				{
					selected = item.Text;
				}
			}
			return rows.ToArray();
		}

		public void Select(string list, string path)
		{
			foreach (ListViewItem item in ((ListView)Find(list)).Items)
			{
				item.Selected = (item.Text == path);
			}
			Application.DoEvents();
		}

		// The tooltip text of a disk path, as ConnectToPublisher and BuildDescriptions made it
		public string Description(string path)
		{
			return (string)ManagedDisk.GetConfig().m_diskDescriptions[path];
		}

		public string Describe(DiskItemData disk)
		{
			return ManagedDisk.GetConfig().CreateDescription(disk);
		}

		private Control VisiblePage()
		{
			foreach (Control page in m_form.Controls[0].Controls)
			{
				if (page.Visible)
				{
					return page;
				}
			}
			return null;
		}

		// The control of that name on the shown page or the sheet
		private Control Find(string name)
		{
			foreach (Control control in m_form.Controls.Find(name, true))
			{
				if (control.Visible)
				{
					return control;
				}
			}
			throw new ArgumentException("No shown control " + name);
		}
	}
}
