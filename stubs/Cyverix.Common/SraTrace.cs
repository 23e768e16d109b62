// Stand-in for Cyverix.Common.SraTrace of the maker's common library: each line goes, with its
// level, to the log file named by SOLVIRO_TRACE_LOG, else to <name>.log in the temp folder.
using System;
using System.Diagnostics;
using System.IO;

namespace Cyverix.Common
{
	public class SraTrace
	{
		private readonly string m_name;
		private readonly string m_logFile;

		private SraTrace(string name)
		{
			m_name = name;
			m_logFile = Environment.GetEnvironmentVariable("SOLVIRO_TRACE_LOG");
			if (String.IsNullOrEmpty(m_logFile))
			{
				m_logFile = Path.Combine(Path.GetTempPath(), name + ".log");
			}
		}

		public static SraTrace GetTraceObject(string name)
		{
			return new SraTrace(name);
		}

		// Information
		public void TraceI(string format, params object[] args)
		{
			Write("I", format, args);
		}

		// Verbose
		public void TraceV(string format, params object[] args)
		{
			Write("V", format, args);
		}

		// Error
		public void TraceE(string format, params object[] args)
		{
			Write("E", format, args);
		}

		// Exception
		public void TraceX(Exception e)
		{
			Write("X", "{0}", new object[] { e });
		}

		private void Write(string level, string format, object[] args)
		{
			string text = (args == null || args.Length == 0) ? format : String.Format(format, args);
			string line = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} [{2}] {3} {4}{5}",
				DateTime.Now, m_name, Process.GetCurrentProcess().Id, level, text, Environment.NewLine);
			lock (typeof(SraTrace))
			{
				try
				{
					File.AppendAllText(m_logFile, line);
				}
				catch (Exception)
				{
					// A line that cannot be written (another user's log, say) is dropped
				}
			}
		}
	}
}
