using log4net.Core;

namespace log4net.Appender
{
	/// <summary>
	/// Interface for bulk logging. Internal interface for log4net.
	/// </summary>
	public interface IBulkAppender: IAppender {
		void DoAppend(LoggingEvent[] loggingEvents);
	}
}
