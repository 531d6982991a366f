using System;

namespace EASendMail
{
	/// <summary>
	/// SmtpTerminatedException class for operation cancel exception
	/// </summary>
	public class SmtpTerminatedException : Exception
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SmtpTerminatedException()
		{
		}

		/// <summary>
		/// Terminated error message
		/// </summary>
		public override string Message
		{
			get
			{
				return ("Operation was cancelled!");
			}
		}
	}
}
