/*
 * Collects trace lines in memory between StartTracing and EndTracing, then appends the whole
 * buffer to a file in one write when tracing ends. Shared static flags gate recording: nothing is
 * kept before a start with a non-empty code, while suspended, or for a code not found in the
 * configured code string unless that string is "All". Each line is timestamp;context;text, and a
 * line identical to the previous one is dropped. The Trace helpers differ only in where the
 * context comes from: given directly, from a MethodBase, or from the caller's stack frame.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace TrackPLAN.BusinessComponents.Helpers
{
	internal static class TracingHelper
	{
		private static bool _started = false;
		private static bool _suspended = false;
		private static string _traceCode;
		private const string TraceLineFormat = "{0};{1};{2}";
		private static string _lastTraceLine = string.Empty;

		private static string _filename;
		private static StringBuilder _buffer;

		#region Methods (Handle)
		
		public static void StartTracing(string filename, string traceCode)
		{
			// A second start while running is ignored, so the first file name and code stay in
			// force.
			if (!_started && !string.IsNullOrEmpty(traceCode))
			{
				_traceCode = traceCode;
				_filename = filename;
				_buffer = new StringBuilder();

				// Called before _started is set, through AddTrace directly, so the banner bypasses
				// the code filter.
				AddTrace("==================", "Tracing started");
				_started = true;
				_suspended = false;
			}
		}

		public static void EndTracing()
		{
			if (_started)
			{
				AddTrace("==================", "Tracing ended");

				// The true argument appends, so successive sessions accumulate in the same file.
				StreamWriter file = new StreamWriter(_filename, true);
				file.Write(_buffer.ToString());
				file.Close();
				
				_suspended = false;
				_started = false;								
			}
		}

		public static void SuspendTracing()
		{
			if (_started)
			{
				_suspended = true;
			}
		}

		public static void ResumeTracing()
		{
			if (_started)
			{
				_suspended = false;
			}
		}
		
		#endregion

		#region Methods (Trace)

		public static void Trace(string traceCode, string traceContext, string traceText)
		{
			if (IsTraceAllowed(traceCode))
				AddTrace(traceContext, traceText);
		}

		public static void TraceMethod(string traceCode, MethodBase method, string traceText)
		{
			if (IsTraceAllowed(traceCode))
				AddTrace(GetMethodContext(method), traceText);
		}

		public static void TraceClassMethod(string traceCode, string traceText)
		{
			if (IsTraceAllowed(traceCode))
				TraceMethod(traceCode, GetStackMethod(2), traceText);
		}

		public static void TraceConstructor(string traceCode, string traceText)
		{
			if (IsTraceAllowed(traceCode))
				TraceMethod(traceCode, GetStackMethod(2), traceText);
		}

		public static void TraceProperty(string traceCode, string traceText)
		{
			if (IsTraceAllowed(traceCode))
				TraceMethod(traceCode, GetStackMethod(2), traceText);
		}

		#endregion

		#region Methods (functions)

		private static bool IsTraceAllowed(string traceCode)
		{
			// Matching is by substring, so a configured code "Layout,Track" allows "Track" and
			// also "Lay".
			return _started && !_suspended && (_traceCode.Contains(traceCode) || _traceCode == "All");
		}

		private static void AddTrace(string traceContext, string traceText)
		{
			var traceLine = string.Format(TraceLineFormat, DateTime.Now.ToString(), traceContext, traceText);
			// The timestamp is part of the line, so only repeats printed with the same timestamp
			// are suppressed.
			if (traceLine != _lastTraceLine)
			{
				_buffer.AppendLine(traceLine);
				_lastTraceLine = traceLine;
			}
		}

		public static MethodBase GetStackMethod(int frameIndex)
		{
			StackTrace stackTrace = new StackTrace();
			return stackTrace.GetFrame(frameIndex).GetMethod();
		}

		private static string GetMethodContext(MethodBase method)
		{ 
			return string.Format("{0}.{1}", method.ReflectedType.FullName, method.Name);
		}
		
		#endregion
	}
}
