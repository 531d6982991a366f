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

	public class DumpCompletedEventArgs : AsyncCompletedEventArgs
	{
		public DumpCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class GetVersionsCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetVersionsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class HasNewVersionsCompletedEventArgs : AsyncCompletedEventArgs
	{
		public HasNewVersionsCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class GetUserLicenseKeyCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetUserLicenseKeyCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class GetEmailVerificationCodeCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetEmailVerificationCodeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class GetUsersCompletedEventArgs : AsyncCompletedEventArgs
	{
		public GetUsersCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}

	public class SendVerificationCodeCompletedEventArgs : AsyncCompletedEventArgs
	{
		public SendVerificationCodeCompletedEventArgs(Exception error, bool cancelled, object userState) : base(error, cancelled, userState) { }
	}
}
