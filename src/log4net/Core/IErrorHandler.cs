using System;

namespace log4net.Core {
	/// <summary>
	/// Appenders may delegate their error handling to an <see cref="IErrorHandler"/>.
	/// </summary>
	/// <remarks>
    /// <para>
    /// Error handling is a particularly tedious to get right because by
    /// definition errors are hard to predict and to reproduce.
    /// </para>
    /// <para>
    /// Please take the time to contact the developers of log4net if you have
    /// any suggestions for improvement. It will make your and other people's
    /// logging life that much easier.
    /// </para>
	/// </remarks>
	public interface IErrorHandler {
		/// <summary>
		/// Handles the error and associated information.
		/// </summary>
		/// <param name="message">The message associated with the error.</param>
		/// <param name="e">The exception that was thrown when the error occurred.</param>
		/// <param name="errorCode">The error code associated with the error.</param>
		void Error(string message, Exception e, ErrorCode errorCode);

		/// <summary>
		/// Handles the error and associated information.
		/// </summary>
		/// <param name="message">The message associated with the error.</param>
		/// <param name="e">The exception that was thrown when the error occurred.</param>
		void Error(string message, Exception e);

		/// <summary>
		/// Handles the error and associated information.
		/// </summary>
		/// <param name="message">The message associated with the error.</param>
		void Error(string message);
	}
}
