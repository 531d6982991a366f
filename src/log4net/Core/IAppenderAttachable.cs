using log4net.Appender;

namespace log4net.Core
{
	/// <summary>
	/// Interface for attaching appenders to objects.
	/// </summary>
	/// <remarks>
	/// Interface for attaching, removing and retrieving appenders.
	/// </remarks>
	public interface IAppenderAttachable
	{
		/// <summary>
		/// Attaches an appender.
		/// </summary>
		/// <param name="appender">The appender to add.</param>
		void AddAppender(IAppender appender);

		/// <summary>
		/// Gets all attached appenders. Returns <c>null</c> if there are no attached 
		/// appenders.
		/// </summary>
		/// <value>
		/// A collection of attached appenders, or <c>null</c> if there
        /// are no attached appenders.
		/// </value>
		AppenderCollection Appenders { get; }
		
        /// <summary>
		/// Gets an attached appender with the specified name.
		/// </summary>
		/// <param name="name">The name of the appender to get</param>
		/// <remarks>
		/// Gets the appender by name.
		/// </remarks>
		/// <returns>The appender with the name specified, or <c>null</c> if no appender with the
		/// specified name is found.</returns>
		IAppender GetAppender(string name);
		
        /// <summary>
		/// Removes all attached appenders.
		/// </summary>
		void RemoveAllAppenders();
		
        /// <summary>
		/// Removes the specified appender from the list of attached appenders.
		/// </summary>
		/// <returns>The appender removed from the list</returns>
		IAppender RemoveAppender(IAppender appender);

		/// <summary>
		/// Removes the appender with the specified name from the list of appenders.
		/// </summary>
		/// <param name="name">The name of the appender to remove.</param>
		/// <remarks>
		/// Removes the appender with the specified name from the list of appenders.
		/// </remarks>
		/// <returns>The appender removed from the list</returns>
		IAppender RemoveAppender(string name);
	}
}
