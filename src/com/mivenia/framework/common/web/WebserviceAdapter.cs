namespace com.mivenia.framework.common.web
{
	using System;
	using System.Net;
	using com.mivenia.framework.common.logging;
	using com.mivenia.framework.common.web.org.homeunix.mivenia;

	/// <summary>
	/// Facade over the licence and update web service (SOAP client <see cref="FileService"/>).
	/// A service that can't be reached gives the documented answers: -1 for no update information,
	/// "LEER" for no licence key and no verification code; asked for a verification mail, it throws.
	/// </summary>
	public class WebserviceAdapter
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(WebserviceAdapter));

		private readonly FileService _service = new FileService();
		private readonly bool _isDemo;

		public WebserviceAdapter(string url, string proxy, bool useProxy, string proxyUser, string proxyPassword, int timeout, bool isDemo, string vorname, string name)
			: this(url, proxy, useProxy, proxyUser, proxyPassword, timeout, isDemo, vorname, name, null)
		{
		}

		public WebserviceAdapter(string url, string proxy, bool useProxy, string proxyUser, string proxyPassword, int timeout, bool isDemo, string vorname, string name, string email)
		{
			using (LogManager.GetTracer(_logger))
			{
				_service.Url = url;
				_service.Timeout = timeout;
				if (useProxy && !string.IsNullOrEmpty(proxy))
				{
					WebProxy webProxy = new WebProxy(proxy, true);
					webProxy.Credentials = new NetworkCredential(proxyUser, proxyPassword);
					_service.Proxy = webProxy;
				}
				_isDemo = isDemo;
				Vorname = vorname;
				Name = name;
				Email = email;
			}
		}

		public string Vorname { get; set; }

		public string Name { get; set; }

		public string Email { get; set; }

		/// <summary>Number of newer versions; -1 when the service gives no information.</summary>
		public int HasNewVersions()
		{
			using (LogManager.GetTracer(_logger))
			{
				try
				{
					return _service.HasNewVersions(Vorname, Name, _isDemo);
				}
				catch (Exception ex)
				{
					_logger.Error("Webservice " + _service.Url + ": " + ex.Message);
					return -1;
				}
			}
		}

		/// <summary>The user's licence key; "LEER" when there is none.</summary>
		public string GetUserLicenseKey()
		{
			using (LogManager.GetTracer(_logger))
			{
				try
				{
					string key = _service.GetUserLicenseKey(Vorname, Name, Email);
					return string.IsNullOrEmpty(key) ? "LEER" : key;
				}
				catch (Exception ex)
				{
					_logger.Error("Webservice " + _service.Url + ": " + ex.Message);
					return "LEER";
				}
			}
		}

		/// <summary>Asks the service to mail a verification code to <see cref="Email"/>; a service that can't be
		/// reached throws, as the registration page expects.</summary>
		public bool SendVerificationCode()
		{
			using (LogManager.GetTracer(_logger))
			{
				return _service.SendVerificationCode(Vorname, Name, Email);
			}
		}

		/// <summary>The verification code the service mailed; null when there is none.</summary>
		public string GetEmailVerificationCode()
		{
			using (LogManager.GetTracer(_logger))
			{
				try
				{
					return _service.GetEmailVerificationCode(Vorname, Name, Email);
				}
				catch (Exception ex)
				{
					_logger.Error("Webservice " + _service.Url + ": " + ex.Message);
					return null;
				}
			}
		}
	}
}
