using System;

namespace EASendMail
{
	/// <summary>
	/// SmtpServerException class for returning SMTP protocol exception
	/// </summary>
	public class SmtpServerException : Exception
	{
		/// <summary>
		/// Error code return by SMTP server
		/// </summary>
		protected string m_errorCode = "";
		/// <summary>
		/// Error message return by SMTP server
		/// </summary>
		protected string m_errorMessage = "";
		/// <summary>
		/// SMTP server
		/// </summary>
		protected SmtpServer m_server = null;
		/// <summary>
		/// Previous SMTP command
		/// </summary>
		protected string m_previousCommand = "";
		/// <summary>
		/// SMTP conversation
		/// </summary>
		protected string m_smtpConversation = "";

		/// <summary>
		/// Constructor for setting error code and message
		/// </summary>
		/// <param name="errorCode">error code</param>
		/// <param name="errorMessage">error message</param>
		public SmtpServerException(string errorCode, string errorMessage)
		{
			m_errorCode = errorCode;
			m_errorMessage = errorMessage;
		}

		/// <summary>
		/// Error code return by SMTP server
		/// </summary>
		public string ErrorCode
		{
			get
			{
				return m_errorCode;
			}
			set
			{
				m_errorCode = value;
			}
		}

		/// <summary>
		/// error message
		/// </summary>
		public override string Message
		{
			get 
			{ 
				return m_errorMessage;
			}
		}

		/// <summary>
		/// Error message return by SMTP server
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return m_errorMessage;
			}
			set
			{
				m_errorMessage = value;
			}
		}

		/// <summary>
		/// Previous SMTP command
		/// </summary>
		public string PreviousCommand
		{
			get
			{
				return m_previousCommand;
			}
			set
			{
				m_previousCommand = value;
			}
		}

		/// <summary>
		/// SMTP server
		/// </summary>
		public SmtpServer Server
		{
			get
			{
				return m_server;
			}
			set
			{
				m_server = value;
			}
		}

		/// <summary>
		/// SMTP conversation
		/// </summary>
		public string SmtpConversation
		{
			get
			{
				return m_smtpConversation;
			}
			set
			{
				m_smtpConversation = value;
			}
		}
	}
}
