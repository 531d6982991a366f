/*
 * Event handlers for the settings dialog's mail, update-service and proxy controls. Most of them
 * first call EndEdit on miveniaBindingSource1, so the values typed into the controls are in
 * _serviceEinstellungenDto.TO_Einstellungen before they are read. The mail test depends on
 * SaveDialog having run first, because it reads the sender and recipient from _settings, which
 * SaveDialog fills from the DTO. Results and errors go to the user through _messageService boxes.
 */
using System;
using System.Windows.Forms;
using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.common.web;


namespace com.mivenia.FastForward.Dialogs.Einstellungen
{
	/// <summary>
	/// Einstellungsdialog
	/// </summary>
	public partial class dlgEinstellungen : CheckDirtyDialog
	{
		/// <summary>
		/// Limits the number of elements per mail to 1 when RestrictDemoVersion returns true. For
		/// example, if the user picks 5, EndEdit puts 5 into the DTO, the check resets it to 1, and
		/// Refresh shows 1 in the combo again.
		/// </summary>
		private void _cbAnzahlElementeProMail_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Commits the combo's new value into the DTO first; without this the check below
				// would compare the previous value.
				miveniaBindingSource1.EndEdit();
				if (_serviceEinstellungenDto.TO_Einstellungen.AnzahlElementeProEmail > 1
					&& this.GetService<IFastForwardCommonFunctionsService>().RestrictDemoVersion())
				{
					_serviceEinstellungenDto.TO_Einstellungen.AnzahlElementeProEmail = 1;
					// Refresh pushes the corrected value back to the control, and the second
					// EndEdit commits the bound state again.
					this.miveniaBindingSource1.Refresh();
					this.miveniaBindingSource1.EndEdit();
				}
			}
		}

		private void _chkUseProxy_CheckedChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// The proxy group is enabled exactly while the checkbox is checked, including when
				// _btnSetStandard_Click unchecks it in code.
				_groupProxy.Enabled = _chkUseProxy.Checked;
			}
		}

		private void _txtUpdateServiceProxy_TextChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
			}
		}

		private void _txtUpdateServiceProxyKennung_TextChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
			}
		}

		private void _txtUpdateServiceProxyPasswort_TextChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
			}
		}

		private void _txtUpdateServiceProxyPasswort_WDH_TextChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
			}
		}

		/// <summary>
		/// Sends a test mail only after three checks pass in order: the binding source has no
		/// errors, a recipient is set, and SaveDialog succeeds.
		/// </summary>
		private void _btnTestMailserverSettings_Click(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				this.miveniaBindingSource1.EndEdit();
				if (this.miveniaBindingSource1.HasErrors)
				{
					_messageService.ShowErrorBox_Plain("Fehler", "Die Ansicht enthält Fehler!" + Environment.NewLine + "Die Email konnte nicht versendet werden!");
				}
				else
				{
					// A null recipient and an empty recipient are both rejected before anything is
					// saved.
					if ( (_serviceEinstellungenDto.TO_Einstellungen.MailReceipientAddress == null)
						|| (_serviceEinstellungenDto.TO_Einstellungen.MailReceipientAddress.Length == 0) )
					{
						_messageService.ShowErrorBox("Fehler", "Bitte geben Sie einen Email Empfänger an.");
					}
					else
					{
						// SaveDialog copies the DTO into _settings and reconfigures the mailer, so
						// the addresses read from _settings below are the ones just entered.
						if (SaveDialog())
						{
							try
							{
								Mailer.SendEmail( _settings.MailFromAddress,
									_settings.MailReceipientAddress,
									"Test Nachricht",
									"Dies ist eine Testnachricht." );
								_messageService.ShowInfoBox_Plain("Hinweis", "Email von:" + _settings.MailFromAddress + Environment.NewLine + "an: " + _settings.MailReceipientAddress);
							}
							catch (Exception ex)
							{
								// Any exception from the send is caught and its message is shown,
								// so a failed test leaves the dialog open with the settings
								// already saved.
								_messageService.ShowErrorBox_Plain("Fehler",
									"Email konnte nicht gesendet werden:" + Environment.NewLine
									+ "(Haben Sie die Beta Version?):" + Environment.NewLine
									+ ex.Message.ToString());
							}
						}
						else
						{
							_messageService.ShowErrorBox_Plain("Fehler", "Ansicht enthält Fehler!" + Environment.NewLine + "Fehler:");
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the settings, then builds a WebserviceAdapter from the update-service URL, proxy,
		/// credentials, timeout and licensee name in the DTO, and calls HasNewVersions to see
		/// whether the service answers.
		/// </summary>
		private void _btnTestServiceSettings_Click(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				miveniaBindingSource1.EndEdit();
				if (this.SaveDialog())
				{
					if (miveniaBindingSource1.HasErrors)
					{
						_messageService.ShowErrorBox_Plain("Fehler", "Die Ansicht enthält Fehler!" + Environment.NewLine + "Es kann nicht geprüft werden, ob neue Service Updates vorhanden sind!");
					}
					else
					{
						// The progress box is shown before the HasNewVersions call and hidden
						// right after it returns.
						_messageService.ShowProgress("Bitte warten ...", "Teste Webservice...");
						WebserviceAdapter wa = new WebserviceAdapter(_serviceEinstellungenDto.TO_Einstellungen.UpdateService,
							_serviceEinstellungenDto.TO_Einstellungen.UpdateServiceProxy,
							_serviceEinstellungenDto.TO_Einstellungen.UseUpdateServiceProxy,
							_serviceEinstellungenDto.TO_Einstellungen.UpdateServiceProxyKennung,
							_serviceEinstellungenDto.TO_Einstellungen.UpdateServiceProxyPasswort,
							_serviceEinstellungenDto.TO_Einstellungen.TimeoutWebservice,
							true,
							_serviceEinstellungenDto.TO_Einstellungen.Lizenznehmer_Vorname,
							_serviceEinstellungenDto.TO_Einstellungen.Lizenznehmer_Name);
						int serviceVersion = wa.HasNewVersions();

						_messageService.HideProgressBox();

						// Any result other than -1 counts as reachable. For example, 0 or 3 both
						// show the success box, while -1 shows no message from this handler.
						if ( ! ( serviceVersion == -1 ) )
						{
							_messageService.ShowInfoBox_Plain( "Erfolgreich", "Der Webservice ist erreichbar: " + _serviceEinstellungenDto.TO_Einstellungen.UpdateService);
						}
					}
				}
			}
		}

		private void _txtEmpfaengerAdresse_TextChanged(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// The link label mirrors the recipient text box and shows "(Keine)" when the box
				// is empty.
				this._lblEmail_Setting_Receiver.Text = this._txtEmpfaengerAdresse.Text;
				if (_lblEmail_Setting_Receiver.Text.Length == 0)
				{
					_lblEmail_Setting_Receiver.Text = "(Keine)";
				}
			}
		}

		private void _lblEmail_Setting_Receiver_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Clicking the recipient link moves the focus to the recipient text box, found by
				// its control name.
				this.FocusControl("_txtEmpfaengerAdresse");
			}
		}

		private void _btnGetOutlookSender_Click(object sender, System.EventArgs e)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Reads MailSenderName from outlookAdapter and only displays it; no setting is
				// changed.
				string outlookSender = outlookAdapter.MailSenderName;
				_messageService.ShowWarningBox_Plain("Warnung", "(Derzeitiger Outlook Nutzer: " + outlookSender + ")");
			}
		}
	}
}
