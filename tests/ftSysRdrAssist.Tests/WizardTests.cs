/*
 * Each test gets a data file path from Stand.WmiData, starts the wizard on it in a fresh
 * application domain through Wizard, and works the form through WizardDriver as a user would,
 * clicking sheet buttons, selecting list rows and reading labels. The asserts check the shown
 * page, the enabled buttons, the list rows and the requests recorded in the data file, read back
 * by Stand.Requests. Disposing each Wizard closes the form and unloads its domain, so a later
 * Wizard on the same file scans it anew.
 */
using System.IO;
using Xunit;

namespace solviRo.Tests
{
	public class WizardTests
	{
		/// <summary>
		/// Result label text after a successful request; two tests compare against it.
		/// </summary>
		private const string Requested = "The mirror was requested.";

		[Fact]
		public void Job1_WizardMirrorsTheChosenTargetFromItsAllowedSource()
		{
			string data = Stand.WmiData();
			// A null target makes the wizard show the target page after the welcome page.
			using (Wizard wizard = new Wizard(data, null))
			{
				WizardDriver d = wizard.Driver;
				// No publisher runs here: the wizard works all the same, without descriptions
				Assert.Null(d.Description("10/1/0"));
				Assert.Equal("WelcomePage", d.Page);
				Assert.Equal("Next", d.Buttons);
				d.Click("nextButton");

				string selected;
				Assert.Equal("TargetPage", d.Page);
				Assert.Equal(new[] { "11/1/0", "11/2/0" }, d.Rows("m_TargetsListView", out selected));
				// Read before any row is selected, so Next stays disabled until a target is
				// chosen.
				Assert.Equal("Back", d.Buttons);
				d.Select("m_TargetsListView", "11/2/0");
				Assert.Equal("Target: 11/2/0", d.Text("m_targetLabel"));
				d.Click("nextButton");

				// The slot 11/2 lists 10/2 first: the preferred source
				Assert.Equal("SourcePage", d.Page);
				Assert.Equal(new[] { "10/1/0", "10/2/0" }, d.Rows("m_sourcesListView", out selected));
				Assert.Equal("10/2/0", selected);
				d.Click("nextButton");

				Assert.Equal("CompletePage", d.Page);
				Assert.Equal(Requested, d.Text("m_resultLabel"));
				Assert.Equal("Finish", d.Buttons);
				// One entry per request, naming the method, then the target, then the source.
				Assert.Equal(new[] { "AddPhysicalDiskToRdrVirtualDisk 11/2/0 10/2/0" }, Stand.Requests(data));
				d.Click("finishButton");
				// Finish closes the form, and IsOpen reads the form's Visible flag.
				Assert.False(d.IsOpen);
			}
		}

		[Fact]
		public void FailedRequestShowsItsErrorWithOnlyBack()
		{
			string data = Stand.WmiData();
			using (Wizard wizard = new Wizard(data, null))
			{
				WizardDriver d = wizard.Driver;
				d.Click("nextButton");
				d.Select("m_TargetsListView", "11/1/0");
				d.Click("nextButton");

				// The target leaves the driver after the scan
				System.IO.File.WriteAllText(data, System.IO.File.ReadAllText(data).Replace("\"11/1/0\"", "\"11/9/0\""));
				// The request is built from the file as it is now, so the renamed target makes it
				// fail and no request is recorded.
				d.Click("nextButton");
				Assert.Equal("CompletePage", d.Page);
				// StartsWith, because the label goes on with the rest of the exception text.
				Assert.StartsWith("The mirror request failed: System.Management.ManagementException: Not found", d.Text("m_resultLabel"));
				Assert.Equal("Back", d.Buttons);
				// Still on the complete page: Back returns to the source page so the user can try
				// again.
				Assert.Empty(Stand.Requests(data));

				d.Click("backButton");
				Assert.Equal("SourcePage", d.Page);
			}
		}

		[Fact]
		public void Job2_AnAllowedTargetSkipsTheTargetPageAndAnUnknownOneIsRefusedThere()
		{
			string data = Stand.WmiData();
			using (Wizard wizard = new Wizard(data, "11/1/0"))
			{
				WizardDriver d = wizard.Driver;
				Assert.Equal("WelcomePage", d.Page);
				d.Click("nextButton");
				Assert.Equal("SourcePage", d.Page);
				Assert.Equal("Target: 11/1/0", d.Text("m_targetLabel"));
				d.Click("nextButton");
				Assert.Equal("CompletePage", d.Page);
				Assert.Equal(Requested, d.Text("m_resultLabel"));
				Assert.Equal(new[] { "AddPhysicalDiskToRdrVirtualDisk 11/1/0 10/1/0" }, Stand.Requests(data));
			}
			// Same data file, new domain: the unknown target is checked against a fresh scan.
			using (Wizard wizard = new Wizard(data, "99/9/9"))
			{
				WizardDriver d = wizard.Driver;
				d.Click("nextButton");
				Assert.Equal("TargetPage", d.Page);
				// The refusal appears on the target page itself, and Next stays disabled there.
				Assert.Equal("The given target disk is not allowed. Select the target disk in the list.", d.Text("m_selectSourceLabel"));
				Assert.Equal("Back", d.Buttons);
			}
		}

		[Fact]
		public void PagesSayWhenThereAreNoDisks()
		{
			// The empty case is reported on the target page, with only Back enabled.
			using (Wizard wizard = new Wizard(Stand.WmiData("//SSD_SCSIDisk"), null))
			{
				WizardDriver d = wizard.Driver;
				d.Click("nextButton");
				Assert.Equal("No unconfigured disk was found, so there is no target disk.", d.Text("m_selectSourceLabel"));
				Assert.Equal("Back", d.Buttons);
			}
			// No configured disk is left but the PLEXes of one disk
			using (Wizard wizard = new Wizard(Stand.WmiData(Stand.Disk("10/1/0"), Stand.Disk("10/2/0")), "11/1/0"))
			{
				WizardDriver d = wizard.Driver;
				d.Click("nextButton");
				Assert.Equal("SourcePage", d.Page);
				Assert.Equal("No configured disk was found, so there is no source disk.", d.Text("m_addRequestLabel"));
				Assert.Equal("Back", d.Buttons);
			}
		}

		[Fact]
		public void SourcePageListsTheChosenTargetsSourcesOnly()
		{
			// Slot 11/1 lists no partners, and the first of slot 11/2 is gone: no source is preferred
			string data = Stand.WmiData("//SRA_StorageEnclosure[@InstanceName='11']/SlotDescription[@SlotNumber='1']/SlotPartners", Stand.Disk("10/2/0"));
			using (Wizard wizard = new Wizard(data, null))
			{
				WizardDriver d = wizard.Driver;
				string selected;
				d.Click("nextButton");
				d.Select("m_TargetsListView", "11/2/0");
				d.Click("nextButton");
				Assert.Equal(new[] { "10/1/0" }, d.Rows("m_sourcesListView", out selected));
				// A target with no sources shows none of the other target's
				d.Click("backButton");
				d.Select("m_TargetsListView", "11/1/0");
				d.Click("nextButton");
				Assert.Empty(d.Rows("m_sourcesListView", out selected));
				Assert.Equal("No configured disk can be mirrored onto this target.", d.Text("m_addRequestLabel"));
				Assert.Equal("Back", d.Buttons);
			}
			// Nine sources in slot 11/1, the preferred 10/5 first: they come in another order than the list's
			string text = File.ReadAllText(Path.Combine(Stand.Bin, "wmi-sample.xml"));
			// The partner list starts with 10/5, and the loop appends 10/4 and then 10/6 to 10/10,
			// skipping 5 so it is not listed twice.
			string disks = "", partners = "<SlotPartners>10/5</SlotPartners>";
			for (int slot = 4; slot <= 10; slot++)
			{
				// Slots 4 to 10 add seven configured disks, 10/4/0 to 10/10/0, named Disk 6 to
				// Disk 12.
				disks += "<SSD_SCSIDisk InstanceName=\"10/" + slot + "/0\" ObjectName=\"Disk " + (slot + 2) + "\" ConfigState=\"7\" />";
				partners += slot == 5 ? "" : "<SlotPartners>10/" + slot + "</SlotPartners>";
			}
			data = Stand.WmiData();
			File.WriteAllText(data, text.Replace("<SlotPartners>10/1</SlotPartners><SlotPartners>10/2</SlotPartners>",
				partners + "<SlotPartners>10/1</SlotPartners><SlotPartners>10/2</SlotPartners>").Replace("</wmi>", disks + "</wmi>"));
			using (Wizard wizard = new Wizard(data, "11/1/0"))
			{
				WizardDriver d = wizard.Driver;
				string selected;
				d.Click("nextButton");
				// The seven added disks plus 10/1/0 and 10/2/0 make nine sources.
				Assert.Equal(9, d.Rows("m_sourcesListView", out selected).Length);
				// The selection follows the partner order, whatever the row's place in the list.
				Assert.Equal("10/5/0", selected);
			}
		}
	}
}
