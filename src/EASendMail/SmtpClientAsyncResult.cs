using System;
using System.Threading;

namespace EASendMail
{
	/// <summary>
	/// SmtpClientAsyncResult class
	/// </summary>
	public class SmtpClientAsyncResult : IAsyncResult
	{
		/// <summary>
		/// ManualResetEvent class instantiate
		/// </summary>
		protected internal ManualResetEvent m_waitHandle = new ManualResetEvent(false);

		/// <summary>
		/// SmtpClient object
		/// </summary>
		protected internal SmtpClient m_smtp = new SmtpClient();
		/// <summary>
		/// AsyncCallback event handler
		/// </summary>
		protected event AsyncCallback m_callback;

		/// <summary>
		/// internal state AsyncState
		/// </summary>
		protected internal object m_state = null;

		/// <summary>
		/// exception, use EndSendMail to check if there is any exception.
		/// </summary>
		protected internal Exception m_error = null;

		/// <summary>
		/// mail body data
		/// </summary>
		protected internal byte[] m_data = null;

		/// <summary>
		/// from address
		/// </summary>
		protected MailAddress m_from = null;

		/// <summary>
		/// recipients addresses
		/// </summary>
		protected AddressCollection m_recipients = null;

		/// <summary>
		/// SMTP server for sending email
		/// </summary>
		protected SmtpServer m_server = null;

		/// <summary>
		/// Complete or not
		/// </summary>
		protected bool m_completed = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="data">mail body data</param>
		/// <param name="from">from addresss</param>
		/// <param name="recipients">a list of recipients addresses</param>
		/// <param name="server">SMTP server used for sending email</param>
		/// <param name="callback">AsyncCallback delegate event</param>
		/// <param name="state">Internal state for AsyncState</param>
		public SmtpClientAsyncResult(byte[] data,
			MailAddress from,
			AddressCollection recipients,
			SmtpServer server,
			AsyncCallback callback,
			object state)
		{
			m_server = server;
			m_from = from.Copy();
			m_recipients = recipients;
			m_data = data;
			m_state = state;
			m_callback = callback;
		}

		/// <summary>
		/// Recipients
		/// </summary>
		public AddressCollection Recipients
		{
			get
			{
				return m_recipients.Copy();
			}
		}

		/// <summary>
		/// thread procedure
		/// </summary>
		protected internal void ThreadProc()
		{
			try
			{
				if( m_recipients.Count == 0 )
				{
					throw new Exception("No recipient found!");
				}

				if( null == m_server || m_server.Server.Length == 0 )
				{
					m_smtp._Connect(m_recipients[0] as MailAddress, m_server);
				}
				else
				{
					m_smtp.Connect(m_server);
				}

				m_smtp.SendMail(m_data, m_from, m_recipients);
				m_smtp.Quit();

				m_completed = true;
				m_waitHandle.Set();
			}
			catch( Exception ep )
			{
				m_error = ep;
				m_smtp.Close();
				m_completed = true;
				m_waitHandle.Set();
			}

			if( m_callback != null )
			{
				m_callback(this);
			}
		}

		/// <summary>
		/// Underlying SmtpClient instance
		/// </summary>
		public SmtpClient SmtpClientInstance
		{
			get
			{
				return m_smtp;
			}
		}

		/// <summary>
		/// User state passed from BeginSendMail method
		/// </summary>
		public object AsyncState
		{
			get
			{
				return m_state;
			}
		}

		/// <summary>
		/// Use for retrieving ManualResetEvent object underlying implementation
		/// </summary>
		public System.Threading.WaitHandle AsyncWaitHandle
		{
			get
			{
				return m_waitHandle;		
			}
		}

		/// <summary>
		/// Never Synchronously, always return false
		/// </summary>
		public bool CompletedSynchronously
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Completed or not
		/// </summary>
		public bool IsCompleted
		{
			get
			{
				return m_completed;
			}
		}
	}
}
