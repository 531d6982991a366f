using System;
using log4net.Core;

namespace com.mivenia.framework.common.logging
{
	/// <summary>
	/// Wraps a log4net logger; each message is indented by the current trace depth.
	/// Trace messages are only written while LogManager.IsTraceEnabled.
	/// </summary>
	public class Logger : ILog
	{
		private readonly log4net.ILog _log;

		public Logger(log4net.ILog log)
		{
			_log = log;
		}

		public void Trace(string message)
		{
			if(LogManager.IsTraceEnabled)
			{
				_log.Logger.Log(typeof(Logger), Level.Trace, LogManager.Indentation + message, null);
			}
		}

		public void Debug(string message)
		{
			_log.Debug(LogManager.Indentation + message);
		}

		public void Info(string message)
		{
			_log.Info(LogManager.Indentation + message);
		}

		public void Warn(string message)
		{
			_log.Warn(LogManager.Indentation + message);
		}

		public void Error(string message)
		{
			_log.Error(LogManager.Indentation + message);
		}

		public void Dispose()
		{
		}
	}
}
