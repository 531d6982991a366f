/*
 * Lets the user describe a problem and mail the debug, info, error and warning log files to the
 * support address. With the preview box ticked, it instead shows the message and the four logs in
 * a text box. DataSource must be set with a SupportMail_Dto before the dialog loads, because Load,
 * Paint and the send button all read that object. Load fills the labels and a placeholder message,
 * each Paint copies the sender and mail server from the settings into the DTO, and the bindings
 * keep the message and preview flag in the DTO as the user edits them.
 */
using System;
using System.Windows.Forms;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.common.logging;
using System.IO;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.databinding;
using com.mivenia.FastForward.DTO;


namespace com.mivenia.FastForward.Dialogs.Diagnose
{
    public class dlgSendlog : SimpleDialog
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgSendlog));
        /// <summary>
        /// Fetched in Load; Paint and the send button read the sender and mail server from it.
        /// </summary>
        IEinstellungenDTOService _einstellungenService;
        /// <summary>
        /// The same object the binding source shows; it is set only through DataSource.
        /// </summary>
        SupportMail_Dto _dto;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _btnSendToSupport;
        private System.Windows.Forms.TextBox _txtNachricht;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Label _lbl_Infos;
        private System.Windows.Forms.TextBox _txtDebugInfos;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _lblMailServer;
        private System.Windows.Forms.LinkLabel _lbl_Email_Setting_Mailserver;
        private System.Windows.Forms.Label _lblEmailSender;
        private System.Windows.Forms.LinkLabel _lblEmail_Setting_Sender;
        private MiveniaErrorProvider miveniaErrorProvider;
        private MiveniaBindingSource miveniaBindingSource;
        private System.Windows.Forms.CheckBox _chkVorschau;
        private System.Windows.Forms.TextBox _txtPreview;

        public dlgSendlog()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();
                this.Load += new EventHandler(dlgSendlog_Load);
                this.Paint += new PaintEventHandler(dlgSendlog_Paint);
            }
        }

        /// <summary>
        /// Runs on every repaint, so a sender or mail server changed in the settings dialog shows
        /// up when this dialog is painted again. The placeholder set in Load is cleared on the
        /// first paint, and a message that is exactly "..." at any later paint is cleared too.
        /// </summary>
        void dlgSendlog_Paint(object sender, PaintEventArgs e)
        {
            _dto.Absender = _einstellungenService.TO_Einstellungen.MailFromAddress;
            _dto.Mailserver = _einstellungenService.TO_Einstellungen.Mailserver;
            if (_dto.Nachricht.Equals("..."))
            {
                _dto.Nachricht = "";
                miveniaBindingSource.Refresh();
            }
            setEmail();
        }

        void dlgSendlog_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Paint replaces this placeholder with an empty message.
                _dto.Nachricht = "...";
                miveniaBindingSource.Refresh();
                _txtNachricht.Tag = new ControlInfo("Beschreiben Sie hier das Problem und wie es dazu kommt.");
                _txtDebugInfos.Tag = new ControlInfo("Diese Logdateien werden an den Support gesendet oder in der Vorschau unten angezeigt.");
                _chkVorschau.Tag = new ControlInfo("Angehakt wird nur angezeigt, was gesendet würde; sonst wird es gesendet.");
                _einstellungenService = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();
                // Only the paths of the log files are listed here; their contents appear only in
                // the preview.
                _txtDebugInfos.Text = _resMgr.GetLabel("Folgende Logdateien werden an den Support übermittelt:") +
                                            Environment.NewLine + LogManager.DebugFile + Environment.NewLine + LogManager.ErrorFile +
                                                Environment.NewLine + LogManager.InfoFile + Environment.NewLine + LogManager.WarningFile + Environment.NewLine;
                this.setEmail();
                // BindData gets the DTO through the private getter of DataSource.
                this.BindData(DataSource);
            }
        }

        public SupportMail_Dto DataSource
        {
            // The cast throws if DataSource has not been set yet, because InitializeComponent
            // leaves the Type of SupportMail_Dto in the binding source.
            private get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return (SupportMail_Dto)miveniaBindingSource.DataSource;
                    }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // Setting both keeps _dto and the bound object the same instance.
                    miveniaBindingSource.DataSource = value;
                    this._dto = value;
                }
            }
        }

        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                this.SetButtonLabel();
                miveniaBindingSource.LanguageChange();
                base.LanguageChangedEvent_Reaction();
            }
        }

        /// <summary>
        /// Shows "..." for a missing DTO or an empty value, and the stored sender and server
        /// otherwise.
        /// </summary>
        private void setEmail()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (this._dto == null)
                {
                    this._lblEmail_Setting_Sender.Text = "...";
                    this._lbl_Email_Setting_Mailserver.Text = "...";
                    return;
                }
                if (this._dto.Absender.Length == 0) { this._lblEmail_Setting_Sender.Text = "..."; }
                else { this._lblEmail_Setting_Sender.Text = this._dto.Absender; }
                if (this._dto.Mailserver.Length == 0) { this._lbl_Email_Setting_Mailserver.Text = "..."; }
                else { this._lbl_Email_Setting_Mailserver.Text = this._dto.Mailserver; }
            }
        }

        private string ReadLogFile(string fileName)
        {
            using (LogManager.GetTracer(_logger))
            {
                string s = "";
                if (File.Exists(fileName))
                {
                    // FileShare.ReadWrite lets the file be read while the logger still holds it
                    // open for writing, and disposing the StreamReader also closes this stream. A
                    // missing file yields an empty string.
                    FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // Encoding.Default is the system's ANSI code page on .NET Framework.
                    using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default)) {
                        s = sr.ReadToEnd();
                    }
                }
                return s;
            }
        }
        private void _btnSendToSupport_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // The preview sends nothing: it shows the message followed by the INFO, WARNUNG,
                // ERROR and DEBUG logs, in that order.
                if (_dto.Vorschau)
                {
                    _txtPreview.Visible = true;
                    _txtPreview.Text = _dto.Nachricht +
                         Environment.NewLine + Environment.NewLine + "INFO:" + Environment.NewLine + "=====" +
                                                            Environment.NewLine + ReadLogFile(LogManager.InfoFile) + Environment.NewLine + Environment.NewLine +
                        "WARNUNG:" + Environment.NewLine + "========" + 
                                                            Environment.NewLine + ReadLogFile(LogManager.WarningFile) + Environment.NewLine + Environment.NewLine +
                        "ERROR:" + Environment.NewLine + "======" +
                                                            Environment.NewLine + ReadLogFile(LogManager.ErrorFile) + Environment.NewLine + Environment.NewLine +
                        "DEBUG:" + Environment.NewLine + "======" +
                                                            Environment.NewLine + ReadLogFile(LogManager.DebugFile) + Environment.NewLine + Environment.NewLine;
                }
                else
                {
                    string tmpPath = Path.GetTempPath();
                    // The Save methods write the logs into the temp folder and return their paths;
                    // these files become the attachments and are deleted right after sending.
                    string logFile = LogManager.SaveDebug(tmpPath);
                    string infoFile = LogManager.SaveInfo(tmpPath);
                    string errorFile = LogManager.SaveError(tmpPath);
                    string warningFile = LogManager.SaveWarning(tmpPath);
                    // The sender comes from the Einstellungen settings and the receiver from
                    // SupportMailAddress of ISettings; the four attachment paths are joined with
                    // semicolons.
                    Mailer.SendEmail(this._einstellungenService.TO_Einstellungen.MailFromAddress,
                                DialogManager.Instanz.GetRootService<ISettings>().SupportMailAddress,
                                "FastForward Logdaten",
                                this._dto.Nachricht, logFile + ";" +
                                infoFile + ";" + errorFile +
                                ";" + warningFile);
                    File.Delete(logFile);
                    File.Delete(infoFile);
                    File.Delete(errorFile);
                    File.Delete(warningFile);
                    _messageService.StatusbarMessage("Mail gesendet");
                    // After sending, the dialog switches back to Diagnose, the same target as the
                    // cancel button.
                    this.Dialogwechsel(DialogManager.Dialoge.Diagnose.ToString());
                }
            }
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.Dialogwechsel(DialogManager.Dialoge.Diagnose.ToString());
            }
        }

        private void _lblEmail_Setting_Sender_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Opens the Einstellungen dialog with the name "_txtEmailSender"; the mail server
                // link below passes "_txtMailserver" instead.
                this.Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtEmailSender");
            }
        }

        private void _lbl_Email_Setting_Mailserver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtMailserver");
            }
        }

        private void _chkVorschau_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.SetButtonLabel();
            }
        }

        /// <summary>
        /// Called on every change of the preview box and on every language change. It also hides
        /// the preview, so an old preview never stays up next to the other mode's button text.
        /// </summary>
        private void SetButtonLabel()
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_chkVorschau.Checked)
                {
                    _btnSendToSupport.Text = _resMgr.GetLabel("Vorschau");
                }
                else
                {
                    _btnSendToSupport.Text = _resMgr.GetLabel("An Support übertragen");
                }
                this._txtPreview.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The message, preview flag, sender and mail server are bound with OnPropertyChanged, so
        /// _dto follows the controls as they change, which the send button relies on. _txtPreview
        /// sits over _txtDebugInfos at the same place and, being added first to Controls, is drawn
        /// on top when visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._btnSendToSupport = new System.Windows.Forms.Button();
            this._txtNachricht = new System.Windows.Forms.TextBox();
            this.miveniaBindingSource = new MiveniaBindingSource(this.components);
            this.miveniaErrorProvider = new MiveniaErrorProvider();
            this.label1 = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._lbl_Infos = new System.Windows.Forms.Label();
            this._txtDebugInfos = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._lblMailServer = new System.Windows.Forms.Label();
            this._lbl_Email_Setting_Mailserver = new System.Windows.Forms.LinkLabel();
            this._lblEmailSender = new System.Windows.Forms.Label();
            this._lblEmail_Setting_Sender = new System.Windows.Forms.LinkLabel();
            this._chkVorschau = new System.Windows.Forms.CheckBox();
            this._txtPreview = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnSendToSupport
            // 
            this._btnSendToSupport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnSendToSupport.Location = new System.Drawing.Point(346, 346);
            this._btnSendToSupport.Name = "_btnSendToSupport";
            this._btnSendToSupport.Size = new System.Drawing.Size(118, 23);
            this._btnSendToSupport.TabIndex = 4;
            this._btnSendToSupport.Text = "An Support";
            this._btnSendToSupport.UseVisualStyleBackColor = true;
            this._btnSendToSupport.Click += new System.EventHandler(this._btnSendToSupport_Click);
            // 
            // _txtNachricht
            // 
            this._txtNachricht.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._txtNachricht.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource, "Nachricht", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._txtNachricht.Location = new System.Drawing.Point(12, 232);
            this._txtNachricht.Multiline = true;
            this._txtNachricht.Name = "_txtNachricht";
            this._txtNachricht.Size = new System.Drawing.Size(448, 108);
            this._txtNachricht.TabIndex = 1;
            // 
            // miveniaBindingSource
            // 
            this.miveniaBindingSource.DataSource = typeof(SupportMail_Dto);
            this.miveniaBindingSource.ErrorProvider = this.miveniaErrorProvider;
            this.miveniaBindingSource.IgnoreMandatoryErrors = false;
            // 
            // miveniaErrorProvider
            // 
            this.miveniaErrorProvider.MarkControlDelegate = null;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 216);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(303, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Bitte beschreiben Sie den Fehler und wie es dazu gekommen ist:";
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(222, 346);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(118, 23);
            this._btnCancel.TabIndex = 3;
            this._btnCancel.Text = "Abbrechen";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _lbl_Infos
            // 
            this._lbl_Infos.AutoSize = true;
            this._lbl_Infos.Location = new System.Drawing.Point(9, 108);
            this._lbl_Infos.Name = "_lbl_Infos";
            this._lbl_Infos.Size = new System.Drawing.Size(211, 13);
            this._lbl_Infos.TabIndex = 0;
            this._lbl_Infos.Text = "Folgende Logdateien werden mit versendet:";
            // 
            // _txtDebugInfos
            // 
            this._txtDebugInfos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._txtDebugInfos.BackColor = System.Drawing.SystemColors.Control;
            this._txtDebugInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtDebugInfos.Location = new System.Drawing.Point(12, 124);
            this._txtDebugInfos.Multiline = true;
            this._txtDebugInfos.Name = "_txtDebugInfos";
            this._txtDebugInfos.ReadOnly = true;
            this._txtDebugInfos.Size = new System.Drawing.Size(448, 82);
            this._txtDebugInfos.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox1.Controls.Add(this._lblMailServer);
            this.groupBox1.Controls.Add(this._lbl_Email_Setting_Mailserver);
            this.groupBox1.Controls.Add(this._lblEmailSender);
            this.groupBox1.Controls.Add(this._lblEmail_Setting_Sender);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 81);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Email Einstellungen";
            // 
            // _lblMailServer
            // 
            this._lblMailServer.AutoSize = true;
            this._lblMailServer.Location = new System.Drawing.Point(6, 47);
            this._lblMailServer.Name = "_lblMailServer";
            this._lblMailServer.Size = new System.Drawing.Size(63, 13);
            this._lblMailServer.TabIndex = 76;
            this._lblMailServer.Text = "Mail-Server:";
            this._lblMailServer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lbl_Email_Setting_Mailserver
            // 
            this._lbl_Email_Setting_Mailserver.AutoSize = true;
            this._lbl_Email_Setting_Mailserver.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource, "Mailserver", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lbl_Email_Setting_Mailserver.Location = new System.Drawing.Point(89, 47);
            this._lbl_Email_Setting_Mailserver.Name = "_lbl_Email_Setting_Mailserver";
            this._lbl_Email_Setting_Mailserver.Size = new System.Drawing.Size(25, 13);
            this._lbl_Email_Setting_Mailserver.TabIndex = 0;
            this._lbl_Email_Setting_Mailserver.TabStop = true;
            this._lbl_Email_Setting_Mailserver.Text = "....";
            this._lbl_Email_Setting_Mailserver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lbl_Email_Setting_Mailserver_LinkClicked);
            // 
            // _lblEmailSender
            // 
            this._lblEmailSender.AutoSize = true;
            this._lblEmailSender.Location = new System.Drawing.Point(6, 23);
            this._lblEmailSender.Name = "_lblEmailSender";
            this._lblEmailSender.Size = new System.Drawing.Size(77, 13);
            this._lblEmailSender.TabIndex = 74;
            this._lblEmailSender.Text = "Absender-Mail:";
            this._lblEmailSender.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblEmail_Setting_Sender
            // 
            this._lblEmail_Setting_Sender.AutoSize = true;
            this._lblEmail_Setting_Sender.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource, "Absender", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lblEmail_Setting_Sender.Location = new System.Drawing.Point(89, 23);
            this._lblEmail_Setting_Sender.Name = "_lblEmail_Setting_Sender";
            this._lblEmail_Setting_Sender.Size = new System.Drawing.Size(25, 13);
            this._lblEmail_Setting_Sender.TabIndex = 0;
            this._lblEmail_Setting_Sender.TabStop = true;
            this._lblEmail_Setting_Sender.Text = "....";
            this._lblEmail_Setting_Sender.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Setting_Sender_LinkClicked);
            // 
            // _chkVorschau
            // 
            this._chkVorschau.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this._chkVorschau.AutoSize = true;
            this._chkVorschau.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource, "Vorschau", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkVorschau.Location = new System.Drawing.Point(12, 350);
            this._chkVorschau.Name = "_chkVorschau";
            this._chkVorschau.Size = new System.Drawing.Size(133, 17);
            this._chkVorschau.TabIndex = 2;
            this._chkVorschau.Text = "Vorschau der Dateien";
            this._chkVorschau.UseVisualStyleBackColor = true;
            this._chkVorschau.CheckedChanged += new System.EventHandler(this._chkVorschau_CheckedChanged);
            // 
            // _txtPreview
            // 
            this._txtPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._txtPreview.Location = new System.Drawing.Point(12, 124);
            this._txtPreview.Multiline = true;
            this._txtPreview.Name = "_txtPreview";
            this._txtPreview.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtPreview.Size = new System.Drawing.Size(448, 216);
            this._txtPreview.TabIndex = 13;
            this._txtPreview.Visible = false;
            this._txtPreview.WordWrap = false;
            // 
            // dlgSendlog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 381);
            this.Controls.Add(this._txtPreview);
            this.Controls.Add(this._chkVorschau);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._txtDebugInfos);
            this.Controls.Add(this._lbl_Infos);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._txtNachricht);
            this.Controls.Add(this._btnSendToSupport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSendlog";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
