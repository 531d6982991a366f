using System;

namespace EASendMail
{
	/// <summary>
	/// SmtpServer class used to specify smtp servers information
	/// </summary>
	public class SmtpServer 
	{
		/// <summary>
		/// the smtp server address or name
		/// </summary>
		protected string m_server = "";
		/// <summary>
		/// smtp connection ports, default 25.
		/// </summary>
		protected int m_port = 25; //this is default port value.
		/// <summary>
		/// get or set a boolean value indicate whether send Ehlo to exchange server's information
		/// </summary>
		protected bool m_fehlo = false; //Ehlo
		/// <summary>
		/// smtp connect authentication user name
		/// </summary>
		protected string m_user = "";
		/// <summary>
		/// smtp connect authentication password
		/// </summary>
		protected string m_password = "";
		/// <summary>
		/// the Helo domain showed to smtp server after connection
		/// </summary>
		protected string m_heloDomain = MailTools.DefaultHeloDomain();
		/// <summary>
		/// mail from of the email
		/// </summary>
		protected string m_mailfrom = "";
		/// <summary>
		/// the preference for MX record if you are connecting Microsoft Exchange server
		/// </summary>
		protected short m_MXPreference = 0;
		
		/// <summary>
		/// indicate connection type in clear text or ssl connection
		/// </summary>
		protected SmtpConnectType m_connectType = SmtpConnectType.ConnectNormal;

		/// <summary>
		/// indicate the smtp authentication type.
		/// </summary>
		//AuthLogin or plain password
		protected SmtpAuthType m_authType = SmtpAuthType.AuthAuto;
	  
		private SocksProxyProtocol m_socksProxyProtocol =SocksProxyProtocol.Socks5;
		private string m_socksProxyServer = "";
		private int m_socksProxyPort = 1080;
		private string m_socksProxyUser = "";
		private string m_socksProxyPassword = "";

		/// <summary>
		/// constructor SmtpServer with smtp host as parameter
		/// if host includes port, parse and set the port
		/// </summary>
		/// <param name="server">smtp host</param>
		public SmtpServer(string server)
		{
			int nPos = server.LastIndexOf(" ");
			
			if( nPos != -1 )
			{
				Server = server.Substring(0, nPos).Trim();
				try
				{
					Port = Int32.Parse(server.Substring(nPos+1).Trim());
				}
				catch( System.Exception ep)
				{
				}
			}
			else
			{
				Server = server;
			}
		}

		/// <summary>
		/// constructor SmtpServer with smtp host as parameter
		/// </summary>
		/// <param name="server">smtp host</param>
		/// <param name="port">smtp port</param>
		public SmtpServer(string server, int port)
		{
			Server = server;
			m_port = port;
		}

		/// <summary>
		/// convert string to SmtpServer object
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
		public static implicit operator SmtpServer(string v)
        {
            SmtpServer ss = new SmtpServer(v);
            return ss;
        }

		/// <summary>
		/// The socks proxy server
		/// </summary>
		public string SocksProxyServer
		{
			get 
			{ 
				return m_socksProxyServer;
			} 
			set
			{
				m_socksProxyServer = (value == null)?"":value;
			}
		}

		/// <summary>
		/// user/name for socks proxy server
		/// </summary>
		public string SocksProxyUser
		{
			get 
			{ 
				return m_socksProxyUser;
			} 
			set
			{
				m_socksProxyUser = (value == null)?"":value;
			}
		}

		public string SocksProxyPassword
		{
			get 
			{ 
				return m_socksProxyPassword;
			} 
			set
			{
				m_socksProxyPassword = (value == null)?"":value;
			}
		}

		/// <summary>
		/// the sock server protocol
		/// </summary>
		public SocksProxyProtocol ProxyProtocol
		{
			get 
			{ 
				return m_socksProxyProtocol;
			} 
			set
			{
				m_socksProxyProtocol = value;
			}

		}

		/// <summary>
		/// the socks proxy port
		/// </summary>
		public int SocksProxyPort
		{
			get 
			{ 
				return m_socksProxyPort;
			} 
			set
			{
				m_socksProxyPort = value;
			}
		}

		/// <summary>
		/// smtp host or server name/address
		/// </summary>
		public string Server
		{
			get 
			{ 
				return m_server;
			} 
			set
			{
				m_server = (value == null)?"":value;
			}
		}
		/// <summary>
		/// the priority of Microsoft for MX record(exchange server) 
		/// </summary>
		public short MXPreference
		{
			get 
			{ 
				return m_MXPreference;
			} 
			set
			{
				m_MXPreference = value;
			}
		}
		/// <summary>
		/// smtp connection port. 
		/// </summary>
		public int Port
		{
			get 
			{ 
				return m_port;
			} 
			set
			{
				m_port = (value == 0)?25:value;
			}
		}

		/// <summary>
		/// connect type of smtp server, SMTP with SSL, SMTP with TLS
		/// connect in clear text by default
		/// </summary>
		public SmtpConnectType ConnectType
		{
			get 
			{ 
				return m_connectType;
			} 
			set
			{
				m_connectType = value;
			}
		}

		/// <summary>
		/// authentication type. this value indicate using AUTH login
		/// or CRAM-MD5 or Plain etc.
		/// </summary>
		public SmtpAuthType AuthType
		{
			get
			{
				return m_authType;
			}
			set
			{
				m_authType = value;
			}
		}

		/// <summary>
		/// indicate whether to send ehlo command to exchange server's information
		/// </summary>
		public bool EHLO
		{
			get
			{
				return m_fehlo;
			}
			set
			{
				m_fehlo = value;
			}
		}
		
		/// <summary>
		/// user for authentication when connecting smtp server in clear text
		/// or with ssl
		/// </summary>
		public string User
		{
			get
			{
				return m_user;
			}
			set
			{
				m_user = (value == null)?"":value;
			}
		}

		/// <summary>
		/// the password for authentication when connecting smtp server in clear text
		/// or with ssl
		/// </summary>
		public string Password
		{
			get
			{
				return m_password;
			}
			set
			{
				m_password =(value == null)?"":value;
			}
		}

		/// <summary>
		/// the default machine name when connecting server
		/// </summary>
		public string HeloDomain
		{
			get
			{
				return m_heloDomain;
			}
			set
			{
				m_heloDomain =(value == null)?"":value;
			}
		}

		/// <summary>
		/// mail address the server acceptted to send email for the mail account
		/// that requires authentication
		/// </summary>
		public string MailFrom
		{
			get
			{
				return m_mailfrom;
			}
			set
			{
				m_mailfrom = (value == null)?"":value;
			}
		}

		/// <summary>
		/// copy properties of this object and retrun a copy
		/// </summary>
		/// <returns>copy of the object</returns>
		public SmtpServer Copy()
		{
			SmtpServer oCopy = new SmtpServer(Server);
			oCopy.User = User;
			oCopy.Port = Port;
			oCopy.Password = Password;
			oCopy.MailFrom = MailFrom;
			oCopy.ConnectType = ConnectType;
			oCopy.AuthType = AuthType;
			oCopy.EHLO = EHLO;
			oCopy.MXPreference = MXPreference;
			oCopy.HeloDomain = HeloDomain;
			oCopy.SocksProxyServer = SocksProxyServer;
			oCopy.SocksProxyPort = SocksProxyPort;
			oCopy.SocksProxyUser = SocksProxyUser;
			oCopy.SocksProxyPassword = SocksProxyPassword;
			oCopy.ProxyProtocol = ProxyProtocol;
			return oCopy;
		}


		/// <summary>
		/// export the well readable string for debug purpose
		/// </summary>
		/// <returns></returns>
		public string ToConversationString()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			builder.Append(String.Format("Server: {0}\r\n", Server)); 
			builder.Append(String.Format("Port: {0}\r\n", Port));

			builder.Append(String.Format("ConnectType: {0}\r\n", ConnectType));
			builder.Append(String.Format("AuthType: {0}\r\n", AuthType));
			builder.Append(String.Format("User: {0}\r\n", User)); 
			builder.Append(String.Format("Password: {0}\r\n", Password));
			builder.Append(String.Format("EHLO: {0}\r\n", EHLO));
			builder.Append(String.Format("HeloDomain: {0}\r\n", HeloDomain)); 
			builder.Append(String.Format("MailFrom: {0}\r\n", MailFrom)); 
			builder.Append(String.Format("SocksProxyServer: {0}\r\n", SocksProxyServer)); 
			builder.Append(String.Format("SocksProxyPort: {0}\r\n", SocksProxyPort)); 
			builder.Append(String.Format("SocksProxyUser: {0}\r\n", SocksProxyUser)); 
			builder.Append(String.Format("SocksProxyPassword: {0}\r\n", SocksProxyPassword));
			builder.Append(String.Format("ProxyProtocol: {0}\r\n", ProxyProtocol)); 
			return builder.ToString();
		} 		
	}
}
