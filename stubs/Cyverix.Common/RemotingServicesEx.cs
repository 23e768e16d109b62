// Stand-in for Cyverix.Common.RemotingServicesEx of the maker's common library.
using System;
using System.Runtime.Remoting;

namespace Cyverix.Common
{
	public static class RemotingServicesEx
	{
		/// <summary>
		/// Returns a proxy for type at the URL that the remoting configuration registers for it as a
		/// well-known client type. No message goes to the server until the first call.
		/// </summary>
		public static object GetObject(Type type)
		{
			foreach (WellKnownClientTypeEntry entry in RemotingConfiguration.GetRegisteredWellKnownClientTypes())
			{
				if (entry.ObjectType == type)
				{
					return Activator.GetObject(type, entry.ObjectUrl);
				}
			}
			throw new RemotingException("No well-known client entry is registered for " + type.FullName);
		}
	}
}
