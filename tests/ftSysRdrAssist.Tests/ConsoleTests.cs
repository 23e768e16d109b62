using Xunit;

namespace solviRo.Tests
{
	/// <summary>
	/// The command line, run as its own process on its own WMI data.
	/// </summary>
	public class ConsoleTests
	{
		[Fact]
		public void Job4_MirrorRequestsAnAllowedPair()
		{
			string data = Stand.WmiData();
			Assert.Equal(0, Stand.Run(data, "mirror /t 11/1/0 /s 10/1/0"));
			Assert.Equal(new[] { "AddPhysicalDiskToRdrVirtualDisk 11/1/0 10/1/0" }, Stand.Requests(data));
			// A partner that is no scanned disk leaves the other disks found
			Assert.Equal(0, Stand.Run(Stand.WmiData(Stand.Disk("11/3/0")), "mirror /t 11/1/0 /s 10/1/0"));
			// A request that fails with an error other than the driver's is no success
			data = Stand.WmiData();
			System.IO.Directory.CreateDirectory(data + ".requests");
			Assert.Equal(1, Stand.Run(data, "mirror /t 11/1/0 /s 10/1/0"));
		}

		[Fact]
		public void Job5_CreateRequestsAVirtualDiskAsDoesASourceWithoutMirror()
		{
			string data = Stand.WmiData();
			Assert.Equal(0, Stand.Run(data, "create /t 11/2/0"));
			Assert.Equal(0, Stand.Run(data, "/t 11/1/0 /s 10/1/0"));
			Assert.Equal(new[] { "CreateRdrVirtualDisk 11/2/0", "CreateRdrVirtualDisk 11/1/0" }, Stand.Requests(data));
		}

		[Fact]
		public void Job6_ForceTakesAnyDetectedDisk()
		{
			string data = Stand.WmiData();
			// 11/2/0 is no allowed source of 11/1/0, but a detected disk
			Assert.Equal(0, Stand.Run(data, "mirror /f /t 11/1/0 /s 11/2/0"));
			Assert.Equal(new[] { "AddPhysicalDiskToRdrVirtualDisk 11/1/0 11/2/0" }, Stand.Requests(data));
			// A configured target reaches the driver, which refuses it
			Assert.Equal(5, Stand.Run(data, "create /f /t 11/4/0"));
			Assert.Equal(8, Stand.Run(data, "mirror /f /t 9/9/9 /s 10/1/0"));
			Assert.Equal(9, Stand.Run(data, "mirror /f /t 11/1/0 /s 9/9/9"));
		}

		[Fact]
		public void Job7_HelpShowsItsBoxThenExitsZero()
		{
			Assert.Equal(0, Stand.Run(Stand.WmiData(), "/?", closeBox: true));
		}

		[Fact]
		public void Job8_ArgumentErrorsExitTwoAndReportingShowsEveryErrorFirst()
		{
			string data = Stand.WmiData();
			Assert.Equal(2, Stand.Run(data, "/x"));
			Assert.Equal(2, Stand.Run(data, "mirror /t 11/1/0 /s 10-1-0"));
			Assert.Equal(2, Stand.Run(data, "/x /r", closeBox: true));
			Assert.Equal(3, Stand.Run(data, "/r mirror /t 9/9/9 /s 10/1/0", closeBox: true));
			Assert.Empty(Stand.Requests(data));
		}

		[Fact]
		public void Job9_OnlyAnAdministratorRuns()
		{
			string data = Stand.WmiData();
			// An administrator's run makes the trace log, which the other user cannot write
			Assert.Equal(0, Stand.Run(data, "create /t 11/2/0"));
			Assert.Equal(10, Stand.Run(data, "mirror /t 11/1/0 /s 10/1/0", asNobody: true));
			// The wizard shows why first
			Assert.Equal(10, Stand.Run(data, "", closeBox: true, asNobody: true));
		}

		[Fact]
		public void ConsoleRefusalsExitWithTheirCodes()
		{
			string data = Stand.WmiData();
			Assert.Equal(3, Stand.Run(data, "mirror /t 10/1/0 /s 10/2/0"));
			Assert.Equal(3, Stand.Run(data, "mirror /s 10/1/0"));
			// Slot 11/3 is no partner of slot 11/1
			Assert.Equal(4, Stand.Run(data, "mirror /t 11/1/0 /s 11/3/0"));
			// An allowed slot, but no such disk: the driver refuses
			Assert.Equal(5, Stand.Run(data, "mirror /t 11/1/0 /s 10/1/5"));
			Assert.Empty(Stand.Requests(data));
			Assert.Equal(6, Stand.Run(Stand.WmiData("//SSD_SCSIDisk[@ConfigState='0']"), "mirror /t 11/1/0 /s 10/1/0"));
			Assert.Equal(7, Stand.Run(Stand.WmiData("//SSD_SCSIDisk[@ConfigState='7']"), "mirror /t 11/1/0 /s 10/1/0"));
		}
	}
}
