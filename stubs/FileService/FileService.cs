// Stand-in for the generated SOAP client (FileService) of the maker's licence and update web service.
// That server can't be had here: every call is refused as by an unreachable server (WebException,
// ConnectFailure). No network is used.
namespace com.mivenia.framework.common.web.org.homeunix.mivenia
{
	using System;
	using System.ComponentModel;
	using System.Net;

	public class FileService : Component
	{
		public string Url { get; set; }

		public int Timeout { get; set; }

		public IWebProxy Proxy { get; set; }

		public int HasNewVersions(string vorname, string name, bool isDemo)
		{
			throw Refused();
		}

		public string GetUserLicenseKey(string vorname, string name, string email)
		{
			throw Refused();
		}

		public bool SendVerificationCode(string vorname, string name, string email)
		{
			throw Refused();
		}

		public string GetEmailVerificationCode(string vorname, string name, string email)
		{
			throw Refused();
		}

		private WebException Refused()
		{
			return new WebException("Unable to connect to the remote server " + Url, WebExceptionStatus.ConnectFailure);
		}
	}
}
