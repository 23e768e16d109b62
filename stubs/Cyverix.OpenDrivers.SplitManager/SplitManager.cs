// Stand-in for the split-manager publisher's contract, Cyverix.OpenDrivers.SplitManager: the types
// that cross .NET Remoting between the publisher and its clients.
using System;
using System.Collections;

namespace Cyverix.OpenDrivers.SplitManager
{
	/// <summary>
	/// The publisher's remoting interface; the well-known client entry names this type.
	/// </summary>
	public interface ISplitPublisher
	{
	}

	public interface ISplitConfiguration
	{
		/// <summary>
		/// "DiskManager" holds a dictionary with "diskList" (SortedList of DiskItemData) and
		/// "volumeList" (SortedList of VolumeItemData keyed by volume id, uint).
		/// </summary>
		IDictionary Properties { get; }
	}

	/// <summary>
	/// Client side wrapper of the publisher's remote object.
	/// </summary>
	public class SplitPublisherProxy : ISplitPublisher, ISplitConfiguration
	{
		private readonly object m_remoteObject;

		public SplitPublisherProxy(object remoteObject)
		{
			m_remoteObject = remoteObject;
		}

		public IDictionary Properties
		{
			get { return ((ISplitConfiguration)m_remoteObject).Properties; }
		}
	}

	[Serializable]
	public class DiskItemData
	{
		public string devicePathId;
		public string name;
		public bool dynamic;
		public bool bootDisk;
		public bool pagingPath;
		// Volume ids (uint), keys of the volume list
		public ArrayList diskVolumes = new ArrayList();
		// Enclosure device paths (string) of the disk, such as 10/1/0
		public ArrayList EnclosureDevicePathIds = new ArrayList();
	}

	[Serializable]
	public class VolumeItemData
	{
		public string volumeName;
		public string label;
		public string[] mountPoints;
	}
}
