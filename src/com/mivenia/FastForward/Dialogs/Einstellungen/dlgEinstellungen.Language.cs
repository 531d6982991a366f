/*
 * Relabels the settings dialog when the language changes, saves and validates its settings, and
 * handles the logging and suppressed-message tabs. SaveDialog passes the DTO values to _settings,
 * the mailer, disk, outlookAdapter and, if present, the support-mail service. ValidateDialog turns
 * the binding source's error, warning and info state into one Severity. The logging tab links a
 * class tree, a selected-class label and a level combo: selecting a node sets the label, the label
 * loads the logger's level, and choosing a level configures that logger. The message tab maps
 * localized tree texts back to resource IDs to suppress or unsuppress messages in _messageService.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.common;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.message;
using com.mivenia.framework.gui.validation;
using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.Dialogs.Einstellungen
{
  public partial class dlgEinstellungen: CheckDirtyDialog
  {
    #region -----=+ Einstellungen+=-----

    /// <summary>
    /// Methode überschrieben um auf den Sprachwechsel zu reagieren
    /// </summary>
    public override void LanguageChangedEvent_Reaction() 
    {
      // Fills the return-value combo first, then sets every caption, rebuilds the message tree,
      // asks the binding source to re-resolve its bindings, and calls the base reaction last.
      using (LogManager.GetTracer(_logger)) 
      {
        //UI
        FillMessageReturnCombo();
        // Each caption is looked up by a resource key equal to the control's name without its
        // leading underscore.
        _tabAblage.Text                   = _resMgr.GetLabel("tabAblage");
        _frameDateisystem.Text            = _resMgr.GetLabel("frameDateisystem");
        _lblXMLExportVerzeichnis.Text     = _resMgr.GetLabel("lblXMLExportVerzeichnis");
        _frameEmail.Text                  = _resMgr.GetLabel("frameEmail");
        _lblMailserver_Empfaenger.Text    = _resMgr.GetLabel("lblMailserver_Empfaenger");
        _lblAnzahlElementeProMail.Text    = _resMgr.GetLabel("lblAnzahlElementeProMail");
        _frameWebservice_Webservice.Text  = _resMgr.GetLabel("frameWebservice_Webservice");
        _lblWebservice_Profil.Text        = _resMgr.GetLabel("lblWebservice_Profil");
        _lblURL_Webservice.Text           = _resMgr.GetLabel("lblURL_Webservice");
        _lblUpdateServiceProxy.Text       = _resMgr.GetLabel("lblUpdateServiceProxy");
        _lblWebservice_Kennung.Text       = _resMgr.GetLabel("lblWebservice_Kennung");
        _lblWebservice_Passwort.Text      = _resMgr.GetLabel("lblWebservice_Passwort");
        _lblWebservice_Passwort_Wiederholung.Text = _resMgr.GetLabel("lblWebservice_Passwort_Wiederholung");
        _lblEmailEmpfaenger.Text          = _resMgr.GetLabel("lblEmailEmpfaenger");
        _btnTestMailserverSettings.Text   = _resMgr.GetLabel("btnTestMailserverSettings");
        _chkUseOutlookAsMailserver.Text   = _resMgr.GetLabel("chkUseOutlookAsMailserver");
        _chkUseMailserverProxy.Text       = _resMgr.GetLabel("chkUseMailserverProxy");
        _lblMailserver_Absender.Text      = _resMgr.GetLabel("lblMailserver_Absender");
        _tabMailserver.Text               = _resMgr.GetLabel("tabMailserver");
        _frameMailserver.Text             = _resMgr.GetLabel("frameMailserver");
        _frameMailserver_Server.Text      = _resMgr.GetLabel("frameMailserver_Server");
        _lblMailserver_Mailservername.Text= _resMgr.GetLabel("lblMailserver_Mailservername");
        _lblMailserver_Port.Text          = _resMgr.GetLabel("lblMailserver_Port");
        _lblMailserver_SMTP_ConnectTyp.Text = _resMgr.GetLabel("lblMailserver_SMTP_ConnectTyp");        
        _lblMailserver_SMTP_Logfile.Text  = _resMgr.GetLabel("lblMailserver_SMTP_Logfile");
        _frameMailserver_Authentication.Text      = _resMgr.GetLabel("frameMailserver_Authentication");
        _lblMailserver_Kennung.Text       = _resMgr.GetLabel("lblMailserver_Kennung");
        _lblMailserver_Passwort.Text      = _resMgr.GetLabel("lblMailserver_Passwort");
        _lblMailserver_Passwort_Wiederholung.Text     = _resMgr.GetLabel("lblMailserver_Passwort_Wiederholung");
        _lblMailserver_SMTP_AuthTyp.Text  = _resMgr.GetLabel("lblMailserver_SMTP_AuthTyp");
        _frameProxy.Text                  = _resMgr.GetLabel("frameProxy");
        _frameProxy_Server.Text           = _resMgr.GetLabel("frameProxy_Server");
        _lblProxy_Proxyname.Text          = _resMgr.GetLabel("lblProxy_Proxyname");
        _lblProxy_Port.Text               = _resMgr.GetLabel("lblProxy_Port");
        _lblProxy_Protokoll.Text          = _resMgr.GetLabel("lblProxy_Protokoll");
        _frameProxy_Authentication.Text   = _resMgr.GetLabel("frameProxy_Authentication");
        _lblProxy_Kennung.Text            = _resMgr.GetLabel("lblProxy_Kennung");
        _lblProxy_Passwort.Text           = _resMgr.GetLabel("lblProxy_Passwort");
        _lblProxy_Passwort_Wiederholung.Text= _resMgr.GetLabel("lblProxy_Passwort_Wiederholung");
        _tabMessages.Text                 = _resMgr.GetLabel("tabMessages");
        _frameSuppressedMessages.Text     = _resMgr.GetLabel("frameSuppressedMessages");
        _frameSuppressedMessageReturnValue.Text = _resMgr.GetLabel("frameSuppressedMessageReturnValue");
        _btnActivateMessage.Text          = _resMgr.GetLabel("btnActivateMessage");
        _btnActivateAllMessages.Text      = _resMgr.GetLabel("btnActivateAllMessages");
        _btnTestServiceSettings.Text      = _resMgr.GetLabel("btnTestServiceSettings");
        _tabDiagnose.Text                 = _resMgr.GetLabel("tabDiagnose");
        _frameUpdates.Text                = _resMgr.GetLabel("frameUpdates");
        _lblUpdateService.Text            = _resMgr.GetLabel("lblUpdateService");
        _lblTimeout.Text                  = _resMgr.GetLabel("lblTimeout");
        _btnSetStandard.Text              = _resMgr.GetLabel("btnSetStandard");
        _groupService.Text                = _resMgr.GetLabel("groupService");
        _chkUseProxy.Text                 = _resMgr.GetLabel("chkUseProxy");
        _groupProxy.Text                  = _resMgr.GetLabel("groupProxy");
        _lblUpdateServiceProxy.Text       = _resMgr.GetLabel("lblUpdateServiceProxy");
        _lblUpdateServiceKennung.Text     = _resMgr.GetLabel("lblUpdateServiceKennung");
        _lblUpdateServicePasswort.Text    = _resMgr.GetLabel("lblUpdateServicePasswort");
        _lblUpdateServicePasswort_WDH.Text = _resMgr.GetLabel("lblUpdateServicePasswort_WDH");
        _tabServices.Text                 = _resMgr.GetLabel("tabServices");
        _frameKlassenstruktur.Text          = _resMgr.GetLabel("frameKlassenstruktur");               
        _frameDiagnoseLevel.Text          = _resMgr.GetLabel("frameDiagnoseLevel");
        _frameDiagnoseEinstellungen.Text  = _resMgr.GetLabel("frameDiagnoseEinstellungen");
        _frameInfoDiagnoseLevel.Text          = _resMgr.GetLabel("frameInfoDiagnoseLevel");
        
        // The message tree is rebuilt so its node texts are in the new language. The handlers
        // below turn those texts back into resource IDs with GetRessourceID, so stale texts would
        // not map.
        BuildMessageTree();

        // bindingSource on Top of the chain - trigger the update of Binding Resolver        
        miveniaBindingSource1.LanguageChange();
        // The base reaction runs after this dialog's own captions and bindings are updated.
        base.LanguageChangedEvent_Reaction();
      }
    }

    /// <summary>
    /// Returns false without touching _settings when the base SaveDialog fails. Otherwise it copies
    /// the DTO into _settings, configures the mailer, writes the settings to disk, and pushes the
    /// export path, mail limits and sender data to the services that use them.
    /// </summary>
    public override bool SaveDialog()
    {
      using (LogManager.GetTracer(_logger))
      {
        if(base.SaveDialog() == false) return false;
        
        // _settings is passed by ref, so SaveAppSettings may replace the instance held in the
        // field; the calls after it use whatever instance it leaves.
        _serviceEinstellungenDto.TO_Einstellungen.SaveAppSettings(ref _settings);
        _serviceEinstellungenDto.ConfigureMailer();
        int countSaved = 0;
        // SaveToDisk reports how many settings it wrote through countSaved, which is shown in the
        // status bar message.
        _settings.SaveToDisk(out countSaved);
        _messageService.StatusbarMessage_Plain(countSaved.ToString() + "Einstellungen gespeichert" + _resMgr.GetLabel("OperationSuccessful"));

        // outlookAdapter gets the new export folder and per-mail element limit right away, without
        // waiting for a restart.
        outlookAdapter.DestinationPath   = _serviceEinstellungenDto.TO_Einstellungen.XmlExportVerzeichnis;
        outlookAdapter.MaxElementePerEmail = _serviceEinstellungenDto.TO_Einstellungen.AnzahlElementeProEmail;
        // The support-mail service is optional. GetService is called only after
        // HasServiceInHierarchy confirms it exists, and then its sender and mail server are kept
        // in step with these settings.
        if (this.HasServiceInHierarchy<ISupportMailDTOService>())
        {
          ISupportMailDTOService dtoMailSvc = this.GetService<ISupportMailDTOService>();
          dtoMailSvc.SupportMail_Dto.Absender = _serviceEinstellungenDto.TO_Einstellungen.MailFromAddress;
          dtoMailSvc.SupportMail_Dto.Mailserver = _serviceEinstellungenDto.TO_Einstellungen.Mailserver;
        }

        return true;
      }
    }
    #endregion -----=+ Einstellungen+=-----

    #region +Validation+

    /// <summary>
    /// Validierung, ob alle Controls OK sind
    /// </summary>
    public override Severity ValidateDialog()
    {
      // Commits pending edits and returns the highest severity found: errors before warnings
      // before infos. For example, a form with one warning and one info returns Warning.
      using (LogManager.GetTracer(_logger))
      {
        this.miveniaBindingSource1.EndEdit();
        if (this.miveniaBindingSource1.HasErrors)
          return Severity.Error;
        // Once the binding source reports no errors, no control may still be marked as an error;
        // the assert checks that both counts agree.
        Assert.AssertTrue(this.CountErrorControls==0, "Validation Error Count");

        if (this.miveniaBindingSource1.HasWarnings)
          return Severity.Warning;
        // The same agreement is checked for warnings once the binding source reports none.
        Assert.AssertTrue(this.CountWarningControls == 0, "Validation Warning Count");

        if (this.miveniaBindingSource1.HasInfos)
          return Severity.Information;

        return Severity.None;
      }
    }
    #endregion

    #region =+ Events +=

    private void _btnSelectFolder_Click(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // The export folder text is replaced only when the user confirms with OK; Cancel leaves it
        // unchanged.
        if (_folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
          this._txtXMLExportVerzeichnis.Text = _folderBrowserDialog.SelectedPath;
        }
      }
    }

    /// <summary>
    /// Schaltet die Verwendung von Outlook als Mailserver um
    /// </summary>
    private void _chkUseOutlookAsMailserver_CheckedChanged(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // The checkbox writes Mailer.UseOutlook as soon as it changes, not when the dialog is
        // saved.
        Mailer.UseOutlook = _chkUseOutlookAsMailserver.Checked;
      }
    }

    private void _cbLevels_SelectedIndexChanged(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // SelectedItem is null while no level is chosen, and then the logger configuration is left
        // unchanged.
        if (_cbLevels.SelectedItem != null)
        {
          // Sets the level of the logger named by the selected class path, redraws the class tree
          // so its marks match, and shows the text that describes the level.
          LogManager.ConfigureLogger(_lblSelectedClass.Text, _cbLevels.SelectedItem.ToString());
          DecorateNamespaceTree(_treeClasses.Nodes);
          // The level is upper-cased so that a name such as "info" still matches the "INFO" case
          // in GetInfoString.
          _txtInfoText.Text = GetInfoString(_cbLevels.SelectedItem.ToString().ToUpper());
        }
      }
    }

    private void _lblSelectedClass_TextChanged(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // Shows the current level of the newly selected logger in the combo; this is the second
        // step after _treeClasses_AfterSelect sets the label.
        _cbLevels.Text = LogManager.GetLoggerLevel(_lblSelectedClass.Text);
      }
    }

    private void _chkTracing_CheckedChanged(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // Turns tracing on or off globally in LogManager, at once and for every logger.
        LogManager.IsTraceEnabled = _chkTracing.Checked;
      }
    }

    /// <summary>
    /// Builds a dotted path by walking up the node's parents. For example, node "Dialogs" under
    /// "FastForward" under "com" gives "com.FastForward.Dialogs", and a root node gives its own
    /// text.
    /// </summary>
    private string TreeNodePath(TreeNode tn)
    {
      using (LogManager.GetTracer(_logger))
      {
        string path = tn.Text;
        while (tn.Parent != null)
        {
          tn = tn.Parent;
          path = tn.Text + "." + path;
        }
        return path;
      }
    }

    private void _treeClasses_AfterSelect(object sender, TreeViewEventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // Setting the label text fires _lblSelectedClass_TextChanged, which loads that logger's
        // level into the combo.
        this._lblSelectedClass.Text = TreeNodePath(_treeClasses.SelectedNode);
      }
    }
    /// <summary>
    /// Expects an upper-case level name. INFO, FINEST, WARN and DEBUG each get their own
    /// description, and any other value, including an empty string, falls back to the Level_All
    /// text.
    /// </summary>
    private string GetInfoString(string level)
    {
      using (LogManager.GetTracer(_logger))
      {
        string output = "";
        switch (level)
        {
          case "INFO":
            output = _resMgr.GetLabel("Level_Info");
            break;
          case "FINEST":
            output = _resMgr.GetLabel("Level_Finest");
            break;
          case "WARN":
            output = _resMgr.GetLabel("Level_Warn");
            break;
          case "DEBUG":
            output = _resMgr.GetLabel("Level_Debug");
            break;
          default:
            output = _resMgr.GetLabel("Level_All");
            break;
        }
        return output;
      }
    }
    /// <summary>
    /// In the message tree, top-level nodes are message groups and child nodes are single messages.
    /// Selecting a child shows its stored return value and enables the controls; selecting a group
    /// clears and disables them.
    /// </summary>
    private void _treeViewMessages_AfterSelect(object sender, TreeViewEventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        _logger.Debug("FireAfterSelect=" + e.Node.Text);
        if (e.Node.Parent != null)
        {
          string key = e.Node.Parent.Text;
          string message = e.Node.Text;
          _logger.Debug("BAA." + key + "." + message + ".MSG.ANSWER");
          // Group and message texts are localized, so both are turned back into resource IDs
          // before _messageService is asked for the stored return value.
          string srcValue = _messageService.ReturnValue(_resMgr.GetRessourceID(key), _resMgr.GetRessourceID(message));
          _cbReturnValue.Text = srcValue;
          this._btnActivateMessage.Enabled = true;
          this._cbReturnValue.Enabled = true;
        }
        else
        {
          _logger.Debug("FireAfterSelect=" + e.Node.Text + "=Parent");
          _cbReturnValue.Text = "";
          this._btnActivateMessage.Enabled = false;
          this._cbReturnValue.Enabled = false;
        }
      }
    }

    private void _btnActivateMessage_Click(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // The button is enabled only after a child node is selected in
        // _treeViewMessages_AfterSelect, so a node with a parent is expected here; a group node is
        // only logged.
        TreeNode node = this._treeViewMessages.SelectedNode;
        if (node.Parent != null)
        {
          string key = node.Parent.Text;
          string message = node.Text;
          _logger.Debug("BAA." + key + "." + message + ".MSG.ANSWER");
          _messageService.UnSuppressMessage(_resMgr.GetRessourceID(key), _resMgr.GetRessourceID(message));
          // The tree is rebuilt after unsuppressing so the message is no longer listed.
          BuildMessageTree();
        }
        else
          _logger.Debug("BetroffenerNode:" + node.Text + " hat keinen Eltern-Node!");
      }
    }

    private void _cbReturnValue_SelectedIndexChanged(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // Skips empty or one-character text, such as the empty text set when a group node is
        // selected.
        if ((this._cbReturnValue.Text != null) && (this._cbReturnValue.Text.Length > 1))
        {
          TreeNode node = this._treeViewMessages.SelectedNode;
          if ((node != null) && (node.Parent != null))
          {
            string key = node.Parent.Text;
            string message = node.Text;
            _logger.Debug("BAAA." + key + "." + message + ".MSG.ANSWER");
            // The localized answer is turned into its resource ID, which the MessageResult type
            // converter must parse as a member name. That answer is then stored as the reply for
            // the suppressed message.
            string reply_str = _resMgr.GetRessourceID(this._cbReturnValue.Text);
            MessageResult answer = (MessageResult)TypeDescriptor.GetConverter(typeof(MessageResult)).ConvertFrom(reply_str);
            _messageService.SuppressMessage(_resMgr.GetRessourceID(key), _resMgr.GetRessourceID(message), answer);
          }
          else
          {
            _logger.Debug("keine Node selektiert");
            // With no child node selected, the combo is cleared so no answer is shown without a
            // message.
            _cbReturnValue.Text = "";
          }
        }
      }
    }

    private void _btnActivateAllMessages_Click(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        _logger.Debug("FireActivateAll");
        // Every suppressed message is restored, and the tree is rebuilt to show the now empty
        // list.
        _messageService.UnSuppressAllMessages();
        BuildMessageTree();
      }
    }

    private void _btnSetStandard_Click(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // Resets the update-service URL and timeout to the standard_url and Timeout of the update
        // class. Unchecking the proxy box also disables the proxy group through
        // _chkUseProxy_CheckedChanged.
        _txtUpdateService.Text = mivenia_dialog_service_solutions_com.update.standard_url;
        _txtTimeout.Text = mivenia_dialog_service_solutions_com.update.Timeout.ToString();
        _chkUseProxy.Checked = false;
      }
    }

    private void _btnSelectSMTP_Logfile_Click(object sender, EventArgs e)
    {
      using (LogManager.GetTracer(_logger))
      {
        // CheckFileExists is off so a log file that does not exist yet can be chosen, while its
        // folder must exist. The default file name is offered in the user's personal folder.
        openFileDialog1.CheckFileExists = false;
        openFileDialog1.CheckPathExists = true;
        openFileDialog1.DefaultExt = ".txt";
        openFileDialog1.FileName = "FF-Mailserver.log";
        openFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        openFileDialog1.Multiselect = false;
        openFileDialog1.Title = "titleSelectLogfileFolder";

        DialogResult CreateLogfileDialogResult = openFileDialog1.ShowDialog();
        if (CreateLogfileDialogResult == DialogResult.OK)
        {
          // Only a confirmed choice replaces the SMTP log file path.
          _txtSmtpLogfile.Text = openFileDialog1.FileName;
        }
      }
    }
    #endregion
  }
}
