using log4net.Core;


namespace log4net.Appender
{
	
	
	/// <summary>
	/// Implement this interface for your own strategies for printing log statements. 
    /// </summary>
    /// <remarks>
    /// Appenders can also implement the <see cref="IOptionHandler"/> interface. Therefore
    /// they would require that the <see cref="M:IOptionHandler.ActivateOptions()"/> method
    /// be called after the appenders properties have been configured.
    /// </remarks>
	public interface IAppender
	{
		/// <summary>
		/// Get or set the name of this appender.
		/// </summary>
		/// <value>The name of the appender.</value>
		/// <remarks>
		/// The name uniquely identifies the appender.
		/// </remarks>
		string Name{ get; set; }
		
        /// <summary>
        /// Close this appender instance. The close method should close 
		/// any resources ({e.g.) output stream,connection) held by the appender.
		/// </summary>
		void Close();

		/// <summary>
        /// Log the logging event in implementation dependent way.
        /// </summary>
        /// <param name="loggingEvent">Event</param>
        void DoAppend(LoggingEvent loggingEvent);
    }
}
