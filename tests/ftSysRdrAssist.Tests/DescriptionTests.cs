using System;
using System.Diagnostics;
using System.IO;
using Cyverix.OpenDrivers.SplitManager;
using Xunit;

namespace solviRo.Tests
{
	/// <summary>
	/// The split publisher stand-in, serving stubs/split-sample.xml while a test class runs.
	/// </summary>
	public sealed class Publisher : IDisposable
	{
		private readonly Process m_process;

		public Publisher()
		{
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Stand.Bin, "SplitPublisher.exe") + "\"");
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			// The child reads its disk and volume lists from this file at each Properties call, so
			// Job3's expected text follows split-sample.xml.
			info.EnvironmentVariables["SOLVIRO_SPLIT_DATA"] = Path.Combine(Stand.Bin, "split-sample.xml");
			// Output is redirected so the constructor can block on the ready line; tests started
			// earlier could reach an unserved port.
			m_process = Process.Start(info);
			// It says so once it serves
			m_process.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			m_process.Kill();
			// Waiting after Kill ensures the child has ended before the fixture counts as
			// disposed.
			m_process.WaitForExit();
		}
	}

	public class DescriptionTests : IClassFixture<Publisher>
	{
		[Fact]
		public void Job3_WizardDescribesTheListedDisksFromThePublisher()
		{
			using (Wizard wizard = new Wizard(Stand.WmiData(), null))
			{
				Assert.Equal("Disk 0: basic disk\nHolds the boot partition\nHolds a paging file\n"
					+ "Volume C: (System)\nVolume D: (Data)\n    mounted at C:\\Mount\\Data\n",
					wizard.Driver.Description("10/1/0"));
				// The publisher has no disk at 11/2/0: its row shows the "no description" text
				Assert.Null(wizard.Driver.Description("11/2/0"));
			}
		}

		[Fact]
		public void DescriptionNamesKindBootPagingAndEachVolumeWithItsMountPoints()
		{
			using (Wizard wizard = new Wizard(Stand.WmiData(), null))
			{
				// Volumes are listed in diskVolumes order: ids 3 then 1 give E: before C:.
				Assert.Equal("Disk 7: dynamic disk\nHolds the boot partition\n"
					+ "Volume E: (Logs)\n    mounted at C:\\Logs\n    mounted at D:\\Logs\nVolume C: (System)\n",
					wizard.Driver.Describe(Disk("Disk 7", true, true, false, 3u, 1u)));
				Assert.Equal("Disk 8: basic disk\nHolds a paging file\nNo volumes\n",
					wizard.Driver.Describe(Disk("Disk 8", false, false, true)));
			}
		}

		private static DiskItemData Disk(string name, bool dynamic, bool boot, bool paging, params uint[] volumes)
		{
			DiskItemData disk = new DiskItemData();
			disk.name = name;
			disk.dynamic = dynamic;
			disk.bootDisk = boot;
			disk.pagingPath = paging;
			// The ids stay uint, the key type of the volume list.
			disk.diskVolumes.AddRange(volumes);
			return disk;
		}
	}
}
