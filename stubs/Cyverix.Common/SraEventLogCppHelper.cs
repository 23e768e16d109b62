// Stand-in for Cyverix.Common.UnmanagedWrappers.SraEventLogCppHelper of the maker's common
// library. The real one reads a status's text from a Windows message DLL; there is none here, so
// no status has a text.
namespace Cyverix.Common.UnmanagedWrappers
{
	public static class SraEventLogCppHelper
	{
		/// <summary>
		/// Returns the text of status in messageDll, or null when the DLL has none.
		/// </summary>
		public static string FormatMessage(string messageDll, uint status, string[] insertionStrings)
		{
			return null;
		}
	}
}
