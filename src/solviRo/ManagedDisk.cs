/*
 * Scans WMI once, when the single instance is built, and sorts the SSD_SCSIDisk instances into
 * candidate targets, sources and other disks. It also reads each SRA_StorageEnclosure slot's
 * partner list. Callers get that instance from GetConfig and check a target and source with
 * IsTargetAllowed and IsSourceAllowed; the latter rebuilds the shared m_allowedPartners map that
 * Sources exposes. MirrorDisks and CreateRdrDisk invoke WMI methods on the target disk and return
 * null on success or error text otherwise. ConnectToPublisher must succeed before
 * BuildDescriptions, because it supplies the disk and volume lists those descriptions read.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Management;
using System.Runtime.Remoting;
using System.Text;
using Cyverix.Common;
using Cyverix.Common.UnmanagedWrappers;
using Cyverix.OpenDrivers.SplitManager;

namespace solviRo
{
	/// <summary>
	/// Class responsible for interactions with drivers.
	/// </summary>
	public class ManagedDisk
	{
		/// <summary>
		/// Bit flags tested against each disk's ConfigState byte in ProcessDisks: a disk without
		/// LUN_CONFIGURED is a candidate target, and only a disk with both LUN_IMPORTED and
		/// LUN_ACTIVE can become a source.
		/// </summary>
		private const Byte LUN_CONFIGURED = 0x01;
		private const Byte LUN_ACTIVE = 0x02;
		private const Byte LUN_IMPORTED = 0x04;
		/// <summary>
		/// Milliseconds ConnectToPublisher sleeps before retrying, only when the inner exception is
		/// FileNotFoundException; with MAX_RETRIES of 15 that adds at most about 15 seconds.
		/// </summary>
		private const int CONNECT_RETRY_DELAY = 1000;
		private const int MAX_RETRIES = 15;

		/// <summary>
		/// Creates the instance lazily under a lock on the type object, so concurrent first callers
		/// share one instance and the constructor's WMI scan runs only once; the maps are never
		/// rescanned afterwards.
		/// </summary>
		public static ManagedDisk GetConfig()
		{
			lock (typeof(ManagedDisk))
			{
				if (null == g_singleton)
				{
					g_singleton = new ManagedDisk();
				}
				return g_singleton;
			}
		}

		// Availiable disks
		public System.Collections.Specialized.HybridDictionary m_unconfiguredDisks = new System.Collections.Specialized.HybridDictionary();
		/// <summary>
		/// Keyed by a disk's parent path (IdentifyParent of its InstanceName) with SourceDisk
		/// values; a second source under the same parent makes Add throw, which ProcessDisks
		/// catches, ending the scan of the remaining disks.
		/// </summary>
		public System.Collections.Specialized.HybridDictionary m_configuredDisks = new System.Collections.Specialized.HybridDictionary();
		/// <summary>
		/// Rebuilt by each IdentifySourcesForTarget call: slot id to SourceDisk, holding only
		/// partners of the target's slot that are also configured sources.
		/// </summary>
		public System.Collections.Specialized.HybridDictionary m_allowedPartners = new System.Collections.Specialized.HybridDictionary();
		/// <summary>
		/// Maps "enclosureInstanceName/SlotNumber" to that slot's partner ids as a string array;
		/// filled only by ProcessEnclosures.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary m_slotPartners = new System.Collections.Specialized.HybridDictionary();
		/// <summary>
		/// Instance names of configured disks lacking IMPORTED or ACTIVE.
		/// </summary>
		public System.Collections.ArrayList m_otherDisks = new System.Collections.ArrayList();
		/// <summary>
		/// Starts empty; ConnectToPublisher replaces it with the publisher's diskList, which
		/// becomes null if that entry is missing or not a SortedList.
		/// </summary>
		SortedList                         m_disks = new System.Collections.SortedList();
		/// <summary>
		/// Null until ConnectToPublisher sets it; CreateDescription looks up volume ids here.
		/// </summary>
		SortedList                         m_volumes;
		/// <summary>
		/// Enclosure path to description text, filled by BuildDescriptions.
		/// </summary>
		public System.Collections.Hashtable m_diskDescriptions = new Hashtable();

		private ManagedDisk()
		{
			// Every failure is traced and swallowed, so the instance can hold partial or empty
			// maps; the two zero-count checks below only trace and do not stop construction.
			try
			{
				ProcessDisks();
				if (0 == m_unconfiguredDisks.Count)
				{
					TR.Main.TraceI(" -- No unconfigured disks (no possible targets). Is ftSysMad running?");
				}
				if (0 == m_configuredDisks.Count)
				{
					TR.Main.TraceI(" -- No configured disks (no available sources)");
				}

				// Process slot partners
				ProcessEnclosures();
			}
			catch (Exception e)
			{
				TR.Main.TraceX(e);
			}
		}

		/// <summary>
		/// Doubles backslashes before escaping single quotes so the backslash added before a quote
		/// is not doubled again; for example a\b'c becomes a\\b\'c, which fits inside the
		/// single-quoted key of a WMI object path.
		/// </summary>
		private static string EscapeWmiValue(string value)
		{
			if (null == value)
			{
				return value;
			}
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// Returns null when the driver reports status 0, otherwise the formatted message or
		/// exception text; only ManagementException is caught, so other failures such as a bad
		/// Status cast reach the caller.
		/// </summary>
		public string MirrorDisks(string targetPath, string sourcePath)
		{
			string msg = null;
			TR.Main.TraceV("+ ManagedDisk.MirrorDisks: target {0}, source {1}", targetPath, sourcePath);
			try
			{
				ManagementObject target = new ManagementObject("SSD_SCSIDisk.InstanceName='" + EscapeWmiValue(targetPath) + "'");
				// Binds to the SSD_SCSIDisk instance by key; when no disk has that InstanceName
				// this throws ManagementException, handled by the catch below.
				target.Get();
				TR.Main.TraceV("Got an instance for {0}", targetPath);
				ManagementBaseObject inParams = target.GetMethodParameters("AddPhysicalDiskToRdrVirtualDisk");
				// Passed as a method parameter rather than inside the object path, so it is not
				// escaped.
				inParams["SourceDevicePathId"] = sourcePath;
				// Execute the method and obtain the return values.
				ManagementBaseObject outParams = target.InvokeMethod("AddPhysicalDiskToRdrVirtualDisk", inParams, null);

				TR.Main.TraceV(" Getting results of executing Mirroring");
				// List outParams
				UInt32 status = (UInt32)outParams["Status"];
				if (status == 0)
				{
					TR.Main.TraceI("AddPhysicalDiskToRdrVirtualDisk successfully requested");
				}
				else
				{
					// The nonzero status is used as a message id in sraeventlogmsg.dll; when no
					// text comes back, the decimal status is returned instead.
					msg = SraEventLogCppHelper.FormatMessage("sraeventlogmsg.dll", status, null);
					if (null == msg)
					{
						msg = status.ToString();
					}
					TR.Main.TraceE(" -- AddPhysicalDiskToRdrVirtualDisk failed: {0}", msg);
				}
			}
			catch (ManagementException merr)
			{
				TR.Main.TraceX(merr);
				// ToString includes the stack trace, so the returned text is longer than the
				// message alone.
				msg = merr.ToString();
				TR.Main.TraceE(" -- AddPhysicalDiskToRdrVirtualDisk failed, most likely problem with finding the Target disk.");
			}

			TR.Main.TraceV("- ManagedDisk.MirrorDisks()");
			return msg;
		}

		/// <summary>
		/// Same request and result pattern as MirrorDisks, but CreateRdrVirtualDisk takes no input
		/// parameters.
		/// </summary>
		public string CreateRdrDisk(string targetPath)
		{
			string msg = null;
			TR.Main.TraceV("+ ManagedDisk.CreateRdrDisk: target {0}", targetPath);
			try
			{
				ManagementObject target = new ManagementObject("SSD_SCSIDisk.InstanceName='" + EscapeWmiValue(targetPath) + "'");
				target.Get();
				// Execute the method and obtain the return values.
				ManagementBaseObject outParams = target.InvokeMethod("CreateRdrVirtualDisk", null, null);

				// List outParams
				UInt32 status = (UInt32)outParams["Status"];
				if (status == 0)
				{
					TR.Main.TraceI("CreateRdrVirtualDisk successfully requested");
				}
				else
				{
					msg = SraEventLogCppHelper.FormatMessage("sraeventlogmsg.dll", status, null);
					if (null == msg)
					{
						msg = status.ToString();
					}
					TR.Main.TraceE(" -- CreateRdrVirtualDisk failed: {0}", msg);
				}
			}
			catch (ManagementException merr)
			{
				TR.Main.TraceX(merr);
				msg = merr.ToString();
				TR.Main.TraceE(" -- CreateRdrVirtualDisk failed. Verify target disk.");
			}

			TR.Main.TraceV("- ManagedDisk.CreateRdrDisk()");
			return msg;
		}

		public void IdentifySourcesForTarget(string targetId)
		{
			TR.Main.TraceI("+ ManagedDisk.IdentifySourcesForTarget({0})", targetId);
			try
			{
				// The target's parent path is its slot id; if this throws, for example on a path
				// without '/', the Clear below is skipped and m_allowedPartners keeps the previous
				// target's entries.
				string id = IdentifyParent(targetId);
				String[] strArr = GetPartnersForSlot(id);
				m_allowedPartners.Clear();

				if (null != strArr)
				{
					// Only the partner listed first can be preferred: first turns false after the
					// first element whether or not that element is configured, so with partners
					// E/1, E/2 and only E/2 configured, E/2 gets Preffered false.
					Boolean first = true;
					foreach (String iter in strArr)
					{
						if (m_configuredDisks.Contains(iter))
						{
							if (first)
							{
								//
								// The first one is for non-complied devices.
								//
								GetSourceDisk(iter).Preffered = true;
							}
							else
							{
								GetSourceDisk(iter).Preffered = false;
							}

							m_allowedPartners.Add(iter, m_configuredDisks[iter]);
						}

						first = false;
					}
				}
			}
			catch (Exception e)
			{
				TR.Main.TraceX(e);
			}
			TR.Main.TraceI("- ManagedDisk.IdentifySourcesForTarget");
		}

		/// <summary>
		/// Exact key lookup; HybridDictionary compares keys case-sensitively by default, and the
		/// Count check only skips the lookup when the map is empty.
		/// </summary>
		public bool IsTargetAllowed(string targetPath)
		{
			Boolean containsValue = false;
			if (0 < m_unconfiguredDisks.Count)
			{
				// This might not work if the strings differ by case.
				containsValue = m_unconfiguredDisks.Contains(targetPath);
			}
			return containsValue;
		}

		/// <summary>
		/// Rebuilds m_allowedPartners as a side effect, then compares parent paths: target E/3/d
		/// reads slot E/3's partners, and source E/1/x passes only if E/1 is among them.
		/// </summary>
		public bool IsSourceAllowed(string targetPath, string sourcePath)
		{
			IdentifySourcesForTarget(targetPath);
			string parentPath = IdentifyParent(sourcePath);
			return m_allowedPartners.Contains(parentPath);
		}

		public System.Collections.IEnumerable Sources {
			// Live view of m_allowedPartners, meaningful only after IdentifySourcesForTarget or
			// IsSourceAllowed has run.
			get { return m_allowedPartners.Values; }
		}

		public SourceDisk GetSourceDisk(string slot) {
			if (!m_configuredDisks.Contains(slot)) {
				throw new ArgumentException( "Wrong slot {0}", slot );
			}
			return (SourceDisk)m_configuredDisks[slot];
		}

		/// <summary>
		/// Drops the last '/'-separated segment, so A/B/C gives A/B; with no '/', LastIndexOf
		/// returns -1 and Substring throws ArgumentOutOfRangeException.
		/// </summary>
		public string IdentifyParent(string childDevicePath)
		{
			int index = childDevicePath.LastIndexOf('/');
			string parent = childDevicePath.Substring(0, index);
			return parent;
		}

		public string[] GetPartnersForSlot(string slotId)
		{
			TR.Main.TraceV("+ ManagedDisk.GetPartnersForSlot(), slot {0}", slotId);

			// Returns the stored array itself, not a copy, or null when the slot has no entry.
			string[] retVal = null;
			if (m_slotPartners.Contains(slotId))
			{
				TR.Main.TraceV("Partners available. Getting them");
				retVal = (string[])m_slotPartners[slotId];
				foreach (string partner in retVal)
				{
					TR.Main.TraceV("Got partner: {0}", partner);
				}
			}
			else
			{
				TR.Main.TraceE(" -- No partner information for slot {0}", slotId);
			}
			TR.Main.TraceV("- ManagedDisk.GetPartnersForSlot()");
			return retVal;
		}

		private void ProcessDisks()
		{
			TR.Main.TraceV("+ ManagedDisk.ProcessDisks()");
			// A first pass keys every scanned disk by InstanceName so the second pass can find any
			// partner regardless of enumeration order; a duplicate InstanceName makes Add throw
			// and ends the scan.
			HybridDictionary collection = new HybridDictionary();

			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From SSD_SCSIDisk ");
				ManagementObjectCollection disks = searcher.Get();
				TR.Main.TraceV("# of MANAGED DISKS AVAILABLE: {0}", disks.Count);
				foreach(ManagementBaseObject obj in disks)
				{
					ManagementObject diskObj = obj as ManagementObject;

					if(null != diskObj)
					{
						String devicePath = (String)diskObj["InstanceName"];
						String objectName = (String)diskObj["ObjectName"];
						if (null != devicePath)
						{
							collection.Add(devicePath, diskObj);
						}
						else
						{
							TR.Main.TraceV("ManagedDisk: Disk {0} with null devicepath found.", objectName);
						}
					}
				}

				// Process collection and put disks into proper bin
				foreach(DictionaryEntry diskEntry in collection)
				{
					ManagementObject diskObj = (ManagementObject)diskEntry.Value;
					Byte state = System.Convert.ToByte(diskObj["ConfigState"]);
					String path = (String)diskObj["InstanceName"];
					String name = (String)diskObj["ObjectName"];
					TR.Main.TraceV("ManagedDisk: Processing: {0}, {1}", path, name);

					if (0 == (state & LUN_CONFIGURED))
					{
						// Unconfigured
						TR.Main.TraceV("ManagedDisk: Unconfigured: {0}, {1}", path, name);
						m_unconfiguredDisks.Add(path, name);
					}
					else if ((0 != (state & LUN_IMPORTED)) && (0 != (state & LUN_ACTIVE)))
					{
						// True means the disk is added as a source: this happens when it has no
						// partner list, or when no listed partner is a scanned disk with the same
						// name before "PLEX". A non-null but empty Partners array leaves it false,
						// so that disk goes into no map.
						Boolean tgt = false;
						if (diskObj["Partners"] == null)
						{
							TR.Main.TraceV("ManagedDisk: No partners on: {0}, {1}", path, name);
							tgt = true;
						}
						else
						{
							String[] partners = (String[])diskObj["Partners"];
							// Should just be 1 partner
							foreach (String partner in partners)
							{
								// The HybridDictionary indexer returns null for a missing key,
								// which marks the partner as not scanned.
								ManagementObject partnerObj = (ManagementObject)collection[partner];
								if (null == partnerObj)
								{
									// Not a scanned disk, so no PLEX of this one
									tgt = true;
									continue;
								}
								String partnerName = (String)partnerObj["ObjectName"];
								TR.Main.TraceV("ManagedDisk: Partner: {0}", partnerName);

								// NOTE: This works because both names are of the format "Disk x PLEX y"
								// so we get the index of the start of the PLEX part and only compare
								// to that length
								if (0 == String.Compare(name, 0, partnerName, 0, name.IndexOf(@"PLEX")))
								{
									// They're the PLEX of the same disk. One is a target
									tgt = false;
									break;
								}
								// Else these are different disks
								tgt = true;
							}
						}
						if (tgt)
						{
							TR.Main.TraceV("ManagedDisk: Configured: {0}, {1}", path, name);
							String parentPath = IdentifyParent(path);
							m_configuredDisks.Add(parentPath, new SourceDisk(path, name, false));
						}
					}
					else
					{
						// Others: e.g., target disks
						m_otherDisks.Add(path);
					}
				}
			}
			catch(Exception e)
			{
				TR.Main.TraceX(e);
			}
			// Drops references to the WMI objects; the maps keep only strings and SourceDisk
			// instances.
			collection.Clear();
			TR.Main.TraceV("- ManagedDisk.ProcessDisks()");
		}

		private void ProcessEnclosures()
		{
			TR.Main.TraceV("+ ManagedDisk.ProcessEnclosures()");

			try
			{
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * From SRA_StorageEnclosure ");
				ManagementObjectCollection enclosures = searcher.Get();
				TR.Main.TraceV("# of MANAGED enclosures AVAILABLE: {0}", enclosures.Count);
				foreach(ManagementBaseObject obj in enclosures)
				{
					ManagementObject enclosureMo = obj as ManagementObject;
					if(null != enclosureMo)
					{
						String enclosureId = (String)enclosureMo["InstanceName"];
						TR.Main.TraceV("Processing enclosure {0}", enclosureId);
						PropertyData slotDescriptionProperty = enclosureMo.Properties["SlotDescription"];
						if(null != slotDescriptionProperty.Value)
						{
							foreach(ManagementBaseObject slotMo in (System.Array)slotDescriptionProperty.Value)
							{
								// This key format must equal IdentifyParent of a disk's path, or
								// GetPartnersForSlot finds no partners for it; a slot with no
								// SlotPartners still gets an empty array.
								String slotId =
									enclosureId + "/" + 
									System.Convert.ToString(slotMo["SlotNumber"]);

								PropertyData partnersProperty = slotMo.Properties["SlotPartners"];
								ArrayList partners = new ArrayList();
								if(null != partnersProperty.Value)
								{
									foreach(Object partner in (System.Array)partnersProperty.Value)
									{
										string partnerString = Convert.ToString(partner);
										partners.Add(partnerString);
									}
								}

								TR.Main.TraceV("SlotPartners for slot {0} are:", slotId);
								String[] slotPartners = partners.ToArray(typeof (String)) as String[];
								foreach (string p in slotPartners)
								{
									TR.Main.TraceV("Partner: {0}", p );
								}
								// A repeated slot id makes Add throw, which the catch below
								// traces, skipping all later slots and enclosures.
								m_slotPartners.Add(slotId, slotPartners);
							}
						}
						else
						{
							TR.Main.TraceV(" -- SlotsProperty.Value is null");
						}
					}
				}
			}
			catch(Exception e)
			{
				TR.Main.TraceX(e);
			}
			TR.Main.TraceV("- ManagedDisk.ProcessEnclosures()");
		}

		public bool ConnectToPublisher()
		{
			TR.Main.TraceI(" + ManagedDisk.ConnectToPublisher");
			TR.Main.TraceV("Configure remoting");
			RemotingConfiguration.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, false);

			ISplitPublisher publisher = null;
			// Retries only while no proxy exists. GetObject swallows its own errors and returns
			// null, so those tries repeat at once without delay, while exceptions caught here
			// retry only for a FileNotFoundException inner exception and stop for any other.
			for (int tries = 0; null == publisher && tries < MAX_RETRIES; tries++)
			{
				try
				{
					Object remoteObject = GetObject();
					if (remoteObject != null)
					{
						publisher = new SplitPublisherProxy(remoteObject);
					}
					else
					{
						TR.Main.TraceV("Remote Object is NULL!");
					}
				}
				catch (Exception e)
				{
					TR.Main.TraceV("Can not get SplitPublisherProxy...");
					TR.Main.TraceX(e);
					if (e.InnerException is System.UnauthorizedAccessException)
					{
						TR.Main.TraceE(" -- NoAccess");
						break;
					}
					else if (e.InnerException is System.IO.FileNotFoundException)
					{
						TR.Main.TraceE(" -- Publisher isn't started?");
						System.Threading.Thread.Sleep(CONNECT_RETRY_DELAY);
					}
					else if ((e is System.Net.WebException) || (e is System.Net.Sockets.SocketException))
					{
						TR.Main.TraceE(" -- NetworkFail");
						break;
					}
					else
					{
						TR.Main.TraceE(" -- Error connecting to Publisher");
						break;
					}
				}
			}

			// Overwritten even with null, so a failed reconnect discards an earlier proxy.
			m_publisher = publisher;
			try
			{
				// If the proxy does not implement ISplitConfiguration, m_disks and m_volumes keep
				// their previous values.
				ISplitConfiguration cfg = m_publisher as ISplitConfiguration;
				if (null != cfg)
				{
					TR.Main.TraceV("Got publisher's cfg");
					System.Collections.IDictionary cfgDictionary = cfg.Properties;
					if (null != cfgDictionary)
					{
						System.Collections.IDictionary diskManagerDictionary = cfgDictionary["DiskManager"] as System.Collections.IDictionary;
						if (null != diskManagerDictionary)
						{
							TR.Main.TraceV("Got DiskManager's dictionary");
							// BuildDescriptions enumerates this directly, so it needs a non-null
							// list here.
							m_disks   = diskManagerDictionary["diskList"] as SortedList;
							m_volumes = diskManagerDictionary["volumeList"] as SortedList;
						}
					}
				}
			}
			catch (Exception e)
			{
				TR.Main.TraceX(e);
			}

			TR.Main.TraceI(" - ManagedDisk.ConnectToPublisher");
			// True whenever a proxy was created, even if reading its configuration failed above.
			return (null != m_publisher);
		}

		ISplitPublisher m_publisher;

		// Get a proxy.
		// Remember:
		// This does not result in a message to the server.
		// The actual instance will not be created on the server
		// until the first call is made on the instance.
		object GetObject()
		{
			// Failures are traced and become null, which ConnectToPublisher treats as a retryable
			// missing object.
			TR.Main.TraceV("Getting remoting object");
			Object remoteObject = null;
			try
			{
				remoteObject = RemotingServicesEx.GetObject(typeof(ISplitPublisher));
			}
			catch (Exception e)
			{
				TR.Main.TraceX(e);
			}
			return remoteObject;
		}

		public void BuildDescriptions()
		{
			TR.Main.TraceI(" + ManagedDisk.BuildDescriptions");
			// Only disks with exactly one enclosure path get a description keyed by that path,
			// disks with several are only traced, and disks with none are skipped. A second call
			// re-adds the same keys, which Hashtable.Add rejects with ArgumentException.
			foreach (DiskItemData disk in m_disks.Values)
			{
				TR.Main.TraceV("Disk with devicePath {0}, contains {1} enclosure path(s)", disk.devicePathId, disk.EnclosureDevicePathIds.Count);
				if (disk.EnclosureDevicePathIds.Count == 1)
				{
					//
					// If there were more than one, this doesn't work.
					//
					TR.Main.TraceV("Only one enclosure path: {0}. Creating description for this disk.", disk.EnclosureDevicePathIds[0]);
					string diskDescription = CreateDescription(disk);
					m_diskDescriptions.Add(disk.EnclosureDevicePathIds[0].ToString(), diskDescription);
				}
				else if(disk.EnclosureDevicePathIds.Count > 0)
				{
					foreach (string enclosurePath in disk.EnclosureDevicePathIds)
					{
						TR.Main.TraceV("Disk {0}, enclosure path: {1}", disk.devicePathId, enclosurePath);
					}
				}
			}
			TR.Main.TraceI(" - ManagedDisk.BuildDescriptions");
		}

		public string CreateDescription(DiskItemData disk)
		{
			TR.Main.TraceI(" + ManagedDisk.CreateDescription for {0}({1})", disk.name, disk.devicePathId);
			StringBuilder sb = new StringBuilder();

			TR.Main.TraceV("Building description for {0}", disk.name);
			// Builds the text from localized format strings: a basic or dynamic header with the
			// name, boot and paging markers, then each volume's name, label and mount points, or
			// the no-volumes text.
			if (true == disk.dynamic)
			{
				sb.AppendFormat(TR.LocalIds.DiskDynamic, disk.name);
			}
			else
			{
				sb.AppendFormat(TR.LocalIds.DiskBasic, disk.name);
			}

			if (true == disk.bootDisk)
			{
				sb.Append(TR.LocalIds.BootPartition);
			}

			if (true == disk.pagingPath)
			{
				sb.Append(TR.LocalIds.PagingPartition);
			}

			if (disk.diskVolumes.Count > 0)
			{
				foreach (uint vid in disk.diskVolumes)
				{
					TR.Main.TraceV("Get volumes info");
					// An id absent from m_volumes yields null here, and the next line then throws
					// NullReferenceException.
					VolumeItemData vol = (VolumeItemData)m_volumes[vid];

					sb.AppendFormat(TR.LocalIds.VolumeInfo, vol.volumeName, vol.label);
					if (vol.mountPoints != null)
					{
						foreach (String vmp in vol.mountPoints)
						{							
							sb.AppendFormat(TR.LocalIds.MountPoint, vmp);
						}
					}
				}
			}
			else
			{
				sb.Append(TR.LocalIds.NoVolumes);
			}
			TR.Main.TraceV("{0} description is: {1}", disk.devicePathId, sb.ToString());
			TR.Main.TraceI(" - ManagedDisk.CreateDescription");
			return sb.ToString();
		}

		/// <summary>
		/// Written and read only inside GetConfig's lock.
		/// </summary>
		private static ManagedDisk g_singleton;
	}
}
