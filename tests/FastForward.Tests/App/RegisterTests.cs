/*
 * Drives the registration page of the main window while no licence service can be reached, and
 * checks that every step is refused. Asking for a verification code reports an unreachable web
 * service. A typed code and a typed key are both marked invalid. The buttons that depend on them
 * stay disabled, and the settings stay in demo mode. Finally, the link beside the sender address
 * moves focus to the sender field of the main window.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using com.mivenia.FastForward.Dialogs.Main;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using Xunit;

namespace FastForward.Tests.App
{
	/// <summary>
	/// Tests in the same xUnit collection never run in parallel, so the windows and the dialog
	/// manager singleton are not shared between concurrent tests.
	/// </summary>
	[Collection("WinForms")]
	public class RegisterTests
	{
		[Fact]
		public void AnyKeyIsRefusedAndTheProgramStaysTheDemoVersion()
		{
			using (Hauptdialog main = DiagnoseTests.MainWindow())
			{
				IEinstellungenDTOService einstellungen = DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
				einstellungen.TO_Einstellungen.MailFromAddress = "erika@example.org";
				Assert.True(((IDialogWechselService)main).Dialogwechsel(DialogManager.Dialoge.Registrieren.ToString()));
				DialogBase page = DialogManager.Instanz.CurrentDialog;
				DiagnoseTests.Find<TextBox>(page, "_txtVorname").Text = "Erika";
				DiagnoseTests.Find<TextBox>(page, "_txtName").Text = "Mustermann";

				// the licence service refuses: it is reported, no verification mail, no code that matches
				Assert.Contains(DiagnoseTests.Boxes(DiagnoseTests.Find<Button>(page, "_btnGetEmailVerificationCode").PerformClick),
					t => t.StartsWith("Webservice nicht erreichbar: "));
				// the progress box the click opened is closed with the report
				Assert.DoesNotContain(Application.OpenForms.OfType<dlgProgressMessage>(), f => f.Visible);
				TextBox code = DiagnoseTests.Find<TextBox>(page, "_txtEmailVerificationCode");
				code.Text = "7311-4t4b1d5";
				// The code is checked as soon as the text changes, and the result is stored in the
				// control's Tag as an error text; the key below gets a warning text instead.
				Assert.Equal("Der Bestätigungscode ist nicht gültig.", ((IControlInfo)code.Tag).ErrorText);
				Assert.False(DiagnoseTests.Find<Button>(page, "_btnGetLicenseCode").Enabled);

				TextBox key = DiagnoseTests.Find<TextBox>(page, "_txtLicenseKey");
				key.Text = "FF05-3A7C-91D2-44E0";
				Assert.Equal("Der Lizenzschlüssel ist nicht gültig.", ((IControlInfo)key.Tag).WarningText);
				Assert.False(DiagnoseTests.Find<Button>(page, "_btnFreischalten").Enabled);
				Assert.True(einstellungen.IsDemo);

				// the link beside the sender address shows it on the settings page
				typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(DiagnoseTests.Find<LinkLabel>(page, "_lblEmail_Settings_Info"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
				// LinkLabel has no public way to raise a click, so the protected OnLinkClicked
				// above is invoked by reflection. The sender field is looked up from the main
				// window, not the page, because it sits on another page.
				Assert.True(DiagnoseTests.Find<TextBox>(main, "_txtEmailSender").Focused);
			}
		}
	}
}
