using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Xunit;

// The tests share the process's environment (the stand-ins' settings) and the display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace solviRo.Tests
{
	/// <summary>
	/// Data files for the WMI stand-in, and runs of the built program as its own process.
	/// </summary>
	static class Stand
	{
		public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>
		/// A copy of stubs/wmi-sample.xml in a new folder, less the nodes that the XPaths select.
		/// </summary>
		public static string WmiData(params string[] removed)
		{
			string folder = Path.Combine(Path.GetTempPath(), "solviRo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			XmlDocument data = new XmlDocument();
			data.Load(Path.Combine(Bin, "wmi-sample.xml"));
			foreach (string xpath in removed)
			{
				foreach (XmlNode node in data.SelectNodes(xpath))
				{
					node.ParentNode.RemoveChild(node);
				}
			}
			string file = Path.Combine(folder, "wmi.xml");
			data.Save(file);
			return file;
		}

		public static string Disk(string path)
		{
			return "//SSD_SCSIDisk[@InstanceName='" + path + "']";
		}

		/// <summary>
		/// The requests that the WMI stand-in accepted.
		/// </summary>
		public static string[] Requests(string data)
		{
			string file = data + ".requests";
			return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
		}

		/// <summary>
		/// Runs ftSysRdrAssist.exe with the arguments and returns its exit code. With closeBox, the
		/// program's message box must show, and is closed as a user would; asNobody runs it as a user
		/// that is no administrator, from a copy of the program that this user can read but not write.
		/// </summary>
		public static int Run(string data, string arguments, bool closeBox = false, bool asNobody = false)
		{
			string folder = Path.GetDirectoryName(data);
			string bin = Bin;
			string command = "mono";
			if (asNobody)
			{
				bin = Path.Combine(folder, "bin");
				Directory.CreateDirectory(bin);
				foreach (string file in Directory.GetFiles(Bin))
				{
					File.Copy(file, Path.Combine(bin, Path.GetFileName(file)), true);
				}
				Shell("chmod", "-R a+rX,go-w " + folder);
				command = "setpriv";
				arguments = "--reuid=65534 --regid=65534 --clear-groups mono \"" + Path.Combine(bin, "ftSysRdrAssist.exe") + "\" " + arguments;
			}
			else
			{
				arguments = "\"" + Path.Combine(bin, "ftSysRdrAssist.exe") + "\" " + arguments;
			}
			ProcessStartInfo info = new ProcessStartInfo(command, arguments);
			info.UseShellExecute = false;
			info.EnvironmentVariables["SOLVIRO_WMI_DATA"] = data;
			info.EnvironmentVariables["SOLVIRO_TRACE_LOG"] = Path.Combine(folder, "trace.log");
			string xauthority = Environment.GetEnvironmentVariable("XAUTHORITY");
			if (asNobody && null != xauthority)
			{
				// The display's cookie, readable by the other user
				File.Copy(xauthority, Path.Combine(folder, "Xauthority"), true);
				Shell("chmod", "a+r " + Path.Combine(folder, "Xauthority"));
				info.EnvironmentVariables["XAUTHORITY"] = Path.Combine(folder, "Xauthority");
			}
			using (Process program = Process.Start(info))
			{
				try
				{
					if (closeBox)
					{
						string window = Shell("timeout", "60 xdotool search --sync --onlyvisible --name ^ftSysRdrAssist$").Trim().Split('\n')[0];
						Assert.False(program.HasExited, "the program ended before its box was closed");
						// Return on the box until the program ends: a new box may not take keys at once
						for (int tries = 0; tries < 60 && !program.WaitForExit(500); tries++)
						{
							Shell("xdotool", "windowfocus " + window + " key Return", false);
						}
					}
					Assert.True(program.WaitForExit(60000), "the program did not end");
					return program.ExitCode;
				}
				finally
				{
					if (!program.HasExited)
					{
						program.Kill();
					}
				}
			}
		}

		static string Shell(string command, string arguments, bool check = true)
		{
			ProcessStartInfo info = new ProcessStartInfo(command, arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			using (Process process = Process.Start(info))
			{
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				Assert.True(!check || 0 == process.ExitCode, command + " " + arguments + " failed");
				return output;
			}
		}
	}
}
