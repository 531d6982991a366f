using System;

namespace EASendMail
{
	/// <summary>
	/// ProxyServerException class for proxy server protocol exception
	/// </summary>
	public class ProxyServerException : Exception
	{
		/// <summary>
		/// Error code
		/// </summary>
		protected int m_errorCode = 0;
		/// <summary>
		/// Error message
		/// </summary>
		protected string m_errorMessage = "";

		/// <summary>
		/// Constructor for setting ErrorCode and ErrorMessage
		/// </summary>
		/// <param name="errorCode">error code</param>
		/// <param name="errorMessage">error message</param>
		public ProxyServerException(int errorCode, string errorMessage)
		{
			m_errorCode = errorCode;
			m_errorMessage = errorMessage;
		}

		/// <summary>
		/// Error code return by proxy server 
		/// </summary>
		public int ErrorCode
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
		/// Message
		/// </summary>
		public override string Message
		{
			get 
			{ 
				return m_errorMessage;
			}
		}

		/// <summary>
		/// Error message return by proxy server.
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
	}
}
