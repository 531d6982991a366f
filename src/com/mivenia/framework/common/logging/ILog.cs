using System;

namespace com.mivenia.framework.common.logging
{
	/// <summary>
	/// The framework's logger: every class holds one from LogManager.GetLogger(typeof(X)).
	/// Disposable, so that a tracer from LogManager.GetTracer can stand in a using block as an ILog.
	/// </summary>
	public interface ILog : IDisposable
	{
		void Trace(string message);
		void Debug(string message);
		void Info(string message);
		void Warn(string message);
		void Error(string message);
	}
}
