// Stand-in for the split-manager publisher, a server that cannot be had here. It serves one
// ISplitPublisher over .NET Remoting (TCP) on localhost, as its App.config sets up, whose
// Properties hold "DiskManager": "diskList" and "volumeList" read, at each call, from the XML file
// that SOLVIRO_SPLIT_DATA names:
//   <split>
//     <disk devicePathId="PhysicalDrive0" name="Disk 0" dynamic="false" bootDisk="true" pagingPath="true">
//       <enclosurePath>10/1/0</enclosurePath>
//       <volumeId>1</volumeId>
//     </disk>
//     <volume id="1" volumeName="C:" label="System">
//       <mountPoint>C:\Data</mountPoint>
//     </volume>
//   </split>
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Threading;
using System.Xml;
using Cyverix.OpenDrivers.SplitManager;

namespace SplitPublisher
{
	public class SplitPublisher : MarshalByRefObject, ISplitPublisher, ISplitConfiguration
	{
		public IDictionary Properties
		{
			get
			{
				XmlDocument data = new XmlDocument();
				data.Load(Environment.GetEnvironmentVariable("SOLVIRO_SPLIT_DATA"));

				SortedList diskList = new SortedList();
				foreach (XmlElement element in data.SelectNodes("/split/disk"))
				{
					DiskItemData disk = new DiskItemData();
					disk.devicePathId = element.GetAttribute("devicePathId");
					disk.name = element.GetAttribute("name");
					disk.dynamic = XmlConvert.ToBoolean(element.GetAttribute("dynamic"));
					disk.bootDisk = XmlConvert.ToBoolean(element.GetAttribute("bootDisk"));
					disk.pagingPath = XmlConvert.ToBoolean(element.GetAttribute("pagingPath"));
					foreach (XmlElement path in element.SelectNodes("enclosurePath"))
					{
						disk.EnclosureDevicePathIds.Add(path.InnerText);
					}
					foreach (XmlElement volumeId in element.SelectNodes("volumeId"))
					{
						disk.diskVolumes.Add(XmlConvert.ToUInt32(volumeId.InnerText));
					}
					diskList.Add(disk.devicePathId, disk);
				}

				SortedList volumeList = new SortedList();
				foreach (XmlElement element in data.SelectNodes("/split/volume"))
				{
					VolumeItemData volume = new VolumeItemData();
					volume.volumeName = element.GetAttribute("volumeName");
					volume.label = element.GetAttribute("label");
					XmlNodeList mountPoints = element.SelectNodes("mountPoint");
					if (mountPoints.Count > 0)
					{
						volume.mountPoints = new string[mountPoints.Count];
						for (int i = 0; i < mountPoints.Count; i++)
						{
							volume.mountPoints[i] = mountPoints[i].InnerText;
						}
					}
					volumeList.Add(XmlConvert.ToUInt32(element.GetAttribute("id")), volume);
				}

				Hashtable diskManager = new Hashtable();
				diskManager["diskList"] = diskList;
				diskManager["volumeList"] = volumeList;
				Hashtable properties = new Hashtable();
				properties["DiskManager"] = diskManager;
				return properties;
			}
		}

		// Lives as long as the process
		public override object InitializeLifetimeService()
		{
			return null;
		}

		static void Main()
		{
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);
			Console.WriteLine("Split publisher stand-in ready");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
