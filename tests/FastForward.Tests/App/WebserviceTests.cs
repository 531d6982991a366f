/*
 * Points a web service adapter at a local address where no service answers, and checks each call's
 * failure result: -1, a fixed text, a WebException or null.
 */
using System.Net;
using com.mivenia.framework.common.web;
using Xunit;

namespace FastForward.Tests.App
{
	public class WebserviceTests
	{
		[Fact]
		public void UnreachableServiceGivesTheDocumentedAnswers()
		{
			var adapter = new WebserviceAdapter("http://127.0.0.1:9/update.asmx", "", false, "", "", 1000, true, "Erika", "Mustermann", "erika@example.org");

			Assert.Equal(-1, adapter.HasNewVersions());
			Assert.Equal("LEER", adapter.GetUserLicenseKey());
			Assert.Throws<WebException>(() => adapter.SendVerificationCode());
			Assert.Null(adapter.GetEmailVerificationCode());
		}
	}
}
