using System;
using System.Threading;

namespace EASendMail
{
	/// <summary>
	/// Sends a batch of mails on up to maxThreads threads, each mail through its own
	/// SmtpClient; mail i goes through servers[i] (the servers repeat when there are fewer;
	/// no servers means direct sending to the recipient's MX).
	/// </summary>
	internal class BatchSender
	{
		public delegate void OnBatchSendMailEventHandler(object sender, SmtpServer server, SmtpMail mail, Exception ep, ref bool cancel);

		public event OnBatchSendMailEventHandler OnBatchSendMail;

		/// <summary>
		/// local end point the clients bind to
		/// </summary>
		public System.Net.EndPoint m_endpoint = null;

		private int m_maxThreads;
		private SmtpServer[] m_servers;
		private SmtpMail[] m_mails;
		private int m_next = -1;
		private volatile bool m_cancel = false;

		public BatchSender(int maxThreads, SmtpServer[] servers, SmtpMail[] mails)
		{
			m_maxThreads = maxThreads;
			m_servers = servers;
			m_mails = mails;
		}

		/// <summary>
		/// Sends all mails and returns when done or cancelled
		/// </summary>
		public void Send()
		{
			Thread[] threads = new Thread[Math.Min(m_maxThreads, m_mails.Length)];
			for (int i = 0; i < threads.Length; i++)
			{
				threads[i] = new Thread(new ThreadStart(SendNext));
				threads[i].IsBackground = true;
				threads[i].Start();
			}
			foreach (Thread thread in threads)
				thread.Join();
		}

		private void SendNext()
		{
			int index;
			while (!m_cancel && (index = Interlocked.Increment(ref m_next)) < m_mails.Length)
			{
				SmtpServer server = (m_servers == null || m_servers.Length == 0) ? null : m_servers[index % m_servers.Length];
				SmtpClient smtp = new SmtpClient();
				smtp.BindEndPoint = m_endpoint;
				Exception error = null;
				try
				{
					smtp.SendMail(server, m_mails[index]);
				}
				catch (Exception ep)
				{
					smtp.Close();
					error = ep;
				}

				bool cancel = false;
				if (OnBatchSendMail != null)
					OnBatchSendMail(smtp, server, m_mails[index], error, ref cancel);
				if (cancel)
					m_cancel = true;
			}
		}
	}
}
