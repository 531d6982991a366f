namespace com.mivenia.FastForward.Dialogs.Einstellungen
{
    partial class dlgEinstellungen
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgEinstellungen));
            this._tabSettings = new System.Windows.Forms.TabControl();
            this._tabAblage = new System.Windows.Forms.TabPage();
            this._frameWebservice_Webservice = new System.Windows.Forms.GroupBox();
            this._lblWebservice_Passwort_Wiederholung = new System.Windows.Forms.Label();
            this._txtWebservicePassword_WDH = new System.Windows.Forms.TextBox();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this._fastForwardErrorProvider = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._txtXMLExportVerzeichnis = new System.Windows.Forms.TextBox();
            this._lblXMLExportVerzeichnis = new System.Windows.Forms.Label();
            this._txtWebservicePassword = new System.Windows.Forms.TextBox();
            this._lblWebservice_Passwort = new System.Windows.Forms.Label();
            this._txtWebserviceKennung = new System.Windows.Forms.TextBox();
            this._lblWebservice_Kennung = new System.Windows.Forms.Label();
            this._txtWebserviceProfil = new System.Windows.Forms.TextBox();
            this._lblWebservice_Profil = new System.Windows.Forms.Label();
            this._txtWebserviceURL = new System.Windows.Forms.TextBox();
            this._lblURL_Webservice = new System.Windows.Forms.Label();
            this._txtEmpfaengerAdresse = new System.Windows.Forms.TextBox();
            this._lblMailserver_Empfaenger = new System.Windows.Forms.Label();
            this._cbAnzahlElementeProMail = new System.Windows.Forms.ComboBox();
            this._lblAnzahlElementeProMail = new System.Windows.Forms.Label();
            this._enumSMTPAuthentication = new com.mivenia.framework.gui.databinding.EnumComboBox();
            this._lblMailserver_SMTP_AuthTyp = new System.Windows.Forms.Label();
            this._txtMailserverUser = new System.Windows.Forms.TextBox();
            this._lblMailserver_Kennung = new System.Windows.Forms.Label();
            this._txtMailserverUserPasswort = new System.Windows.Forms.TextBox();
            this._lblMailserver_Passwort = new System.Windows.Forms.Label();
            this._txtMailserverUserPasswort_WDH = new System.Windows.Forms.TextBox();
            this._lblMailserver_Passwort_Wiederholung = new System.Windows.Forms.Label();
            this._enumSMTPConnect = new com.mivenia.framework.gui.databinding.EnumComboBox();
            this._lblMailserver_SMTP_ConnectTyp = new System.Windows.Forms.Label();
            this._txtMailserver = new System.Windows.Forms.TextBox();
            this._lblMailserver_Mailservername = new System.Windows.Forms.Label();
            this._txtSmtpLogfile = new System.Windows.Forms.TextBox();
            this._lblMailserver_SMTP_Logfile = new System.Windows.Forms.Label();
            this._txtMailserverPort = new System.Windows.Forms.TextBox();
            this._lblMailserver_Port = new System.Windows.Forms.Label();
            this._txtUpdateServiceProxy = new System.Windows.Forms.TextBox();
            this._lblUpdateServiceProxy = new System.Windows.Forms.Label();
            this._txtUpdateServiceProxyKennung = new System.Windows.Forms.TextBox();
            this._lblUpdateServiceKennung = new System.Windows.Forms.Label();
            this._txtUpdateServiceProxyPasswort = new System.Windows.Forms.TextBox();
            this._lblUpdateServicePasswort = new System.Windows.Forms.Label();
            this._txtUpdateServiceProxyPasswort_WDH = new System.Windows.Forms.TextBox();
            this._txtTimeout = new System.Windows.Forms.TextBox();
            this._lblTimeout = new System.Windows.Forms.Label();
            this._txtUpdateService = new System.Windows.Forms.TextBox();
            this._lblUpdateService = new System.Windows.Forms.Label();
            this._txtMailserverProxyUser = new System.Windows.Forms.TextBox();
            this._lblProxy_Kennung = new System.Windows.Forms.Label();
            this._txtMailserverProxyPass = new System.Windows.Forms.TextBox();
            this._lblProxy_Passwort = new System.Windows.Forms.Label();
            this._txtMailserverProxyPass_WDH = new System.Windows.Forms.TextBox();
            this._enumProxyProtocolType = new com.mivenia.framework.gui.databinding.EnumComboBox();
            this._lblProxy_Protokoll = new System.Windows.Forms.Label();
            this._txtMailserverProxy = new System.Windows.Forms.TextBox();
            this._lblProxy_Proxyname = new System.Windows.Forms.Label();
            this._txtMailserverProxyPort = new System.Windows.Forms.TextBox();
            this._lblProxy_Port = new System.Windows.Forms.Label();
            this._txtEmailSender = new System.Windows.Forms.TextBox();
            this._lblMailserver_Absender = new System.Windows.Forms.Label();
            this._frameEmail = new System.Windows.Forms.GroupBox();
            this._frameDateisystem = new System.Windows.Forms.GroupBox();
            this._btnSelectFolder = new System.Windows.Forms.PictureBox();
            this._tabMailserver = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._chkUseOutlookAsMailserver = new System.Windows.Forms.CheckBox();
            this._lblEmail_Setting_Receiver = new System.Windows.Forms.LinkLabel();
            this._lblEmailEmpfaenger = new System.Windows.Forms.Label();
            this._btnTestMailserverSettings = new System.Windows.Forms.Button();
            this._frameMailserver = new System.Windows.Forms.GroupBox();
            this._btnGetOutlookSender = new System.Windows.Forms.Button();
            this._frameProxy = new System.Windows.Forms.GroupBox();
            this._frameProxy_Authentication = new System.Windows.Forms.GroupBox();
            this._lblProxy_Passwort_Wiederholung = new System.Windows.Forms.Label();
            this._frameProxy_Server = new System.Windows.Forms.GroupBox();
            this._btnSelectSMTP_Logfile = new System.Windows.Forms.PictureBox();
            this._frameMailserver_Authentication = new System.Windows.Forms.GroupBox();
            this._frameMailserver_Server = new System.Windows.Forms.GroupBox();
            this._chkUseMailserverProxy = new System.Windows.Forms.CheckBox();
            this._tabMessages = new System.Windows.Forms.TabPage();
            this._frameSuppressedMessages = new System.Windows.Forms.GroupBox();
            this._btnActivateAllMessages = new System.Windows.Forms.Button();
            this._btnActivateMessage = new System.Windows.Forms.Button();
            this._frameSuppressedMessageReturnValue = new System.Windows.Forms.GroupBox();
            this._cbReturnValue = new System.Windows.Forms.ComboBox();
            this._treeViewMessages = new System.Windows.Forms.TreeView();
            this._tabServices = new System.Windows.Forms.TabPage();
            this._frameUpdates = new System.Windows.Forms.GroupBox();
            this._btnTestServiceSettings = new System.Windows.Forms.Button();
            this._groupService = new System.Windows.Forms.GroupBox();
            this._chkUseProxy = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this._groupProxy = new System.Windows.Forms.GroupBox();
            this._lblUpdateServicePasswort_WDH = new System.Windows.Forms.Label();
            this._btnSetStandard = new System.Windows.Forms.Button();
            this._tabDiagnose = new System.Windows.Forms.TabPage();
            this._frameDiagnoseEinstellungen = new System.Windows.Forms.GroupBox();
            this._frameInfoDiagnoseLevel = new System.Windows.Forms.GroupBox();
            this._txtInfoText = new System.Windows.Forms.TextBox();
            this._chkTracing = new System.Windows.Forms.CheckBox();
            this._frameKlassenstruktur = new System.Windows.Forms.GroupBox();
            this._frameDiagnoseLevel = new System.Windows.Forms.GroupBox();
            this._cbLevels = new System.Windows.Forms.ComboBox();
            this._lblSelectedClass = new System.Windows.Forms.Label();
            this._treeClasses = new System.Windows.Forms.TreeView();
            this._lstImagesTree = new System.Windows.Forms.ImageList(this.components);
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this._tabSettings.SuspendLayout();
            this._tabAblage.SuspendLayout();
            this._frameWebservice_Webservice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this._frameEmail.SuspendLayout();
            this._frameDateisystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnSelectFolder)).BeginInit();
            this._tabMailserver.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this._frameMailserver.SuspendLayout();
            this._frameProxy.SuspendLayout();
            this._frameProxy_Authentication.SuspendLayout();
            this._frameProxy_Server.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnSelectSMTP_Logfile)).BeginInit();
            this._frameMailserver_Authentication.SuspendLayout();
            this._frameMailserver_Server.SuspendLayout();
            this._tabMessages.SuspendLayout();
            this._frameSuppressedMessages.SuspendLayout();
            this._frameSuppressedMessageReturnValue.SuspendLayout();
            this._tabServices.SuspendLayout();
            this._frameUpdates.SuspendLayout();
            this._groupService.SuspendLayout();
            this._groupProxy.SuspendLayout();
            this._tabDiagnose.SuspendLayout();
            this._frameDiagnoseEinstellungen.SuspendLayout();
            this._frameInfoDiagnoseLevel.SuspendLayout();
            this._frameKlassenstruktur.SuspendLayout();
            this._frameDiagnoseLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox12.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabSettings
            // 
            this._tabSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabSettings.Controls.Add(this._tabAblage);
            this._tabSettings.Controls.Add(this._tabMailserver);
            this._tabSettings.Controls.Add(this._tabMessages);
            this._tabSettings.Controls.Add(this._tabServices);
            this._tabSettings.Controls.Add(this._tabDiagnose);
            this._tabSettings.Location = new System.Drawing.Point(3, 3);
            this._tabSettings.Name = "_tabSettings";
            this._tabSettings.SelectedIndex = 0;
            this._tabSettings.Size = new System.Drawing.Size(730, 547);
            this._tabSettings.TabIndex = 1;
            this._tabSettings.TabStop = false;
            // 
            // _tabAblage
            // 
            this._tabAblage.Controls.Add(this._frameWebservice_Webservice);
            this._tabAblage.Controls.Add(this._frameEmail);
            this._tabAblage.Controls.Add(this._frameDateisystem);
            this._tabAblage.Location = new System.Drawing.Point(4, 22);
            this._tabAblage.Name = "_tabAblage";
            this._tabAblage.Size = new System.Drawing.Size(722, 521);
            this._tabAblage.TabIndex = 2;
            this._tabAblage.Text = "Ablage";
            this._tabAblage.UseVisualStyleBackColor = true;
            // 
            // _frameWebservice_Webservice
            // 
            this._frameWebservice_Webservice.Controls.Add(this._lblWebservice_Passwort_Wiederholung);
            this._frameWebservice_Webservice.Controls.Add(this._txtWebservicePassword_WDH);
            this._frameWebservice_Webservice.Controls.Add(this._lblWebservice_Passwort);
            this._frameWebservice_Webservice.Controls.Add(this._txtWebservicePassword);
            this._frameWebservice_Webservice.Controls.Add(this._lblWebservice_Kennung);
            this._frameWebservice_Webservice.Controls.Add(this._txtWebserviceKennung);
            this._frameWebservice_Webservice.Controls.Add(this._lblWebservice_Profil);
            this._frameWebservice_Webservice.Controls.Add(this._txtWebserviceProfil);
            this._frameWebservice_Webservice.Controls.Add(this._lblURL_Webservice);
            this._frameWebservice_Webservice.Controls.Add(this._txtWebserviceURL);
            this._frameWebservice_Webservice.Enabled = false;
            this._frameWebservice_Webservice.Location = new System.Drawing.Point(8, 172);
            this._frameWebservice_Webservice.Name = "_frameWebservice_Webservice";
            this._frameWebservice_Webservice.Size = new System.Drawing.Size(603, 172);
            this._frameWebservice_Webservice.TabIndex = 3;
            this._frameWebservice_Webservice.TabStop = false;
            this._frameWebservice_Webservice.Text = "Webservice";
            // 
            // _lblWebservice_Passwort_Wiederholung
            // 
            this._lblWebservice_Passwort_Wiederholung.AutoSize = true;
            this._lblWebservice_Passwort_Wiederholung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblWebservice_Passwort_Wiederholung.Location = new System.Drawing.Point(6, 136);
            this._lblWebservice_Passwort_Wiederholung.Name = "_lblWebservice_Passwort_Wiederholung";
            this._lblWebservice_Passwort_Wiederholung.Size = new System.Drawing.Size(119, 13);
            this._lblWebservice_Passwort_Wiederholung.TabIndex = 0;
            this._lblWebservice_Passwort_Wiederholung.Text = "Passwort (wiederholen):";
            // 
            // _txtWebservicePassword_WDH
            // 
            this._txtWebservicePassword_WDH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebservicePasswortWDH", true));
            this._fastForwardErrorProvider.SetLabel(this._txtWebservicePassword_WDH, this._lblWebservice_Passwort_Wiederholung);
            this._txtWebservicePassword_WDH.Location = new System.Drawing.Point(177, 132);
            this._txtWebservicePassword_WDH.Name = "_txtWebservicePassword_WDH";
            this._txtWebservicePassword_WDH.PasswordChar = '*';
            this._txtWebservicePassword_WDH.Size = new System.Drawing.Size(150, 20);
            this._txtWebservicePassword_WDH.TabIndex = 5;
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Einstellungen_Dto);
            this.miveniaBindingSource1.ErrorProvider = this._fastForwardErrorProvider;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // _fastForwardErrorProvider
            // 
            this._fastForwardErrorProvider.MarkControlDelegate = null;
            // 
            // _txtXMLExportVerzeichnis
            // 
            this._txtXMLExportVerzeichnis.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))); // Mono: no vertical anchor puts it above its frame
            this._txtXMLExportVerzeichnis.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "XmlExportVerzeichnis", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._fastForwardErrorProvider.SetLabel(this._txtXMLExportVerzeichnis, this._lblXMLExportVerzeichnis);
            this._txtXMLExportVerzeichnis.Location = new System.Drawing.Point(178, 28);
            this._txtXMLExportVerzeichnis.Name = "_txtXMLExportVerzeichnis";
            this._txtXMLExportVerzeichnis.Size = new System.Drawing.Size(389, 20);
            this._txtXMLExportVerzeichnis.TabIndex = 1;
            // 
            // _lblXMLExportVerzeichnis
            // 
            this._lblXMLExportVerzeichnis.AutoSize = true;
            this._lblXMLExportVerzeichnis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblXMLExportVerzeichnis.Location = new System.Drawing.Point(6, 32);
            this._lblXMLExportVerzeichnis.Name = "_lblXMLExportVerzeichnis";
            this._lblXMLExportVerzeichnis.Size = new System.Drawing.Size(90, 13);
            this._lblXMLExportVerzeichnis.TabIndex = 0;
            this._lblXMLExportVerzeichnis.Text = "Ergebnisverzeichnis:";
            // 
            // _txtWebservicePassword
            // 
            this._txtWebservicePassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebservicePasswort", true));
            this._fastForwardErrorProvider.SetLabel(this._txtWebservicePassword, this._lblWebservice_Passwort);
            this._txtWebservicePassword.Location = new System.Drawing.Point(177, 104);
            this._txtWebservicePassword.Name = "_txtWebservicePassword";
            this._txtWebservicePassword.PasswordChar = '*';
            this._txtWebservicePassword.Size = new System.Drawing.Size(150, 20);
            this._txtWebservicePassword.TabIndex = 4;
            // 
            // _lblWebservice_Passwort
            // 
            this._lblWebservice_Passwort.AutoSize = true;
            this._lblWebservice_Passwort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblWebservice_Passwort.Location = new System.Drawing.Point(6, 108);
            this._lblWebservice_Passwort.Name = "_lblWebservice_Passwort";
            this._lblWebservice_Passwort.Size = new System.Drawing.Size(50, 13);
            this._lblWebservice_Passwort.TabIndex = 0;
            this._lblWebservice_Passwort.Text = "Passwort:";
            // 
            // _txtWebserviceKennung
            // 
            this._txtWebserviceKennung.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebserviceKennung", true));
            this._fastForwardErrorProvider.SetLabel(this._txtWebserviceKennung, this._lblWebservice_Kennung);
            this._txtWebserviceKennung.Location = new System.Drawing.Point(177, 76);
            this._txtWebserviceKennung.Name = "_txtWebserviceKennung";
            this._txtWebserviceKennung.Size = new System.Drawing.Size(150, 20);
            this._txtWebserviceKennung.TabIndex = 3;
            // 
            // _lblWebservice_Kennung
            // 
            this._lblWebservice_Kennung.AutoSize = true;
            this._lblWebservice_Kennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblWebservice_Kennung.Location = new System.Drawing.Point(6, 80);
            this._lblWebservice_Kennung.Name = "_lblWebservice_Kennung";
            this._lblWebservice_Kennung.Size = new System.Drawing.Size(56, 13);
            this._lblWebservice_Kennung.TabIndex = 0;
            this._lblWebservice_Kennung.Text = "Benutzer:";
            // 
            // _txtWebserviceProfil
            // 
            this._txtWebserviceProfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtWebserviceProfil.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebserviceProfil", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._fastForwardErrorProvider.SetLabel(this._txtWebserviceProfil, this._lblWebservice_Profil);
            this._txtWebserviceProfil.Location = new System.Drawing.Point(177, 20);
            this._txtWebserviceProfil.Name = "_txtWebserviceProfil";
            this._txtWebserviceProfil.Size = new System.Drawing.Size(390, 20);
            this._txtWebserviceProfil.TabIndex = 1;
            // 
            // _lblWebservice_Profil
            // 
            this._lblWebservice_Profil.AutoSize = true;
            this._lblWebservice_Profil.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblWebservice_Profil.Location = new System.Drawing.Point(6, 24);
            this._lblWebservice_Profil.Name = "_lblWebservice_Profil";
            this._lblWebservice_Profil.Size = new System.Drawing.Size(30, 13);
            this._lblWebservice_Profil.TabIndex = 0;
            this._lblWebservice_Profil.Text = "Profil:";
            // 
            // _txtWebserviceURL
            // 
            this._txtWebserviceURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtWebserviceURL.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebserviceUrl", true));
            this._fastForwardErrorProvider.SetLabel(this._txtWebserviceURL, this._lblURL_Webservice);
            this._txtWebserviceURL.Location = new System.Drawing.Point(177, 48);
            this._txtWebserviceURL.Name = "_txtWebserviceURL";
            this._txtWebserviceURL.Size = new System.Drawing.Size(390, 20);
            this._txtWebserviceURL.TabIndex = 2;
            // 
            // _lblURL_Webservice
            // 
            this._lblURL_Webservice.AutoSize = true;
            this._lblURL_Webservice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblURL_Webservice.Location = new System.Drawing.Point(6, 52);
            this._lblURL_Webservice.Name = "_lblURL_Webservice";
            this._lblURL_Webservice.Size = new System.Drawing.Size(29, 13);
            this._lblURL_Webservice.TabIndex = 0;
            this._lblURL_Webservice.Text = "URL:";
            // 
            // _txtEmpfaengerAdresse
            // 
            this._txtEmpfaengerAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtEmpfaengerAdresse.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailReceipientAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._fastForwardErrorProvider.SetLabel(this._txtEmpfaengerAdresse, this._lblMailserver_Empfaenger);
            this._txtEmpfaengerAdresse.Location = new System.Drawing.Point(177, 24);
            this._txtEmpfaengerAdresse.Name = "_txtEmpfaengerAdresse";
            this._txtEmpfaengerAdresse.Size = new System.Drawing.Size(390, 20);
            this._txtEmpfaengerAdresse.TabIndex = 2;
            this._txtEmpfaengerAdresse.TextChanged += new System.EventHandler(this._txtEmpfaengerAdresse_TextChanged);
            // 
            // _lblMailserver_Empfaenger
            // 
            this._lblMailserver_Empfaenger.AutoSize = true;
            this._lblMailserver_Empfaenger.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Empfaenger.Location = new System.Drawing.Point(6, 28);
            this._lblMailserver_Empfaenger.Name = "_lblMailserver_Empfaenger";
            this._lblMailserver_Empfaenger.Size = new System.Drawing.Size(123, 13);
            this._lblMailserver_Empfaenger.TabIndex = 0;
            this._lblMailserver_Empfaenger.Text = "Email-Empfängeradresse:";
            // 
            // _cbAnzahlElementeProMail
            // 
            this._cbAnzahlElementeProMail.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.miveniaBindingSource1, "AnzahlElementeProEmail", true));
            this._cbAnzahlElementeProMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbAnzahlElementeProMail.FormattingEnabled = true;
            this._cbAnzahlElementeProMail.Items.AddRange(new object[] {
            "10",
            "25",
            "50",
            "100",
            "200",
            "1000"});
            this._fastForwardErrorProvider.SetLabel(this._cbAnzahlElementeProMail, this._lblAnzahlElementeProMail);
            this._cbAnzahlElementeProMail.Location = new System.Drawing.Point(177, 52);
            this._cbAnzahlElementeProMail.Name = "_cbAnzahlElementeProMail";
            this._cbAnzahlElementeProMail.Size = new System.Drawing.Size(150, 21);
            this._cbAnzahlElementeProMail.TabIndex = 3;
            this._cbAnzahlElementeProMail.SelectedIndexChanged += new System.EventHandler(this._cbAnzahlElementeProMail_SelectedIndexChanged);
            // 
            // _lblAnzahlElementeProMail
            // 
            this._lblAnzahlElementeProMail.AutoSize = true;
            this._lblAnzahlElementeProMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblAnzahlElementeProMail.Location = new System.Drawing.Point(6, 56);
            this._lblAnzahlElementeProMail.Name = "_lblAnzahlElementeProMail";
            this._lblAnzahlElementeProMail.Size = new System.Drawing.Size(158, 13);
            this._lblAnzahlElementeProMail.TabIndex = 0;
            this._lblAnzahlElementeProMail.Text = "maximale Anzahl pro Mail:       ";
            // 
            // _enumSMTPAuthentication
            // 
            this._enumSMTPAuthentication.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "SmtpAuthenticationType", true));
            this._enumSMTPAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._enumSMTPAuthentication.FormattingEnabled = true;
            this._enumSMTPAuthentication.Items.AddRange(new object[] {
            "Keines",
            "Authentifizierung"});
            this._fastForwardErrorProvider.SetLabel(this._enumSMTPAuthentication, this._lblMailserver_SMTP_AuthTyp);
            this._enumSMTPAuthentication.Location = new System.Drawing.Point(135, 102);
            this._enumSMTPAuthentication.Name = "_enumSMTPAuthentication";
            this._enumSMTPAuthentication.Size = new System.Drawing.Size(132, 21);
            this._enumSMTPAuthentication.TabIndex = 4;
            this._enumSMTPAuthentication.Text = "Keines";
            // 
            // _lblMailserver_SMTP_AuthTyp
            // 
            this._lblMailserver_SMTP_AuthTyp.AutoSize = true;
            this._lblMailserver_SMTP_AuthTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_SMTP_AuthTyp.Location = new System.Drawing.Point(6, 106);
            this._lblMailserver_SMTP_AuthTyp.Name = "_lblMailserver_SMTP_AuthTyp";
            this._lblMailserver_SMTP_AuthTyp.Size = new System.Drawing.Size(118, 13);
            this._lblMailserver_SMTP_AuthTyp.TabIndex = 16;
            this._lblMailserver_SMTP_AuthTyp.Text = "Authentifizierungsart:";
            // 
            // _txtMailserverUser
            // 
            this._txtMailserverUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverUser", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverUser, this._lblMailserver_Kennung);
            this._txtMailserverUser.Location = new System.Drawing.Point(135, 18);
            this._txtMailserverUser.Name = "_txtMailserverUser";
            this._txtMailserverUser.Size = new System.Drawing.Size(132, 20);
            this._txtMailserverUser.TabIndex = 1;
            // 
            // _lblMailserver_Kennung
            // 
            this._lblMailserver_Kennung.AutoSize = true;
            this._lblMailserver_Kennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Kennung.Location = new System.Drawing.Point(6, 22);
            this._lblMailserver_Kennung.Name = "_lblMailserver_Kennung";
            this._lblMailserver_Kennung.Size = new System.Drawing.Size(56, 13);
            this._lblMailserver_Kennung.TabIndex = 1;
            this._lblMailserver_Kennung.Text = "Benutzer:";
            // 
            // _txtMailserverUserPasswort
            // 
            this._txtMailserverUserPasswort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverPass", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverUserPasswort, this._lblMailserver_Passwort);
            this._txtMailserverUserPasswort.Location = new System.Drawing.Point(135, 46);
            this._txtMailserverUserPasswort.Name = "_txtMailserverUserPasswort";
            this._txtMailserverUserPasswort.PasswordChar = '*';
            this._txtMailserverUserPasswort.Size = new System.Drawing.Size(132, 20);
            this._txtMailserverUserPasswort.TabIndex = 2;
            // 
            // _lblMailserver_Passwort
            // 
            this._lblMailserver_Passwort.AutoSize = true;
            this._lblMailserver_Passwort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Passwort.Location = new System.Drawing.Point(6, 50);
            this._lblMailserver_Passwort.Name = "_lblMailserver_Passwort";
            this._lblMailserver_Passwort.Size = new System.Drawing.Size(50, 13);
            this._lblMailserver_Passwort.TabIndex = 3;
            this._lblMailserver_Passwort.Text = "Passwort:";
            // 
            // _txtMailserverUserPasswort_WDH
            // 
            this._txtMailserverUserPasswort_WDH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverPassWDH", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverUserPasswort_WDH, this._lblMailserver_Passwort_Wiederholung);
            this._txtMailserverUserPasswort_WDH.Location = new System.Drawing.Point(135, 74);
            this._txtMailserverUserPasswort_WDH.Name = "_txtMailserverUserPasswort_WDH";
            this._txtMailserverUserPasswort_WDH.PasswordChar = '*';
            this._txtMailserverUserPasswort_WDH.Size = new System.Drawing.Size(132, 20);
            this._txtMailserverUserPasswort_WDH.TabIndex = 3;
            // 
            // _lblMailserver_Passwort_Wiederholung
            // 
            this._lblMailserver_Passwort_Wiederholung.AutoSize = true;
            this._lblMailserver_Passwort_Wiederholung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Passwort_Wiederholung.Location = new System.Drawing.Point(6, 78);
            this._lblMailserver_Passwort_Wiederholung.Name = "_lblMailserver_Passwort_Wiederholung";
            this._lblMailserver_Passwort_Wiederholung.Size = new System.Drawing.Size(119, 13);
            this._lblMailserver_Passwort_Wiederholung.TabIndex = 5;
            this._lblMailserver_Passwort_Wiederholung.Text = "Passwort (wiederholen):";
            // 
            // _enumSMTPConnect
            // 
            this._enumSMTPConnect.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "SmtpConnectType", true));
            this._enumSMTPConnect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._enumSMTPConnect.FormattingEnabled = true;
            this._enumSMTPConnect.Items.AddRange(new object[] {
            "Normal",
            "SSL Auto"});
            this._fastForwardErrorProvider.SetLabel(this._enumSMTPConnect, this._lblMailserver_SMTP_ConnectTyp);
            this._enumSMTPConnect.Location = new System.Drawing.Point(139, 77);
            this._enumSMTPConnect.Name = "_enumSMTPConnect";
            this._enumSMTPConnect.Size = new System.Drawing.Size(134, 21);
            this._enumSMTPConnect.TabIndex = 3;
            this._enumSMTPConnect.Text = "Normal";
            // 
            // _lblMailserver_SMTP_ConnectTyp
            // 
            this._lblMailserver_SMTP_ConnectTyp.AutoSize = true;
            this._lblMailserver_SMTP_ConnectTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_SMTP_ConnectTyp.Location = new System.Drawing.Point(6, 81);
            this._lblMailserver_SMTP_ConnectTyp.Name = "_lblMailserver_SMTP_ConnectTyp";
            this._lblMailserver_SMTP_ConnectTyp.Size = new System.Drawing.Size(113, 13);
            this._lblMailserver_SMTP_ConnectTyp.TabIndex = 19;
            this._lblMailserver_SMTP_ConnectTyp.Text = "Verbindungstyp:";
            this._lblMailserver_SMTP_ConnectTyp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _txtMailserver
            // 
            this._txtMailserver.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Mailserver", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserver, this._lblMailserver_Mailservername);
            this._txtMailserver.Location = new System.Drawing.Point(139, 21);
            this._txtMailserver.Name = "_txtMailserver";
            this._txtMailserver.Size = new System.Drawing.Size(134, 20);
            this._txtMailserver.TabIndex = 1;
            // 
            // _lblMailserver_Mailservername
            // 
            this._lblMailserver_Mailservername.AutoSize = true;
            this._lblMailserver_Mailservername.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Mailservername.Location = new System.Drawing.Point(6, 25);
            this._lblMailserver_Mailservername.Name = "_lblMailserver_Mailservername";
            this._lblMailserver_Mailservername.Size = new System.Drawing.Size(86, 13);
            this._lblMailserver_Mailservername.TabIndex = 7;
            this._lblMailserver_Mailservername.Text = "Serveradresse:";
            // 
            // _txtSmtpLogfile
            // 
            this._txtSmtpLogfile.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "SmtpLogFileName", true));
            this._fastForwardErrorProvider.SetLabel(this._txtSmtpLogfile, this._lblMailserver_SMTP_Logfile);
            this._txtSmtpLogfile.Location = new System.Drawing.Point(180, 44);
            this._txtSmtpLogfile.Name = "_txtSmtpLogfile";
            this._txtSmtpLogfile.Size = new System.Drawing.Size(417, 20);
            this._txtSmtpLogfile.TabIndex = 4;
            // 
            // _lblMailserver_SMTP_Logfile
            // 
            this._lblMailserver_SMTP_Logfile.AutoSize = true;
            this._lblMailserver_SMTP_Logfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_SMTP_Logfile.Location = new System.Drawing.Point(12, 48);
            this._lblMailserver_SMTP_Logfile.Name = "_lblMailserver_SMTP_Logfile";
            this._lblMailserver_SMTP_Logfile.Size = new System.Drawing.Size(81, 13);
            this._lblMailserver_SMTP_Logfile.TabIndex = 15;
            this._lblMailserver_SMTP_Logfile.Text = "SMTP Logfile:";
            this._lblMailserver_SMTP_Logfile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _txtMailserverPort
            // 
            this._txtMailserverPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverPort", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverPort, this._lblMailserver_Port);
            this._txtMailserverPort.Location = new System.Drawing.Point(139, 49);
            this._txtMailserverPort.Name = "_txtMailserverPort";
            this._txtMailserverPort.Size = new System.Drawing.Size(134, 20);
            this._txtMailserverPort.TabIndex = 2;
            // 
            // _lblMailserver_Port
            // 
            this._lblMailserver_Port.AutoSize = true;
            this._lblMailserver_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Port.Location = new System.Drawing.Point(6, 53);
            this._lblMailserver_Port.Name = "_lblMailserver_Port";
            this._lblMailserver_Port.Size = new System.Drawing.Size(26, 13);
            this._lblMailserver_Port.TabIndex = 13;
            this._lblMailserver_Port.Text = "Port:";
            // 
            // _txtUpdateServiceProxy
            // 
            this._txtUpdateServiceProxy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtUpdateServiceProxy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "UpdateServiceProxy", true));
            this._fastForwardErrorProvider.SetLabel(this._txtUpdateServiceProxy, this._lblUpdateServiceProxy);
            this._txtUpdateServiceProxy.Location = new System.Drawing.Point(148, 26);
            this._txtUpdateServiceProxy.Name = "_txtUpdateServiceProxy";
            this._txtUpdateServiceProxy.Size = new System.Drawing.Size(354, 20);
            this._txtUpdateServiceProxy.TabIndex = 8;
            this._txtUpdateServiceProxy.TextChanged += new System.EventHandler(this._txtUpdateServiceProxy_TextChanged);
            // 
            // _lblUpdateServiceProxy
            // 
            this._lblUpdateServiceProxy.AutoSize = true;
            this._lblUpdateServiceProxy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblUpdateServiceProxy.Location = new System.Drawing.Point(10, 32);
            this._lblUpdateServiceProxy.Name = "_lblUpdateServiceProxy";
            this._lblUpdateServiceProxy.Size = new System.Drawing.Size(33, 13);
            this._lblUpdateServiceProxy.TabIndex = 7;
            this._lblUpdateServiceProxy.Text = "Proxy:";
            // 
            // _txtUpdateServiceProxyKennung
            // 
            this._txtUpdateServiceProxyKennung.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "UpdateServiceProxyKennung", true));
            this._fastForwardErrorProvider.SetLabel(this._txtUpdateServiceProxyKennung, this._lblUpdateServiceKennung);
            this._txtUpdateServiceProxyKennung.Location = new System.Drawing.Point(148, 52);
            this._txtUpdateServiceProxyKennung.Name = "_txtUpdateServiceProxyKennung";
            this._txtUpdateServiceProxyKennung.Size = new System.Drawing.Size(158, 20);
            this._txtUpdateServiceProxyKennung.TabIndex = 1;
            this._txtUpdateServiceProxyKennung.TextChanged += new System.EventHandler(this._txtUpdateServiceProxyKennung_TextChanged);
            // 
            // _lblUpdateServiceKennung
            // 
            this._lblUpdateServiceKennung.AutoSize = true;
            this._lblUpdateServiceKennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblUpdateServiceKennung.Location = new System.Drawing.Point(10, 56);
            this._lblUpdateServiceKennung.Name = "_lblUpdateServiceKennung";
            this._lblUpdateServiceKennung.Size = new System.Drawing.Size(56, 13);
            this._lblUpdateServiceKennung.TabIndex = 1;
            this._lblUpdateServiceKennung.Text = "Benutzer:";
            // 
            // _txtUpdateServiceProxyPasswort
            // 
            this._txtUpdateServiceProxyPasswort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "UpdateServiceProxyPasswort", true));
            this._fastForwardErrorProvider.SetLabel(this._txtUpdateServiceProxyPasswort, this._lblUpdateServicePasswort);
            this._txtUpdateServiceProxyPasswort.Location = new System.Drawing.Point(148, 80);
            this._txtUpdateServiceProxyPasswort.Name = "_txtUpdateServiceProxyPasswort";
            this._txtUpdateServiceProxyPasswort.PasswordChar = '*';
            this._txtUpdateServiceProxyPasswort.Size = new System.Drawing.Size(158, 20);
            this._txtUpdateServiceProxyPasswort.TabIndex = 2;
            this._txtUpdateServiceProxyPasswort.TextChanged += new System.EventHandler(this._txtUpdateServiceProxyPasswort_TextChanged);
            // 
            // _lblUpdateServicePasswort
            // 
            this._lblUpdateServicePasswort.AutoSize = true;
            this._lblUpdateServicePasswort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblUpdateServicePasswort.Location = new System.Drawing.Point(10, 84);
            this._lblUpdateServicePasswort.Name = "_lblUpdateServicePasswort";
            this._lblUpdateServicePasswort.Size = new System.Drawing.Size(50, 13);
            this._lblUpdateServicePasswort.TabIndex = 3;
            this._lblUpdateServicePasswort.Text = "Passwort:";
            // 
            // _txtUpdateServiceProxyPasswort_WDH
            // 
            this._txtUpdateServiceProxyPasswort_WDH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "UpdateServiceProxyPasswort_WDH", true));
            this._fastForwardErrorProvider.SetLabel(this._txtUpdateServiceProxyPasswort_WDH, this._lblWebservice_Passwort_Wiederholung);
            this._txtUpdateServiceProxyPasswort_WDH.Location = new System.Drawing.Point(148, 108);
            this._txtUpdateServiceProxyPasswort_WDH.Name = "_txtUpdateServiceProxyPasswort_WDH";
            this._txtUpdateServiceProxyPasswort_WDH.PasswordChar = '*';
            this._txtUpdateServiceProxyPasswort_WDH.Size = new System.Drawing.Size(158, 20);
            this._txtUpdateServiceProxyPasswort_WDH.TabIndex = 3;
            this._txtUpdateServiceProxyPasswort_WDH.TextChanged += new System.EventHandler(this._txtUpdateServiceProxyPasswort_WDH_TextChanged);
            // 
            // _txtTimeout
            // 
            this._txtTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtTimeout.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "TimeoutWebservice", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._fastForwardErrorProvider.SetLabel(this._txtTimeout, this._lblTimeout);
            this._txtTimeout.Location = new System.Drawing.Point(148, 53);
            this._txtTimeout.Name = "_txtTimeout";
            this._txtTimeout.Size = new System.Drawing.Size(158, 20);
            this._txtTimeout.TabIndex = 14;
            // 
            // _lblTimeout
            // 
            this._lblTimeout.AutoSize = true;
            this._lblTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblTimeout.Location = new System.Drawing.Point(10, 56);
            this._lblTimeout.Name = "_lblTimeout";
            this._lblTimeout.Size = new System.Drawing.Size(95, 13);
            this._lblTimeout.TabIndex = 13;
            this._lblTimeout.Text = "Timeout in Sek.:";
            // 
            // _txtUpdateService
            // 
            this._txtUpdateService.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtUpdateService.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "UpdateService", true));
            this._fastForwardErrorProvider.SetLabel(this._txtUpdateService, this._lblUpdateService);
            this._txtUpdateService.Location = new System.Drawing.Point(148, 25);
            this._txtUpdateService.Name = "_txtUpdateService";
            this._txtUpdateService.Size = new System.Drawing.Size(354, 20);
            this._txtUpdateService.TabIndex = 12;
            // 
            // _lblUpdateService
            // 
            this._lblUpdateService.AutoSize = true;
            this._lblUpdateService.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblUpdateService.Location = new System.Drawing.Point(10, 28);
            this._lblUpdateService.Name = "_lblUpdateService";
            this._lblUpdateService.Size = new System.Drawing.Size(37, 13);
            this._lblUpdateService.TabIndex = 11;
            this._lblUpdateService.Text = "Server:";
            // 
            // _txtMailserverProxyUser
            // 
            this._txtMailserverProxyUser.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverProxyUser", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverProxyUser, this._lblProxy_Kennung);
            this._txtMailserverProxyUser.Location = new System.Drawing.Point(135, 19);
            this._txtMailserverProxyUser.Name = "_txtMailserverProxyUser";
            this._txtMailserverProxyUser.Size = new System.Drawing.Size(125, 20);
            this._txtMailserverProxyUser.TabIndex = 1;
            // 
            // _lblProxy_Kennung
            // 
            this._lblProxy_Kennung.AutoSize = true;
            this._lblProxy_Kennung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblProxy_Kennung.Location = new System.Drawing.Point(6, 23);
            this._lblProxy_Kennung.Name = "_lblProxy_Kennung";
            this._lblProxy_Kennung.Size = new System.Drawing.Size(56, 13);
            this._lblProxy_Kennung.TabIndex = 1;
            this._lblProxy_Kennung.Text = "Benutzer:";
            // 
            // _txtMailserverProxyPass
            // 
            this._txtMailserverProxyPass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverProxyPass", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverProxyPass, this._lblProxy_Passwort);
            this._txtMailserverProxyPass.Location = new System.Drawing.Point(135, 47);
            this._txtMailserverProxyPass.Name = "_txtMailserverProxyPass";
            this._txtMailserverProxyPass.PasswordChar = '*';
            this._txtMailserverProxyPass.Size = new System.Drawing.Size(125, 20);
            this._txtMailserverProxyPass.TabIndex = 2;
            // 
            // _lblProxy_Passwort
            // 
            this._lblProxy_Passwort.AutoSize = true;
            this._lblProxy_Passwort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblProxy_Passwort.Location = new System.Drawing.Point(6, 51);
            this._lblProxy_Passwort.Name = "_lblProxy_Passwort";
            this._lblProxy_Passwort.Size = new System.Drawing.Size(50, 13);
            this._lblProxy_Passwort.TabIndex = 3;
            this._lblProxy_Passwort.Text = "Passwort:";
            // 
            // _txtMailserverProxyPass_WDH
            // 
            this._txtMailserverProxyPass_WDH.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverProxyPassWDH", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverProxyPass_WDH, this._lblWebservice_Passwort_Wiederholung);
            this._txtMailserverProxyPass_WDH.Location = new System.Drawing.Point(135, 75);
            this._txtMailserverProxyPass_WDH.Name = "_txtMailserverProxyPass_WDH";
            this._txtMailserverProxyPass_WDH.PasswordChar = '*';
            this._txtMailserverProxyPass_WDH.Size = new System.Drawing.Size(125, 20);
            this._txtMailserverProxyPass_WDH.TabIndex = 3;
            // 
            // _enumProxyProtocolType
            // 
            this._enumProxyProtocolType.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "MailserverProxyProtocolType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._enumProxyProtocolType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._enumProxyProtocolType.FormattingEnabled = true;
            this._enumProxyProtocolType.Items.AddRange(new object[] {
            "HTTP",
            "SOCKS 5"});
            this._fastForwardErrorProvider.SetLabel(this._enumProxyProtocolType, this._lblProxy_Protokoll);
            this._enumProxyProtocolType.Location = new System.Drawing.Point(127, 77);
            this._enumProxyProtocolType.Name = "_enumProxyProtocolType";
            this._enumProxyProtocolType.Size = new System.Drawing.Size(134, 21);
            this._enumProxyProtocolType.TabIndex = 3;
            this._enumProxyProtocolType.Text = "HTTP";
            // 
            // _lblProxy_Protokoll
            // 
            this._lblProxy_Protokoll.AutoSize = true;
            this._lblProxy_Protokoll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblProxy_Protokoll.Location = new System.Drawing.Point(6, 81);
            this._lblProxy_Protokoll.Name = "_lblProxy_Protokoll";
            this._lblProxy_Protokoll.Size = new System.Drawing.Size(48, 13);
            this._lblProxy_Protokoll.TabIndex = 20;
            this._lblProxy_Protokoll.Text = "Protokoll:";
            // 
            // _txtMailserverProxy
            // 
            this._txtMailserverProxy.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverProxy", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverProxy, this._lblProxy_Proxyname);
            this._txtMailserverProxy.Location = new System.Drawing.Point(127, 21);
            this._txtMailserverProxy.Name = "_txtMailserverProxy";
            this._txtMailserverProxy.Size = new System.Drawing.Size(134, 20);
            this._txtMailserverProxy.TabIndex = 1;
            // 
            // _lblProxy_Proxyname
            // 
            this._lblProxy_Proxyname.AutoSize = true;
            this._lblProxy_Proxyname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblProxy_Proxyname.Location = new System.Drawing.Point(6, 25);
            this._lblProxy_Proxyname.Name = "_lblProxy_Proxyname";
            this._lblProxy_Proxyname.Size = new System.Drawing.Size(115, 13);
            this._lblProxy_Proxyname.TabIndex = 9;
            this._lblProxy_Proxyname.Text = "Proxy Servername:";
            // 
            // _txtMailserverProxyPort
            // 
            this._txtMailserverProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailserverProxyPort", true));
            this._fastForwardErrorProvider.SetLabel(this._txtMailserverProxyPort, this._lblProxy_Port);
            this._txtMailserverProxyPort.Location = new System.Drawing.Point(127, 49);
            this._txtMailserverProxyPort.Name = "_txtMailserverProxyPort";
            this._txtMailserverProxyPort.Size = new System.Drawing.Size(134, 20);
            this._txtMailserverProxyPort.TabIndex = 2;
            // 
            // _lblProxy_Port
            // 
            this._lblProxy_Port.AutoSize = true;
            this._lblProxy_Port.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblProxy_Port.Location = new System.Drawing.Point(6, 53);
            this._lblProxy_Port.Name = "_lblProxy_Port";
            this._lblProxy_Port.Size = new System.Drawing.Size(26, 13);
            this._lblProxy_Port.TabIndex = 7;
            this._lblProxy_Port.Text = "Port:";
            // 
            // _txtEmailSender
            // 
            this._txtEmailSender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))); // Mono: no vertical anchor puts it above its frame
            this._txtEmailSender.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "MailFromAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._fastForwardErrorProvider.SetLabel(this._txtEmailSender, this._lblMailserver_Absender);
            this._txtEmailSender.Location = new System.Drawing.Point(180, 16);
            this._txtEmailSender.Name = "_txtEmailSender";
            this._txtEmailSender.Size = new System.Drawing.Size(417, 20);
            this._txtEmailSender.TabIndex = 5;
            // 
            // _lblMailserver_Absender
            // 
            this._lblMailserver_Absender.AutoSize = true;
            this._lblMailserver_Absender.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblMailserver_Absender.Location = new System.Drawing.Point(12, 20);
            this._lblMailserver_Absender.Name = "_lblMailserver_Absender";
            this._lblMailserver_Absender.Size = new System.Drawing.Size(117, 13);
            this._lblMailserver_Absender.TabIndex = 4;
            this._lblMailserver_Absender.Text = "Absender (E-Mail)::";
            // 
            // _frameEmail
            // 
            this._frameEmail.Controls.Add(this._lblMailserver_Empfaenger);
            this._frameEmail.Controls.Add(this._txtEmpfaengerAdresse);
            this._frameEmail.Controls.Add(this._cbAnzahlElementeProMail);
            this._frameEmail.Controls.Add(this._lblAnzahlElementeProMail);
            this._frameEmail.Location = new System.Drawing.Point(8, 74);
            this._frameEmail.Name = "_frameEmail";
            this._frameEmail.Size = new System.Drawing.Size(603, 92);
            this._frameEmail.TabIndex = 2;
            this._frameEmail.TabStop = false;
            this._frameEmail.Text = "E-Mail Ergebnis";
            // 
            // _frameDateisystem
            // 
            this._frameDateisystem.Controls.Add(this._btnSelectFolder);
            this._frameDateisystem.Controls.Add(this._lblXMLExportVerzeichnis);
            this._frameDateisystem.Controls.Add(this._txtXMLExportVerzeichnis);
            this._frameDateisystem.Location = new System.Drawing.Point(8, 8);
            this._frameDateisystem.Name = "_frameDateisystem";
            this._frameDateisystem.Size = new System.Drawing.Size(603, 60);
            this._frameDateisystem.TabIndex = 1;
            this._frameDateisystem.TabStop = false;
            this._frameDateisystem.Text = "Dateisystem";
            // 
            // _btnSelectFolder
            // 
            this._btnSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))); // Mono: no vertical anchor puts it above its frame
            this._btnSelectFolder.ErrorImage = null;
            this._btnSelectFolder.Image = global::com.mivenia.FastForward.Properties.Resources.openfolderHS;
            this._btnSelectFolder.InitialImage = null;
            this._btnSelectFolder.Location = new System.Drawing.Point(154, 29);
            this._btnSelectFolder.Name = "_btnSelectFolder";
            this._btnSelectFolder.Size = new System.Drawing.Size(16, 16);
            this._btnSelectFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btnSelectFolder.TabIndex = 49;
            this._btnSelectFolder.TabStop = false;
            this._btnSelectFolder.Click += new System.EventHandler(this._btnSelectFolder_Click);
            // 
            // _tabMailserver
            // 
            this._tabMailserver.Controls.Add(this.groupBox1);
            this._tabMailserver.Controls.Add(this._btnTestMailserverSettings);
            this._tabMailserver.Controls.Add(this._frameMailserver);
            this._tabMailserver.Location = new System.Drawing.Point(4, 22);
            this._tabMailserver.Name = "_tabMailserver";
            this._tabMailserver.Padding = new System.Windows.Forms.Padding(3);
            this._tabMailserver.Size = new System.Drawing.Size(722, 521);
            this._tabMailserver.TabIndex = 1;
            this._tabMailserver.Text = "Email";
            this._tabMailserver.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._chkUseOutlookAsMailserver);
            this.groupBox1.Controls.Add(this._lblEmail_Setting_Receiver);
            this.groupBox1.Controls.Add(this._lblEmailEmpfaenger);
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(640, 47);
            this.groupBox1.TabIndex = 76;
            this.groupBox1.TabStop = false;
            // 
            // _chkUseOutlookAsMailserver
            // 
            this._chkUseOutlookAsMailserver.AutoSize = true;
            this._chkUseOutlookAsMailserver.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "UseOutlookAsMailserver", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkUseOutlookAsMailserver.Location = new System.Drawing.Point(15, 19);
            this._chkUseOutlookAsMailserver.Name = "_chkUseOutlookAsMailserver";
            this._chkUseOutlookAsMailserver.Size = new System.Drawing.Size(249, 17);
            this._chkUseOutlookAsMailserver.TabIndex = 3;
            this._chkUseOutlookAsMailserver.Text = "Outlook als Mailserver verwenden (SW muss gestartet bleiben)";
            this._chkUseOutlookAsMailserver.UseVisualStyleBackColor = true;
            this._chkUseOutlookAsMailserver.CheckedChanged += new System.EventHandler(this._chkUseOutlookAsMailserver_CheckedChanged);
            // 
            // _lblEmail_Setting_Receiver
            // 
            this._lblEmail_Setting_Receiver.AutoSize = true;
            this._lblEmail_Setting_Receiver.Location = new System.Drawing.Point(382, 20);
            this._lblEmail_Setting_Receiver.Name = "_lblEmail_Setting_Receiver";
            this._lblEmail_Setting_Receiver.Size = new System.Drawing.Size(16, 13);
            this._lblEmail_Setting_Receiver.TabIndex = 74;
            this._lblEmail_Setting_Receiver.TabStop = true;
            this._lblEmail_Setting_Receiver.Text = "...";
            this._lblEmail_Setting_Receiver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Setting_Receiver_LinkClicked);
            // 
            // _lblEmailEmpfaenger
            // 
            this._lblEmailEmpfaenger.AutoSize = true;
            this._lblEmailEmpfaenger.Location = new System.Drawing.Point(293, 20);
            this._lblEmailEmpfaenger.Name = "_lblEmailEmpfaenger";
            this._lblEmailEmpfaenger.Size = new System.Drawing.Size(83, 13);
            this._lblEmailEmpfaenger.TabIndex = 75;
            this._lblEmailEmpfaenger.Text = "Email Empfänger:";
            this._lblEmailEmpfaenger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _btnTestMailserverSettings
            // 
            this._btnTestMailserverSettings.Location = new System.Drawing.Point(514, 434);
            this._btnTestMailserverSettings.Name = "_btnTestMailserverSettings";
            this._btnTestMailserverSettings.Size = new System.Drawing.Size(134, 23);
            this._btnTestMailserverSettings.TabIndex = 3;
            this._btnTestMailserverSettings.Text = "Ergebnis-Email testen";
            this._btnTestMailserverSettings.UseVisualStyleBackColor = true;
            this._btnTestMailserverSettings.Click += new System.EventHandler(this._btnTestMailserverSettings_Click);
            // 
            // _frameMailserver
            // 
            this._frameMailserver.Controls.Add(this._btnGetOutlookSender);
            this._frameMailserver.Controls.Add(this._txtEmailSender);
            this._frameMailserver.Controls.Add(this._frameProxy);
            this._frameMailserver.Controls.Add(this._lblMailserver_Absender);
            this._frameMailserver.Controls.Add(this._txtSmtpLogfile);
            this._frameMailserver.Controls.Add(this._btnSelectSMTP_Logfile);
            this._frameMailserver.Controls.Add(this._frameMailserver_Authentication);
            this._frameMailserver.Controls.Add(this._lblMailserver_SMTP_Logfile);
            this._frameMailserver.Controls.Add(this._frameMailserver_Server);
            this._frameMailserver.Location = new System.Drawing.Point(8, 61);
            this._frameMailserver.Name = "_frameMailserver";
            this._frameMailserver.Size = new System.Drawing.Size(640, 364);
            this._frameMailserver.TabIndex = 1;
            this._frameMailserver.TabStop = false;
            this._frameMailserver.Text = "Mailserver";
            // 
            // _btnGetOutlookSender
            // 
            this._btnGetOutlookSender.AutoSize = true;
            this._btnGetOutlookSender.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btnGetOutlookSender.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.miveniaBindingSource1, "UseOutlookAsMailserver", true));
            this._btnGetOutlookSender.Enabled = false;
            this._btnGetOutlookSender.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnGetOutlookSender.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this._btnGetOutlookSender.Image = global::com.mivenia.FastForward.Properties.Resources.Outlook;
            this._btnGetOutlookSender.Location = new System.Drawing.Point(147, 14);
            this._btnGetOutlookSender.Name = "_btnGetOutlookSender";
            this._btnGetOutlookSender.Size = new System.Drawing.Size(24, 24);
            this._btnGetOutlookSender.TabIndex = 76;
            this._btnGetOutlookSender.UseVisualStyleBackColor = true;
            this._btnGetOutlookSender.Click += new System.EventHandler(this._btnGetOutlookSender_Click);
            // 
            // _frameProxy
            // 
            this._frameProxy.Controls.Add(this._frameProxy_Authentication);
            this._frameProxy.Controls.Add(this._frameProxy_Server);
            this._frameProxy.Location = new System.Drawing.Point(12, 216);
            this._frameProxy.Name = "_frameProxy";
            this._frameProxy.Size = new System.Drawing.Size(619, 140);
            this._frameProxy.TabIndex = 4;
            this._frameProxy.TabStop = false;
            this._frameProxy.Text = "Proxy";
            // 
            // _frameProxy_Authentication
            // 
            this._frameProxy_Authentication.Controls.Add(this._txtMailserverProxyUser);
            this._frameProxy_Authentication.Controls.Add(this._lblProxy_Kennung);
            this._frameProxy_Authentication.Controls.Add(this._lblProxy_Passwort_Wiederholung);
            this._frameProxy_Authentication.Controls.Add(this._txtMailserverProxyPass);
            this._frameProxy_Authentication.Controls.Add(this._txtMailserverProxyPass_WDH);
            this._frameProxy_Authentication.Controls.Add(this._lblProxy_Passwort);
            this._frameProxy_Authentication.Location = new System.Drawing.Point(318, 21);
            this._frameProxy_Authentication.Name = "_frameProxy_Authentication";
            this._frameProxy_Authentication.Size = new System.Drawing.Size(292, 108);
            this._frameProxy_Authentication.TabIndex = 2;
            this._frameProxy_Authentication.TabStop = false;
            this._frameProxy_Authentication.Text = "Proxy-Authentifizierung";
            // 
            // _lblProxy_Passwort_Wiederholung
            // 
            this._lblProxy_Passwort_Wiederholung.AutoSize = true;
            this._lblProxy_Passwort_Wiederholung.Location = new System.Drawing.Point(6, 79);
            this._lblProxy_Passwort_Wiederholung.Name = "_lblProxy_Passwort_Wiederholung";
            this._lblProxy_Passwort_Wiederholung.Size = new System.Drawing.Size(119, 13);
            this._lblProxy_Passwort_Wiederholung.TabIndex = 5;
            this._lblProxy_Passwort_Wiederholung.Text = "Passwort (wiederholen):";
            // 
            // _frameProxy_Server
            // 
            this._frameProxy_Server.Controls.Add(this._enumProxyProtocolType);
            this._frameProxy_Server.Controls.Add(this._txtMailserverProxy);
            this._frameProxy_Server.Controls.Add(this._txtMailserverProxyPort);
            this._frameProxy_Server.Controls.Add(this._lblProxy_Protokoll);
            this._frameProxy_Server.Controls.Add(this._lblProxy_Port);
            this._frameProxy_Server.Controls.Add(this._lblProxy_Proxyname);
            this._frameProxy_Server.Location = new System.Drawing.Point(12, 21);
            this._frameProxy_Server.Name = "_frameProxy_Server";
            this._frameProxy_Server.Size = new System.Drawing.Size(293, 108);
            this._frameProxy_Server.TabIndex = 1;
            this._frameProxy_Server.TabStop = false;
            this._frameProxy_Server.Text = "Proxy-Server";
            // 
            // _btnSelectSMTP_Logfile
            // 
            this._btnSelectSMTP_Logfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSelectSMTP_Logfile.ErrorImage = null;
            this._btnSelectSMTP_Logfile.Image = global::com.mivenia.FastForward.Properties.Resources.openfolderHS;
            this._btnSelectSMTP_Logfile.InitialImage = null;
            this._btnSelectSMTP_Logfile.Location = new System.Drawing.Point(151, 46);
            this._btnSelectSMTP_Logfile.Name = "_btnSelectSMTP_Logfile";
            this._btnSelectSMTP_Logfile.Size = new System.Drawing.Size(16, 16);
            this._btnSelectSMTP_Logfile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btnSelectSMTP_Logfile.TabIndex = 50;
            this._btnSelectSMTP_Logfile.TabStop = false;
            this._btnSelectSMTP_Logfile.Click += new System.EventHandler(this._btnSelectSMTP_Logfile_Click);
            // 
            // _frameMailserver_Authentication
            // 
            this._frameMailserver_Authentication.Controls.Add(this._enumSMTPAuthentication);
            this._frameMailserver_Authentication.Controls.Add(this._lblMailserver_Kennung);
            this._frameMailserver_Authentication.Controls.Add(this._txtMailserverUser);
            this._frameMailserver_Authentication.Controls.Add(this._txtMailserverUserPasswort);
            this._frameMailserver_Authentication.Controls.Add(this._lblMailserver_SMTP_AuthTyp);
            this._frameMailserver_Authentication.Controls.Add(this._lblMailserver_Passwort);
            this._frameMailserver_Authentication.Controls.Add(this._lblMailserver_Passwort_Wiederholung);
            this._frameMailserver_Authentication.Controls.Add(this._txtMailserverUserPasswort_WDH);
            this._frameMailserver_Authentication.Location = new System.Drawing.Point(330, 74);
            this._frameMailserver_Authentication.Name = "_frameMailserver_Authentication";
            this._frameMailserver_Authentication.Size = new System.Drawing.Size(301, 136);
            this._frameMailserver_Authentication.TabIndex = 2;
            this._frameMailserver_Authentication.TabStop = false;
            this._frameMailserver_Authentication.Text = "Mailserver-Authentifizierung";
            // 
            // _frameMailserver_Server
            // 
            this._frameMailserver_Server.Controls.Add(this._enumSMTPConnect);
            this._frameMailserver_Server.Controls.Add(this._lblMailserver_Mailservername);
            this._frameMailserver_Server.Controls.Add(this._txtMailserver);
            this._frameMailserver_Server.Controls.Add(this._lblMailserver_Port);
            this._frameMailserver_Server.Controls.Add(this._lblMailserver_SMTP_ConnectTyp);
            this._frameMailserver_Server.Controls.Add(this._chkUseMailserverProxy);
            this._frameMailserver_Server.Controls.Add(this._txtMailserverPort);
            this._frameMailserver_Server.Location = new System.Drawing.Point(12, 74);
            this._frameMailserver_Server.Name = "_frameMailserver_Server";
            this._frameMailserver_Server.Size = new System.Drawing.Size(305, 136);
            this._frameMailserver_Server.TabIndex = 1;
            this._frameMailserver_Server.TabStop = false;
            this._frameMailserver_Server.Text = "Mailserver";
            // 
            // _chkUseMailserverProxy
            // 
            this._chkUseMailserverProxy.AutoSize = true;
            this._chkUseMailserverProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "UseMailserverProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkUseMailserverProxy.Location = new System.Drawing.Point(9, 107);
            this._chkUseMailserverProxy.Name = "_chkUseMailserverProxy";
            this._chkUseMailserverProxy.Size = new System.Drawing.Size(108, 17);
            this._chkUseMailserverProxy.TabIndex = 51;
            this._chkUseMailserverProxy.Text = "Proxy verwenden";
            this._chkUseMailserverProxy.UseVisualStyleBackColor = true;
            // 
            // _tabMessages
            // 
            this._tabMessages.Controls.Add(this._frameSuppressedMessages);
            this._tabMessages.Location = new System.Drawing.Point(4, 22);
            this._tabMessages.Name = "_tabMessages";
            this._tabMessages.Size = new System.Drawing.Size(722, 521);
            this._tabMessages.TabIndex = 6;
            this._tabMessages.Text = "Meldungen";
            this._tabMessages.UseVisualStyleBackColor = true;
            // 
            // _frameSuppressedMessages
            // 
            this._frameSuppressedMessages.Controls.Add(this._btnActivateAllMessages);
            this._frameSuppressedMessages.Controls.Add(this._btnActivateMessage);
            this._frameSuppressedMessages.Controls.Add(this._frameSuppressedMessageReturnValue);
            this._frameSuppressedMessages.Controls.Add(this._treeViewMessages);
            this._frameSuppressedMessages.Location = new System.Drawing.Point(8, 8);
            this._frameSuppressedMessages.Name = "_frameSuppressedMessages";
            this._frameSuppressedMessages.Size = new System.Drawing.Size(644, 375);
            this._frameSuppressedMessages.TabIndex = 0;
            this._frameSuppressedMessages.TabStop = false;
            this._frameSuppressedMessages.Text = "Unterdrückte Meldungen";
            // 
            // _btnActivateAllMessages
            // 
            this._btnActivateAllMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnActivateAllMessages.AutoSize = true;
            this._btnActivateAllMessages.Location = new System.Drawing.Point(450, 346);
            this._btnActivateAllMessages.Name = "_btnActivateAllMessages";
            this._btnActivateAllMessages.Size = new System.Drawing.Size(179, 23);
            this._btnActivateAllMessages.TabIndex = 3;
            this._btnActivateAllMessages.Text = "alle Meldungen aktivieren";
            this._btnActivateAllMessages.UseVisualStyleBackColor = true;
            this._btnActivateAllMessages.Click += new System.EventHandler(this._btnActivateAllMessages_Click);
            // 
            // _btnActivateMessage
            // 
            this._btnActivateMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnActivateMessage.AutoSize = true;
            this._btnActivateMessage.Location = new System.Drawing.Point(297, 346);
            this._btnActivateMessage.Name = "_btnActivateMessage";
            this._btnActivateMessage.Size = new System.Drawing.Size(147, 23);
            this._btnActivateMessage.TabIndex = 1;
            this._btnActivateMessage.Text = "Meldung aktivieren";
            this._btnActivateMessage.UseVisualStyleBackColor = true;
            this._btnActivateMessage.Click += new System.EventHandler(this._btnActivateMessage_Click);
            // 
            // _frameSuppressedMessageReturnValue
            // 
            this._frameSuppressedMessageReturnValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._frameSuppressedMessageReturnValue.Controls.Add(this._cbReturnValue);
            this._frameSuppressedMessageReturnValue.Location = new System.Drawing.Point(6, 313);
            this._frameSuppressedMessageReturnValue.Name = "_frameSuppressedMessageReturnValue";
            this._frameSuppressedMessageReturnValue.Size = new System.Drawing.Size(219, 56);
            this._frameSuppressedMessageReturnValue.TabIndex = 2;
            this._frameSuppressedMessageReturnValue.TabStop = false;
            this._frameSuppressedMessageReturnValue.Text = "Ergebnis";
            // 
            // _cbReturnValue
            // 
            this._cbReturnValue.FormattingEnabled = true;
            this._cbReturnValue.Location = new System.Drawing.Point(18, 26);
            this._cbReturnValue.Name = "_cbReturnValue";
            this._cbReturnValue.Size = new System.Drawing.Size(176, 21);
            this._cbReturnValue.TabIndex = 0;
            this._cbReturnValue.SelectedIndexChanged += new System.EventHandler(this._cbReturnValue_SelectedIndexChanged);
            // 
            // _treeViewMessages
            // 
            this._treeViewMessages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._treeViewMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._treeViewMessages.Location = new System.Drawing.Point(6, 19);
            this._treeViewMessages.Name = "_treeViewMessages";
            this._treeViewMessages.Size = new System.Drawing.Size(623, 288);
            this._treeViewMessages.TabIndex = 0;
            this._treeViewMessages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeViewMessages_AfterSelect);
            // 
            // _tabServices
            // 
            this._tabServices.Controls.Add(this._frameUpdates);
            this._tabServices.Location = new System.Drawing.Point(4, 22);
            this._tabServices.Name = "_tabServices";
            this._tabServices.Size = new System.Drawing.Size(722, 521);
            this._tabServices.TabIndex = 5;
            this._tabServices.Text = "Updates";
            this._tabServices.UseVisualStyleBackColor = true;
            // 
            // _frameUpdates
            // 
            this._frameUpdates.Controls.Add(this._btnTestServiceSettings);
            this._frameUpdates.Controls.Add(this._groupService);
            this._frameUpdates.Controls.Add(this._groupProxy);
            this._frameUpdates.Controls.Add(this._btnSetStandard);
            this._frameUpdates.Location = new System.Drawing.Point(8, 8);
            this._frameUpdates.Name = "_frameUpdates";
            this._frameUpdates.Size = new System.Drawing.Size(632, 338);
            this._frameUpdates.TabIndex = 1;
            this._frameUpdates.TabStop = false;
            this._frameUpdates.Text = "HTTP Webservice";
            // 
            // _btnTestServiceSettings
            // 
            this._btnTestServiceSettings.Location = new System.Drawing.Point(327, 280);
            this._btnTestServiceSettings.Name = "_btnTestServiceSettings";
            this._btnTestServiceSettings.Size = new System.Drawing.Size(134, 23);
            this._btnTestServiceSettings.TabIndex = 12;
            this._btnTestServiceSettings.Text = "Webserviceverbindung testen";
            this._btnTestServiceSettings.UseVisualStyleBackColor = true;
            this._btnTestServiceSettings.Click += new System.EventHandler(this._btnTestServiceSettings_Click);
            // 
            // _groupService
            // 
            this._groupService.Controls.Add(this._chkUseProxy);
            this._groupService.Controls.Add(this.label3);
            this._groupService.Controls.Add(this._txtTimeout);
            this._groupService.Controls.Add(this._lblTimeout);
            this._groupService.Controls.Add(this._txtUpdateService);
            this._groupService.Controls.Add(this._lblUpdateService);
            this._groupService.Location = new System.Drawing.Point(15, 25);
            this._groupService.Name = "_groupService";
            this._groupService.Size = new System.Drawing.Size(527, 97);
            this._groupService.TabIndex = 11;
            this._groupService.TabStop = false;
            this._groupService.Text = "Service";
            // 
            // _chkUseProxy
            // 
            this._chkUseProxy.AutoSize = true;
            this._chkUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "UseUpdateServiceProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkUseProxy.Location = new System.Drawing.Point(363, 56);
            this._chkUseProxy.Name = "_chkUseProxy";
            this._chkUseProxy.Size = new System.Drawing.Size(108, 17);
            this._chkUseProxy.TabIndex = 16;
            this._chkUseProxy.Text = "Proxy verwenden";
            this._chkUseProxy.UseVisualStyleBackColor = true;
            this._chkUseProxy.CheckedChanged += new System.EventHandler(this._chkUseProxy_CheckedChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label3.Location = new System.Drawing.Point(107, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "(Min):";
            // 
            // _groupProxy
            // 
            this._groupProxy.Controls.Add(this._txtUpdateServiceProxyKennung);
            this._groupProxy.Controls.Add(this._txtUpdateServiceProxy);
            this._groupProxy.Controls.Add(this._lblUpdateServiceKennung);
            this._groupProxy.Controls.Add(this._lblUpdateServiceProxy);
            this._groupProxy.Controls.Add(this._lblUpdateServicePasswort_WDH);
            this._groupProxy.Controls.Add(this._txtUpdateServiceProxyPasswort);
            this._groupProxy.Controls.Add(this._txtUpdateServiceProxyPasswort_WDH);
            this._groupProxy.Controls.Add(this._lblUpdateServicePasswort);
            this._groupProxy.Location = new System.Drawing.Point(15, 128);
            this._groupProxy.Name = "_groupProxy";
            this._groupProxy.Size = new System.Drawing.Size(527, 146);
            this._groupProxy.TabIndex = 9;
            this._groupProxy.TabStop = false;
            this._groupProxy.Text = "Proxy";
            // 
            // _lblUpdateServicePasswort_WDH
            // 
            this._lblUpdateServicePasswort_WDH.AutoSize = true;
            this._lblUpdateServicePasswort_WDH.Location = new System.Drawing.Point(10, 112);
            this._lblUpdateServicePasswort_WDH.Name = "_lblUpdateServicePasswort_WDH";
            this._lblUpdateServicePasswort_WDH.Size = new System.Drawing.Size(119, 13);
            this._lblUpdateServicePasswort_WDH.TabIndex = 5;
            this._lblUpdateServicePasswort_WDH.Text = "Passwort (wiederholen):";
            // 
            // _btnSetStandard
            // 
            this._btnSetStandard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSetStandard.Location = new System.Drawing.Point(467, 280);
            this._btnSetStandard.Name = "_btnSetStandard";
            this._btnSetStandard.Size = new System.Drawing.Size(75, 23);
            this._btnSetStandard.TabIndex = 6;
            this._btnSetStandard.Text = "Voreinstellung";
            this._btnSetStandard.UseVisualStyleBackColor = true;
            this._btnSetStandard.Click += new System.EventHandler(this._btnSetStandard_Click);
            // 
            // _tabDiagnose
            // 
            this._tabDiagnose.Controls.Add(this._frameDiagnoseEinstellungen);
            this._tabDiagnose.Controls.Add(this._frameKlassenstruktur);
            this._tabDiagnose.Location = new System.Drawing.Point(4, 22);
            this._tabDiagnose.Name = "_tabDiagnose";
            this._tabDiagnose.Size = new System.Drawing.Size(722, 521);
            this._tabDiagnose.TabIndex = 4;
            this._tabDiagnose.Text = "Diagnose";
            this._tabDiagnose.UseVisualStyleBackColor = true;
            // 
            // _frameDiagnoseEinstellungen
            // 
            this._frameDiagnoseEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._frameDiagnoseEinstellungen.Controls.Add(this._frameInfoDiagnoseLevel);
            this._frameDiagnoseEinstellungen.Controls.Add(this._chkTracing);
            this._frameDiagnoseEinstellungen.Location = new System.Drawing.Point(509, 8);
            this._frameDiagnoseEinstellungen.Name = "_frameDiagnoseEinstellungen";
            this._frameDiagnoseEinstellungen.Size = new System.Drawing.Size(195, 498);
            this._frameDiagnoseEinstellungen.TabIndex = 2;
            this._frameDiagnoseEinstellungen.TabStop = false;
            this._frameDiagnoseEinstellungen.Text = "Diagnose Einstellung";
            // 
            // _frameInfoDiagnoseLevel
            // 
            this._frameInfoDiagnoseLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._frameInfoDiagnoseLevel.Controls.Add(this._txtInfoText);
            this._frameInfoDiagnoseLevel.Location = new System.Drawing.Point(6, 331);
            this._frameInfoDiagnoseLevel.Name = "_frameInfoDiagnoseLevel";
            this._frameInfoDiagnoseLevel.Size = new System.Drawing.Size(183, 158);
            this._frameInfoDiagnoseLevel.TabIndex = 11;
            this._frameInfoDiagnoseLevel.TabStop = false;
            this._frameInfoDiagnoseLevel.Text = "optional: Level-Beschreibung";
            // 
            // _txtInfoText
            // 
            this._txtInfoText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtInfoText.BackColor = System.Drawing.SystemColors.Window;
            this._txtInfoText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtInfoText.Location = new System.Drawing.Point(6, 19);
            this._txtInfoText.Multiline = true;
            this._txtInfoText.Name = "_txtInfoText";
            this._txtInfoText.ReadOnly = true;
            this._txtInfoText.Size = new System.Drawing.Size(171, 133);
            this._txtInfoText.TabIndex = 0;
            this._txtInfoText.TabStop = false;
            this._txtInfoText.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _chkTracing
            // 
            this._chkTracing.AutoSize = true;
            this._chkTracing.Location = new System.Drawing.Point(12, 19);
            this._chkTracing.Name = "_chkTracing";
            this._chkTracing.Size = new System.Drawing.Size(111, 17);
            this._chkTracing.TabIndex = 1;
            this._chkTracing.Text = "Tracing aktivieren";
            this._chkTracing.UseVisualStyleBackColor = true;
            this._chkTracing.CheckedChanged += new System.EventHandler(this._chkTracing_CheckedChanged);
            // 
            // _frameKlassenstruktur
            // 
            this._frameKlassenstruktur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._frameKlassenstruktur.Controls.Add(this._frameDiagnoseLevel);
            this._frameKlassenstruktur.Controls.Add(this._treeClasses);
            this._frameKlassenstruktur.Location = new System.Drawing.Point(8, 8);
            this._frameKlassenstruktur.Name = "_frameKlassenstruktur";
            this._frameKlassenstruktur.Size = new System.Drawing.Size(495, 498);
            this._frameKlassenstruktur.TabIndex = 1;
            this._frameKlassenstruktur.TabStop = false;
            this._frameKlassenstruktur.Text = "Diagnose Level";
            // 
            // _frameDiagnoseLevel
            // 
            this._frameDiagnoseLevel.Anchor = (((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._frameDiagnoseLevel.Controls.Add(this._cbLevels);
            this._frameDiagnoseLevel.Controls.Add(this._lblSelectedClass);
            this._frameDiagnoseLevel.Location = new System.Drawing.Point(6, 432);
            this._frameDiagnoseLevel.Name = "_frameDiagnoseLevel";
            this._frameDiagnoseLevel.Size = new System.Drawing.Size(483, 57);
            this._frameDiagnoseLevel.TabIndex = 2;
            this._frameDiagnoseLevel.TabStop = false;
            this._frameDiagnoseLevel.Text = "Diagnose Level für markierte Klasse";
            // 
            // _cbLevels
            // 
            this._cbLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._cbLevels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbLevels.FormattingEnabled = true;
            this._cbLevels.Items.AddRange(new object[] {
            "DEBUG",
            "INFO",
            "WARN",
            "ERROR",
            "FATAL"});
            this._cbLevels.Location = new System.Drawing.Point(11, 25);
            this._cbLevels.Name = "_cbLevels";
            this._cbLevels.Size = new System.Drawing.Size(118, 21);
            this._cbLevels.TabIndex = 1;
            this._cbLevels.SelectedIndexChanged += new System.EventHandler(this._cbLevels_SelectedIndexChanged);
            // 
            // _lblSelectedClass
            // 
            this._lblSelectedClass.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblSelectedClass.AutoSize = true;
            this._lblSelectedClass.Location = new System.Drawing.Point(135, 29);
            this._lblSelectedClass.Name = "_lblSelectedClass";
            this._lblSelectedClass.Size = new System.Drawing.Size(74, 13);
            this._lblSelectedClass.TabIndex = 12;
            this._lblSelectedClass.Text = "SelectedClass";
            // 
            // _treeClasses
            // 
            this._treeClasses.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._treeClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._treeClasses.ImageIndex = 0;
            this._treeClasses.ImageList = this._lstImagesTree;
            this._treeClasses.Location = new System.Drawing.Point(6, 19);
            this._treeClasses.Name = "_treeClasses";
            this._treeClasses.SelectedImageIndex = 0;
            this._treeClasses.ShowNodeToolTips = true;
            this._treeClasses.Size = new System.Drawing.Size(483, 404);
            this._treeClasses.TabIndex = 1;
            this._treeClasses.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._treeClasses_AfterSelect);
            // 
            // _lstImagesTree
            // 
            // the image list of the lost .resx: six blank placeholders
            for (int i = 0; i < 6; i++) this._lstImagesTree.Images.Add(new System.Drawing.Bitmap(16, 16));
            this._lstImagesTree.TransparentColor = System.Drawing.Color.Transparent;
            this._lstImagesTree.Images.SetKeyName(0, "TreeNode.png");
            this._lstImagesTree.Images.SetKeyName(1, "TreeNodeNotSavedMandatoryValues.png");
            this._lstImagesTree.Images.SetKeyName(2, "TreeNodeSaved.png");
            this._lstImagesTree.Images.SetKeyName(3, "TreeNodeNotSavedValues.png");
            this._lstImagesTree.Images.SetKeyName(4, "TreeNodeSelected.png");
            this._lstImagesTree.Images.SetKeyName(5, "TreeTableFastForwardStructure.png");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Image = global::com.mivenia.FastForward.Properties.Resources.openfolderHS;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(579, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 49;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(6, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Update-Profil:";
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "WebserviceProfil", true));
            this.textBox1.Location = new System.Drawing.Point(177, 28);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(368, 20);
            this.textBox1.TabIndex = 0;
            // 
            // groupBox12
            // 
            this.groupBox12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox12.Controls.Add(this.comboBox1);
            this.groupBox12.Controls.Add(this.label2);
            this.groupBox12.Location = new System.Drawing.Point(6, 318);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(447, 57);
            this.groupBox12.TabIndex = 13;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Diagnose Level für markierte Klasse";
            // 
            // comboBox1
            // 
            this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "DEBUG",
            "INFO",
            "WARN",
            "ERROR",
            "FATAL"});
            this.comboBox1.Location = new System.Drawing.Point(11, 25);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(118, 21);
            this.comboBox1.TabIndex = 8;
            this.comboBox1.Text = "WARN";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(135, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "SelectedClass";
            // 
            // treeView2
            // 
            this.treeView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView2.ImageIndex = 0;
            this.treeView2.ImageList = this._lstImagesTree;
            this.treeView2.LineColor = System.Drawing.Color.Empty;
            this.treeView2.Location = new System.Drawing.Point(6, 19);
            this.treeView2.Name = "treeView2";
            this.treeView2.SelectedImageIndex = 0;
            this.treeView2.ShowNodeToolTips = true;
            this.treeView2.Size = new System.Drawing.Size(447, 293);
            this.treeView2.TabIndex = 11;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // dlgEinstellungen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(742, 553);
            this.Controls.Add(this._tabSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEinstellungen";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this._tabSettings.ResumeLayout(false);
            this._tabAblage.ResumeLayout(false);
            this._frameWebservice_Webservice.ResumeLayout(false);
            this._frameWebservice_Webservice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this._frameEmail.ResumeLayout(false);
            this._frameEmail.PerformLayout();
            this._frameDateisystem.ResumeLayout(false);
            this._frameDateisystem.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnSelectFolder)).EndInit();
            this._tabMailserver.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this._frameMailserver.ResumeLayout(false);
            this._frameMailserver.PerformLayout();
            this._frameProxy.ResumeLayout(false);
            this._frameProxy_Authentication.ResumeLayout(false);
            this._frameProxy_Authentication.PerformLayout();
            this._frameProxy_Server.ResumeLayout(false);
            this._frameProxy_Server.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btnSelectSMTP_Logfile)).EndInit();
            this._frameMailserver_Authentication.ResumeLayout(false);
            this._frameMailserver_Authentication.PerformLayout();
            this._frameMailserver_Server.ResumeLayout(false);
            this._frameMailserver_Server.PerformLayout();
            this._tabMessages.ResumeLayout(false);
            this._frameSuppressedMessages.ResumeLayout(false);
            this._frameSuppressedMessages.PerformLayout();
            this._frameSuppressedMessageReturnValue.ResumeLayout(false);
            this._tabServices.ResumeLayout(false);
            this._frameUpdates.ResumeLayout(false);
            this._groupService.ResumeLayout(false);
            this._groupService.PerformLayout();
            this._groupProxy.ResumeLayout(false);
            this._groupProxy.PerformLayout();
            this._tabDiagnose.ResumeLayout(false);
            this._frameDiagnoseEinstellungen.ResumeLayout(false);
            this._frameDiagnoseEinstellungen.PerformLayout();
            this._frameInfoDiagnoseLevel.ResumeLayout(false);
            this._frameInfoDiagnoseLevel.PerformLayout();
            this._frameKlassenstruktur.ResumeLayout(false);
            this._frameDiagnoseLevel.ResumeLayout(false);
            this._frameDiagnoseLevel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
