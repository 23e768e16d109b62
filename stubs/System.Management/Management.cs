// Stand-in for System.Management on Windows' WMI with the disk driver's provider (Mono's
// System.Management throws NotImplementedException). Only the members the program calls.
//
// The instances are read, at each call, from the XML file that SOLVIRO_WMI_DATA names. Each element
// under the root is an instance of the class that names the element: its attributes are string
// properties, and its child elements, grouped by name, array properties: of strings where a child
// holds only text, else of embedded objects built the same way. For example:
//   <SSD_SCSIDisk InstanceName="10/1/0" ObjectName="Disk 1 PLEX 1" ConfigState="7">
//     <Partners>11/1/0</Partners>
//   </SSD_SCSIDisk>
//   <SRA_StorageEnclosure InstanceName="10">
//     <SlotDescription SlotNumber="1"><SlotPartners>11/1</SlotPartners></SlotDescription>
//   </SRA_StorageEnclosure>
//
// The driver's methods on SSD_SCSIDisk: AddPhysicalDiskToRdrVirtualDisk (in: SourceDevicePathId)
// and CreateRdrVirtualDisk return Status 0 when the target's ConfigState has the configured bit
// (0x01) clear and, for Add, the source is an SSD_SCSIDisk; else 1 (target configured) or 2 (no
// such source). An accepted request is recorded as a line "method target [source]" in the file
// <data file>.requests.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Management
{
	public class ManagementException : SystemException
	{
		public ManagementException(string message) : base(message)
		{
		}
	}

	public class PropertyData
	{
		public PropertyData(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }
	}

	public class PropertyDataCollection
	{
		private readonly Dictionary<string, object> m_values;

		internal PropertyDataCollection(Dictionary<string, object> values)
		{
			m_values = values;
		}

		/// <summary>
		/// A property the instance does not have is one that is not set: its value is null.
		/// </summary>
		public PropertyData this[string propertyName]
		{
			get
			{
				object value;
				m_values.TryGetValue(propertyName, out value);
				return new PropertyData(value);
			}
		}
	}

	public class ManagementBaseObject
	{
		internal Dictionary<string, object> m_values = new Dictionary<string, object>();

		internal ManagementBaseObject()
		{
		}

		internal ManagementBaseObject(XmlElement element)
		{
			foreach (XmlAttribute attribute in element.Attributes)
			{
				m_values[attribute.Name] = attribute.Value;
			}
			Dictionary<string, ArrayList> arrays = new Dictionary<string, ArrayList>();
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				if (null == child)
				{
					continue;
				}
				if (!arrays.ContainsKey(child.Name))
				{
					arrays[child.Name] = new ArrayList();
				}
				if (child.HasAttributes || child.SelectSingleNode("*") != null)
				{
					arrays[child.Name].Add(new ManagementBaseObject(child));
				}
				else
				{
					arrays[child.Name].Add(child.InnerText);
				}
			}
			foreach (KeyValuePair<string, ArrayList> array in arrays)
			{
				Type itemType = array.Value[0] is string ? typeof(string) : typeof(ManagementBaseObject);
				m_values[array.Key] = array.Value.ToArray(itemType);
			}
		}

		/// <summary>
		/// A property's value, null for a property the instance does not have.
		/// </summary>
		public object this[string propertyName]
		{
			get
			{
				object value;
				m_values.TryGetValue(propertyName, out value);
				return value;
			}
			set { m_values[propertyName] = value; }
		}

		public PropertyDataCollection Properties
		{
			get { return new PropertyDataCollection(m_values); }
		}
	}

	public class ManagementObject : ManagementBaseObject
	{
		private readonly string m_className;
		private readonly string m_keyName;
		private readonly string m_keyValue;

		/// <summary>
		/// path is Class.Key='value', with \ and ' in the value escaped by a backslash.
		/// </summary>
		public ManagementObject(string path)
		{
			Match match = Regex.Match(path, @"^(\w+)\.(\w+)='((?:[^'\\]|\\.)*)'$");
			if (!match.Success)
			{
				throw new ManagementException("Invalid object path: " + path);
			}
			m_className = match.Groups[1].Value;
			m_keyName = match.Groups[2].Value;
			m_keyValue = Regex.Replace(match.Groups[3].Value, @"\\(.)", "$1");
		}

		internal ManagementObject(XmlElement element) : base(element)
		{
		}

		/// <summary>
		/// Reads the instance that the path names; ManagementException when there is none.
		/// </summary>
		public void Get()
		{
			m_values = Find(WmiData.Load()).m_values;
		}

		public ManagementBaseObject GetMethodParameters(string methodName)
		{
			return new ManagementBaseObject();
		}

		public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
		{
			XmlDocument data = WmiData.Load();
			string source = null;
			uint status = 0;
			if ("AddPhysicalDiskToRdrVirtualDisk" == methodName)
			{
				source = (string)inParameters["SourceDevicePathId"];
				if (null == Find(data, "SSD_SCSIDisk", "InstanceName", source))
				{
					status = 2;
				}
			}
			else if ("CreateRdrVirtualDisk" != methodName)
			{
				throw new ManagementException("Method not found: " + methodName);
			}
			if (0 != (Convert.ToByte(Find(data)["ConfigState"]) & 0x01))
			{
				status = 1;
			}
			if (0 == status)
			{
				File.AppendAllText(WmiData.FileName() + ".requests",
					methodName + " " + m_keyValue + (null == source ? "" : " " + source) + Environment.NewLine);
			}
			ManagementBaseObject outParameters = new ManagementBaseObject();
			outParameters["Status"] = status;
			return outParameters;
		}

		// The instance that the path names; ManagementException when there is none.
		private ManagementObject Find(XmlDocument data)
		{
			ManagementObject instance = Find(data, m_className, m_keyName, m_keyValue);
			if (null == instance)
			{
				throw new ManagementException("Not found: " + m_className + "." + m_keyName + "='" + m_keyValue + "'");
			}
			return instance;
		}

		private static ManagementObject Find(XmlDocument data, string className, string keyName, string keyValue)
		{
			foreach (ManagementObject instance in WmiData.Instances(data, className))
			{
				if (keyValue == (string)instance[keyName])
				{
					return instance;
				}
			}
			return null;
		}
	}

	public class ManagementObjectCollection : IEnumerable
	{
		private readonly List<ManagementObject> m_objects;

		internal ManagementObjectCollection(List<ManagementObject> objects)
		{
			m_objects = objects;
		}

		public int Count
		{
			get { return m_objects.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_objects.GetEnumerator();
		}
	}

	public class ManagementObjectSearcher
	{
		private readonly string m_className;

		/// <summary>
		/// Takes queries of the form SELECT * From Class.
		/// </summary>
		public ManagementObjectSearcher(string queryString)
		{
			Match match = Regex.Match(queryString, @"^\s*SELECT\s+\*\s+FROM\s+(\w+)\s*$", RegexOptions.IgnoreCase);
			if (!match.Success)
			{
				throw new ManagementException("Invalid query: " + queryString);
			}
			m_className = match.Groups[1].Value;
		}

		public ManagementObjectCollection Get()
		{
			return new ManagementObjectCollection(WmiData.Instances(WmiData.Load(), m_className));
		}
	}

	internal static class WmiData
	{
		internal static string FileName()
		{
			string fileName = Environment.GetEnvironmentVariable("SOLVIRO_WMI_DATA");
			if (String.IsNullOrEmpty(fileName))
			{
				throw new ManagementException("SOLVIRO_WMI_DATA names no WMI data file");
			}
			return fileName;
		}

		internal static XmlDocument Load()
		{
			XmlDocument data = new XmlDocument();
			data.Load(FileName());
			return data;
		}

		internal static List<ManagementObject> Instances(XmlDocument data, string className)
		{
			List<ManagementObject> instances = new List<ManagementObject>();
			foreach (XmlNode node in data.DocumentElement.ChildNodes)
			{
				if (node is XmlElement && node.Name == className)
				{
					instances.Add(new ManagementObject((XmlElement)node));
				}
			}
			return instances;
		}
	}
}
