// Stand-in for Cyverix.Common.LocalizedString of the maker's common library: texts are read from
// the resources that LoadResource registers for an id prefix.
using System;
using System.Collections;
using System.Reflection;
using System.Resources;

namespace Cyverix.Common
{
	public static class LocalizedString
	{
		// Id prefix -> ResourceManager
		private static readonly Hashtable g_resources = new Hashtable();

		/// <summary>
		/// Ids starting with prefix are looked up in the resources baseName of assembly.
		/// </summary>
		public static void LoadResource(string prefix, string baseName, Assembly assembly)
		{
			lock (g_resources)
			{
				g_resources[prefix] = new ResourceManager(baseName, assembly);
			}
		}

		/// <summary>
		/// Returns the text of id for the current UI culture, or null when no loaded resource has it.
		/// </summary>
		public static string GetString(string id)
		{
			lock (g_resources)
			{
				foreach (DictionaryEntry entry in g_resources)
				{
					if (id.StartsWith((string)entry.Key, StringComparison.Ordinal))
					{
						return ((ResourceManager)entry.Value).GetString(id);
					}
				}
			}
			return null;
		}
	}
}
