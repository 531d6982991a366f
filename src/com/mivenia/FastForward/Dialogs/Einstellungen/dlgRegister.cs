/*
 * Registration dialog that leads the user from their name and the configured sender address to an
 * activated license key. The form binds a local Lizenznehmer_Dto, which Load fills from the
 * settings DTO; the binding's warning and error flags decide whether the form opens locked as
 * activated or editable. The flow is to request an email verification code, type the code, which
 * unlocks the license-key request, fetch the key and check it with LicenseChecker, then activate,
 * which copies the fields into the settings DTO and saves to disk. Every Paint refreshes the email
 * and service labels and may rebuild the webservice adapter. A refresh button shown for temporary
 * licenses fetches and saves in one step.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.mivenia.framework.common;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.common.web;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.DTO;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.common.logging;


namespace com.mivenia.FastForward.Dialogs.Einstellungen 
{
    public class dlgRegister : SimpleDialog
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgRegister)); // Logger dieser Klasse
        #region Felder

        private IContainer components;
        private GroupBox _groupLizenznehmer;
        private Label _lblVorname;
        private TextBox _txtVorname;
        private Label _lblEmail;
        private TextBox _txtName;
        private Label _lblName;
        private GroupBox _groupBoxSchluessel;
        private TextBox _txtLicenseKey;
        private Label _lblSchluessel;
        private MiveniaBindingSource miveniaBindingSource1;
        private MiveniaErrorProvider miveniaErrorProvider1;
        /// <summary>
        /// Local DTO the form is bound to; its values reach the stored settings only through the
        /// activate or refresh button, which copy the text box contents into the settings DTO.
        /// </summary>
        private Lizenznehmer_Dto _dto = new Lizenznehmer_Dto();
        private Button _btnFreischalten;
        private Label _lblFreischaltInfo;
        private Button _btnGetLicenseCode;
        private TextBox _txtEmailVerificationCode;
        private Label _lblEmailVerificationCode;
        private Button _btnGetEmailVerificationCode;
        private LinkLabel _lblEmail_Settings_Info;
        private LinkLabel _lblWebserviceUpdate;
        private Label _lblDienst;
        private Button _btnRefresh;
        /// <summary>
        /// Last checker built from a key that was not LEER; it is kept across calls, so later
        /// warnings can refer to an earlier key.
        /// </summary>
        private LicenseChecker _licensekeyChecker;
        /// <summary>
        /// Resolved in Load; its TO_Einstellungen supplies the stored licensee data, the sender
        /// address and the webservice settings.
        /// </summary>
        private IEinstellungenDTOService _service;

        /// <summary>
        /// Replaced by InitWebserviceAdapter in Load and on repaints while an update service is
        /// configured; name, first name and email are written into it again before each request.
        /// </summary>
        private com.mivenia.framework.common.web.WebserviceAdapter _webservice;
        private ISettings _settings;

        #endregion
        #region ctor
        /// <summary>
        /// Only builds controls and subscribes Load and Paint; services are resolved in Load.
        /// </summary>
        public dlgRegister()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();

                ////EventHandler registrieren: wird bei Load des Fensters ausgelöst
                Load += new EventHandler(dlgRegister_Load);
                Paint += new PaintEventHandler(dlgRegister_Paint);

            }
        }

        /// <summary>
        /// Runs on every repaint, not once: it rewrites both link labels, replaces the adapter when
        /// an update service is set, then hands the current adapter to the bound DTO.
        /// </summary>
        void dlgRegister_Paint(object sender, PaintEventArgs e)
        {
            setEmailAndWebservice();

            _dto.Webservice = _webservice;
        }

        /// <summary>
        /// Load order matters: services must be resolved before the adapter is built, and the
        /// stored values must be copied into the DTO before BindData, whose validation result then
        /// decides the locked or editable state.
        /// </summary>
        void dlgRegister_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Controls benennen, noch nicht in InitializeComponent()
                _txtVorname.Tag = new ControlInfo("KONTAKT_VORNAME");
                _txtName.Tag = new ControlInfo("KONTAKT_NAME");
                _txtLicenseKey.Tag = new ControlInfo("KONTAKT_LICENSE_KEY");
                // This ControlInfo adds a validation expression to the resource key; the
                // expression compares the parent DTO's Lizenznehmer_EmailVerificationCode with the
                // control's own text.
                _txtEmailVerificationCode.Tag = new ControlInfo("KONTAKT_VERIFICATION_CODE", "$EXPRESSION:@ParentDto.Lizenznehmer_EmailVerificationCode == @THIS.Text");

                _service = DialogManager.Instanz.GetRootService<IEinstellungenDTOService>();
                _settings = DialogManager.Instanz.GetRootService<ISettings>();
                // Built before BindData, so the names passed in are the text box contents before
                // binding fills them.
                InitWebserviceAdapter();

                // The refresh button appears only for a temporary license.
                _btnRefresh.Visible = GetService<IFastForwardCommonFunctionsService>().IsTemporaryLicense();
                SetTooltip(_btnRefresh, "KONTAKT_REFRESH_LICENSE_KEY");

                // Stored licensee values go into the local DTO, and BindData then shows them in
                // the bound text boxes.
                _dto.Licensekey = _service.TO_Einstellungen.Lizenznehmer_Key;
                _dto.Vorname = _service.TO_Einstellungen.Lizenznehmer_Vorname;
                _dto.Name = _service.TO_Einstellungen.Lizenznehmer_Name;
                _dto.EmailVerificationCode = _service.TO_Einstellungen.Lizenznehmer_EmailverificationCode;

                // Register-Dialog übergeben
                BindData(_dto);

                // Neither warnings nor errors after binding counts as already activated: the form
                // is locked and a checker is built from the displayed key. Otherwise name, key and
                // verification fields are opened for input.
                if (!this.miveniaBindingSource1.HasWarnings && !this.miveniaBindingSource1.HasErrors) // Fehlerlos?
                {
                    _lblFreischaltInfo.Visible = true;
                    _btnFreischalten.Visible = false;
                    _btnGetLicenseCode.Enabled = false;
                    _txtName.Enabled = false;
                    _txtVorname.Enabled = false;
                    _txtLicenseKey.Enabled = false;
                    this._licensekeyChecker = new LicenseChecker(_txtLicenseKey.Text);
                    ShowFreigeschaltet();
                }
                else
                {
                    _lblFreischaltInfo.Visible = false;
                    _btnFreischalten.Visible = true;
                    _txtName.Enabled = true;
                    _txtVorname.Enabled = true;
                    _txtLicenseKey.Enabled = true;
                    _txtEmailVerificationCode.Enabled = true;
                    _btnGetEmailVerificationCode.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Each call discards the previous adapter and builds a new one from the update service,
        /// proxy settings, timeout, demo flag, the current name text boxes and the sender address.
        /// </summary>
        private void InitWebserviceAdapter()
        {
            using (LogManager.GetTracer(_logger))
            {
                _webservice = new WebserviceAdapter(_service.TO_Einstellungen.UpdateService,
                                                    _service.TO_Einstellungen.UpdateServiceProxy,
                                                    _service.TO_Einstellungen.UseUpdateServiceProxy,
                                                    _service.TO_Einstellungen.UpdateServiceProxyKennung,
                                                    _service.TO_Einstellungen.UpdateServiceProxyPasswort,
                                                    _service.TO_Einstellungen.TimeoutWebservice,
                                                    _service.IsDemo,
                                                    _txtVorname.Text,
                                                    _txtName.Text,
                                                    _service.TO_Einstellungen.MailFromAddress);
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Disposes the designer container, which holds components created with it such as the
        /// binding source, and then the base dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._groupLizenznehmer = new System.Windows.Forms.GroupBox();
            this._lblEmail_Settings_Info = new System.Windows.Forms.LinkLabel();
            this._btnGetEmailVerificationCode = new System.Windows.Forms.Button();
            this._txtEmailVerificationCode = new System.Windows.Forms.TextBox();
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._lblEmailVerificationCode = new System.Windows.Forms.Label();
            this._txtVorname = new System.Windows.Forms.TextBox();
            this._lblVorname = new System.Windows.Forms.Label();
            this._txtName = new System.Windows.Forms.TextBox();
            this._lblName = new System.Windows.Forms.Label();
            this._txtLicenseKey = new System.Windows.Forms.TextBox();
            this._lblSchluessel = new System.Windows.Forms.Label();
            this._lblEmail = new System.Windows.Forms.Label();
            this._groupBoxSchluessel = new System.Windows.Forms.GroupBox();
            this._btnGetLicenseCode = new System.Windows.Forms.Button();
            this._btnFreischalten = new System.Windows.Forms.Button();
            this._lblFreischaltInfo = new System.Windows.Forms.Label();
            this._lblWebserviceUpdate = new System.Windows.Forms.LinkLabel();
            this._lblDienst = new System.Windows.Forms.Label();
            this._btnRefresh = new System.Windows.Forms.Button();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this._groupLizenznehmer.SuspendLayout();
            this._groupBoxSchluessel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // _groupLizenznehmer
            // 
            this._groupLizenznehmer.Controls.Add(this._lblEmail_Settings_Info);
            this._groupLizenznehmer.Controls.Add(this._btnGetEmailVerificationCode);
            this._groupLizenznehmer.Controls.Add(this._txtEmailVerificationCode);
            this._groupLizenznehmer.Controls.Add(this._lblEmailVerificationCode);
            this._groupLizenznehmer.Controls.Add(this._lblEmail);
            this._groupLizenznehmer.Controls.Add(this._txtName);
            this._groupLizenznehmer.Controls.Add(this._lblName);
            this._groupLizenznehmer.Controls.Add(this._txtVorname);
            this._groupLizenznehmer.Controls.Add(this._lblVorname);
            this._groupLizenznehmer.Location = new System.Drawing.Point(12, 12);
            this._groupLizenznehmer.Name = "_groupLizenznehmer";
            this._groupLizenznehmer.Size = new System.Drawing.Size(561, 148);
            this._groupLizenznehmer.TabIndex = 0;
            this._groupLizenznehmer.TabStop = false;
            this._groupLizenznehmer.Text = "groupBox1";
            // 
            // _lblEmail_Settings_Info
            // 
            this._lblEmail_Settings_Info.AutoSize = true;
            this._lblEmail_Settings_Info.Location = new System.Drawing.Point(144, 81);
            this._lblEmail_Settings_Info.Name = "_lblEmail_Settings_Info";
            this._lblEmail_Settings_Info.Size = new System.Drawing.Size(98, 13);
            this._lblEmail_Settings_Info.TabIndex = 69;
            this._lblEmail_Settings_Info.TabStop = true;
            this._lblEmail_Settings_Info.Text = "email@email.com";
            this._lblEmail_Settings_Info.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Settings_Info_LinkClicked);
            // 
            // _btnGetEmailVerificationCode
            // 
            this._btnGetEmailVerificationCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnGetEmailVerificationCode.Location = new System.Drawing.Point(332, 102);
            this._btnGetEmailVerificationCode.Name = "_btnGetEmailVerificationCode";
            this._btnGetEmailVerificationCode.Size = new System.Drawing.Size(196, 23);
            this._btnGetEmailVerificationCode.TabIndex = 8;
            this._btnGetEmailVerificationCode.Text = "Get Verification Code";
            this._btnGetEmailVerificationCode.UseVisualStyleBackColor = true;
            this._btnGetEmailVerificationCode.Click += new System.EventHandler(this._btnGetEmailVerificationCode_Click);
            // 
            // _txtEmailVerificationCode
            // 
            this._txtEmailVerificationCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtEmailVerificationCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "EmailVerificationCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.miveniaErrorProvider1.SetLabel(this._txtEmailVerificationCode, this._lblEmailVerificationCode);
            this._txtEmailVerificationCode.Location = new System.Drawing.Point(147, 104);
            this._txtEmailVerificationCode.Name = "_txtEmailVerificationCode";
            this._txtEmailVerificationCode.Size = new System.Drawing.Size(159, 20);
            this._txtEmailVerificationCode.TabIndex = 7;
            this._txtEmailVerificationCode.TextChanged += new System.EventHandler(this._txtEmailVerificationCode_TextChanged);
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // _lblEmailVerificationCode
            // 
            this._lblEmailVerificationCode.AutoSize = true;
            this._lblEmailVerificationCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblEmailVerificationCode.Location = new System.Drawing.Point(6, 107);
            this._lblEmailVerificationCode.Name = "_lblEmailVerificationCode";
            this._lblEmailVerificationCode.Size = new System.Drawing.Size(116, 13);
            this._lblEmailVerificationCode.TabIndex = 6;
            this._lblEmailVerificationCode.Text = "Verification Code";
            // 
            // _txtVorname
            // 
            this._txtVorname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtVorname.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Vorname", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.miveniaErrorProvider1.SetLabel(this._txtVorname, this._lblVorname);
            this._txtVorname.Location = new System.Drawing.Point(147, 26);
            this._txtVorname.Name = "_txtVorname";
            this._txtVorname.Size = new System.Drawing.Size(381, 20);
            this._txtVorname.TabIndex = 1;
            // 
            // _lblVorname
            // 
            this._lblVorname.AutoSize = true;
            this._lblVorname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblVorname.Location = new System.Drawing.Point(6, 29);
            this._lblVorname.Name = "_lblVorname";
            this._lblVorname.Size = new System.Drawing.Size(49, 13);
            this._lblVorname.TabIndex = 0;
            this._lblVorname.Text = "label1";
            // 
            // _txtName
            // 
            this._txtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.miveniaErrorProvider1.SetLabel(this._txtName, this._lblName);
            this._txtName.Location = new System.Drawing.Point(147, 52);
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(381, 20);
            this._txtName.TabIndex = 3;
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblName.Location = new System.Drawing.Point(6, 55);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(35, 13);
            this._lblName.TabIndex = 2;
            this._lblName.Text = "label1";
            // 
            // _txtLicenseKey
            // 
            this._txtLicenseKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._txtLicenseKey.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Licensekey", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.miveniaErrorProvider1.SetLabel(this._txtLicenseKey, this._lblSchluessel);
            this._txtLicenseKey.Location = new System.Drawing.Point(147, 31);
            this._txtLicenseKey.Name = "_txtLicenseKey";
            this._txtLicenseKey.Size = new System.Drawing.Size(381, 20);
            this._txtLicenseKey.TabIndex = 3;
            this._txtLicenseKey.TextChanged += new System.EventHandler(this.txtLicenseKey_TextChanged);
            // 
            // _lblSchluessel
            // 
            this._lblSchluessel.AutoSize = true;
            this._lblSchluessel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblSchluessel.Location = new System.Drawing.Point(6, 34);
            this._lblSchluessel.Name = "_lblSchluessel";
            this._lblSchluessel.Size = new System.Drawing.Size(52, 13);
            this._lblSchluessel.TabIndex = 2;
            this._lblSchluessel.Text = "label1";
            // 
            // _lblEmail
            // 
            this._lblEmail.AutoSize = true;
            this._lblEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblEmail.Location = new System.Drawing.Point(6, 81);
            this._lblEmail.Name = "_lblEmail";
            this._lblEmail.Size = new System.Drawing.Size(73, 13);
            this._lblEmail.TabIndex = 4;
            this._lblEmail.Text = "label1";
            // 
            // _groupBoxSchluessel
            // 
            this._groupBoxSchluessel.Controls.Add(this._btnGetLicenseCode);
            this._groupBoxSchluessel.Controls.Add(this._txtLicenseKey);
            this._groupBoxSchluessel.Controls.Add(this._lblSchluessel);
            this._groupBoxSchluessel.Location = new System.Drawing.Point(12, 166);
            this._groupBoxSchluessel.Name = "_groupBoxSchluessel";
            this._groupBoxSchluessel.Size = new System.Drawing.Size(561, 96);
            this._groupBoxSchluessel.TabIndex = 1;
            this._groupBoxSchluessel.TabStop = false;
            this._groupBoxSchluessel.Text = "groupBox3";
            // 
            // _btnGetLicenseCode
            // 
            this._btnGetLicenseCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnGetLicenseCode.Enabled = false;
            this._btnGetLicenseCode.Location = new System.Drawing.Point(332, 57);
            this._btnGetLicenseCode.Name = "_btnGetLicenseCode";
            this._btnGetLicenseCode.Size = new System.Drawing.Size(196, 23);
            this._btnGetLicenseCode.TabIndex = 4;
            this._btnGetLicenseCode.Text = "_btnGetLicenseCode";
            this._btnGetLicenseCode.UseVisualStyleBackColor = true;
            this._btnGetLicenseCode.Click += new System.EventHandler(this._btnGetLicenseCode_Click);
            // 
            // _btnFreischalten
            // 
            this._btnFreischalten.Enabled = false;
            this._btnFreischalten.Location = new System.Drawing.Point(498, 268);
            this._btnFreischalten.Name = "_btnFreischalten";
            this._btnFreischalten.Size = new System.Drawing.Size(75, 23);
            this._btnFreischalten.TabIndex = 2;
            this._btnFreischalten.Text = "button1";
            this._btnFreischalten.UseVisualStyleBackColor = true;
            this._btnFreischalten.Click += new System.EventHandler(this._btnFreischalten_Click);
            // 
            // _lblFreischaltInfo
            // 
            this._lblFreischaltInfo.AutoSize = true;
            this._lblFreischaltInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblFreischaltInfo.Location = new System.Drawing.Point(18, 265);
            this._lblFreischaltInfo.Name = "_lblFreischaltInfo";
            this._lblFreischaltInfo.Size = new System.Drawing.Size(10, 13);
            this._lblFreischaltInfo.TabIndex = 5;
            this._lblFreischaltInfo.Text = "label1";
            this._lblFreischaltInfo.Visible = false;
            // 
            // _lblWebserviceUpdate
            // 
            this._lblWebserviceUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblWebserviceUpdate.AutoSize = true;
            this._lblWebserviceUpdate.Location = new System.Drawing.Point(61, 314);
            this._lblWebserviceUpdate.Name = "_lblWebserviceUpdate";
            this._lblWebserviceUpdate.Size = new System.Drawing.Size(61, 13);
            this._lblWebserviceUpdate.TabIndex = 71;
            this._lblWebserviceUpdate.TabStop = true;
            this._lblWebserviceUpdate.Text = "webservices";
            this._lblWebserviceUpdate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblWebserviceUpdate_LinkClicked);
            // 
            // _lblDienst
            // 
            this._lblDienst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblDienst.AutoSize = true;
            this._lblDienst.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._lblDienst.Location = new System.Drawing.Point(18, 314);
            this._lblDienst.Name = "_lblDienst";
            this._lblDienst.Size = new System.Drawing.Size(37, 13);
            this._lblDienst.TabIndex = 70;
            this._lblDienst.Text = "label6";
            // 
            // _btnRefresh
            // 
            this._btnRefresh.Image = global::com.mivenia.FastForward.Properties.Resources.Refresh;
            this._btnRefresh.Location = new System.Drawing.Point(452, 268);
            this._btnRefresh.Name = "_btnRefresh";
            this._btnRefresh.Size = new System.Drawing.Size(40, 23);
            this._btnRefresh.TabIndex = 72;
            this._btnRefresh.UseVisualStyleBackColor = true;
            this._btnRefresh.Visible = false;
            this._btnRefresh.Click += new System.EventHandler(this._btnRefresh_Click);
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Lizenznehmer_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // dlgRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(590, 348);
            this.Controls.Add(this._btnRefresh);
            this.Controls.Add(this._lblWebserviceUpdate);
            this.Controls.Add(this._lblDienst);
            this.Controls.Add(this._lblFreischaltInfo);
            this.Controls.Add(this._btnFreischalten);
            this.Controls.Add(this._groupBoxSchluessel);
            this.Controls.Add(this._groupLizenznehmer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "dlgRegister";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this._groupLizenznehmer.ResumeLayout(false);
            this._groupLizenznehmer.PerformLayout();
            this._groupBoxSchluessel.ResumeLayout(false);
            this._groupBoxSchluessel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Activation runs only when binding reports neither warnings nor errors. The four text
        /// boxes are copied into the settings DTO, SaveAppSettings writes them into _settings, and
        /// SaveToDisk persists them; saving to disk first would write the old values.
        /// </summary>
        private void _btnFreischalten_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!this.miveniaBindingSource1.HasWarnings && !this.miveniaBindingSource1.HasErrors) // Fehlerlos?
                {
                    // DTOs an DTO Service weitergeben
                    _service.TO_Einstellungen.Lizenznehmer_Key = _txtLicenseKey.Text;
                    _service.TO_Einstellungen.Lizenznehmer_Name = _txtName.Text;
                    _service.TO_Einstellungen.Lizenznehmer_Vorname = _txtVorname.Text;
                    _service.TO_Einstellungen.Lizenznehmer_EmailverificationCode = _txtEmailVerificationCode.Text;
                    _service.TO_Einstellungen.SaveAppSettings(ref _settings); // DTO wird benutzt um auf dem Persistenzlayer zu speichern

                    int returnValue; // Return Value der SpeicherRoutine vom SettingsINI
                    _settings.SaveToDisk(out returnValue);

                    // The status text is the numeric return value immediately followed by the
                    // label text, with nothing between them; a return value of 0 gives 0 and then
                    // the label.
                    _messageService.StatusbarMessage_Plain(returnValue + "" + _resMgr.GetLabel("ERR_NODES_SAVE_OK"));
                    ShowFreigeschaltet();
                }
            }
        }

        /// <summary>
        /// EndEdit pushes the typed key into the bound DTO so the validation flags reflect it; the
        /// activate button is enabled only when both flags are clear. Setting the key text in code,
        /// as the fetch methods do, runs this handler too.
        /// </summary>
        private void txtLicenseKey_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                miveniaBindingSource1.EndEdit();

                if (this.miveniaBindingSource1.HasWarnings == false && this.miveniaBindingSource1.HasErrors == false)
                {
                    _btnFreischalten.Enabled = true;
                }
                else
                {
                    _btnFreischalten.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Holt LicenseCode ab
        /// </summary>
        private void GetLicenseCode()
        {
            // Does nothing when the sender address is null or empty. Otherwise the adapter
            // receives the current names and address, and the returned key is shown in the text
            // box even when it is LEER.
            using (LogManager.GetTracer(_logger))
            {
                string Email = _service.TO_Einstellungen.MailFromAddress;
                if (Email != null && Email.Length > 0)
                {
                    _webservice.Vorname = _txtVorname.Text;
                    _webservice.Name = _txtName.Text;
                    _webservice.Email = Email;

                    String licenseKey = _webservice.GetUserLicenseKey();

                    _txtLicenseKey.Text = licenseKey;
                    // Only a key other than LEER creates a new checker. Only a key that is both
                    // valid and not elapsed locks the key field, disables the request and enables
                    // activation.
                    if (!licenseKey.Equals("LEER"))
                    {
                        _licensekeyChecker = new LicenseChecker(licenseKey);
                        if (_licensekeyChecker.isValidKey && !_licensekeyChecker.isElapsed)
                        {
                            _btnGetLicenseCode.Enabled = false;
                            _btnFreischalten.Enabled = true;
                            _txtLicenseKey.Enabled = false;
                            _messageService.ShowInfoBox("KONTAKT_LABEL_INFO_HEADER", "KONTAKT_LABEL_INFO_LICENSEKEY");
                        }
                    }

                    // The warnings read the stored checker. If none was ever created, the no-key
                    // warning appears; an elapsed one gives the expired warning. An invalid but
                    // unexpired key, or LEER after an earlier checker, shows no message here.
                    if (_licensekeyChecker == null)
                    {
                        _messageService.ShowWarningBox("ERR_KONTAKT_HEADER", "ERR_KONTAKT_NO_LICENSEKEY");
                    }
                    else if (_licensekeyChecker.isElapsed)
                    {
                        _messageService.ShowWarningBox("ERR_KONTAKT_HEADER", "ERR_KONTAKT_LICENSEKEY_EXPIRED");
                    }
                }
            }
        }

        private void _btnGetLicenseCode_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                GetLicenseCode();
            }
        }

        /// <summary>
        /// Holt EmailVerificationCode ab
        /// </summary>
        private void _btnGetEmailVerificationCode_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                string Email = _service.TO_Einstellungen.MailFromAddress;
                // First name, last name and sender address each need at least two characters; a
                // one-letter last name, for example, stops here with a warning and sends no
                // request.
                if (_txtVorname.Text == null || _txtVorname.Text.Length < 2 || _txtName.Text == null || _txtName.Text.Length < 2 || Email == null || Email.Length < 2)
                {
                    _messageService.ShowWarningBox("ERR_KONTAKT_MISSING_HEADER", "ERR_KONTAKT_NO_VERIFICATION_CODE");
                    return;
                }

                // The progress box is hidden on every path: success, a false result, and an
                // exception, whose message is then shown in an error box.
                try
                {
                    _messageService.ShowProgress_Plain("Senden", "Sende Email Code", false);
                    _webservice.Vorname = _txtVorname.Text;
                    _webservice.Name = _txtName.Text;
                    _webservice.Email = Email;


                    // On success the info box says where the code appears in the email, quoting
                    // the verification label's current text.
                    if (_webservice.SendVerificationCode())
                    {
                        _messageService.HideProgressBox();
                        _messageService.ShowInfoBox_Plain("Email verschickt",
                                     "EmailVerification Code an " + Email + " versendet." +
                                     System.Environment.NewLine + "Warten Sie bitte einen Moment und überprüfen Sie Ihr Postfach (Inbox). Ihren Code finden Sie dann in der Email hinter '" +
                                     _lblEmailVerificationCode.Text + "' " +
                                     System.Environment.NewLine + System.Environment.NewLine + "");
                    }
                    else
                    {
                        _messageService.HideProgressBox();
                    }

                }
                catch (Exception e2)
                {
                    _messageService.HideProgressBox();
                    _messageService.ShowErrorBox_Plain("Webservice nicht erreichbar", e2.Message);
                }
            }
        }

        /// <summary>
        /// Einstellungen-Link anklicken
        /// </summary>
        private void _lblEmail_Settings_Info_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Switches to the settings dialog; the second argument names that dialog's sender
                // address text box field.
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtEmailSender");
            }
        }

        /// <summary>
        /// MailFromAddress and UpdateService are read with Length, so both must be non-null. Empty
        /// values leave fixed hint texts in the link labels, and a configured update service also
        /// rebuilds the adapter.
        /// </summary>
        private void setEmailAndWebservice()
        {
            using (LogManager.GetTracer(_logger))
            {
                String email = "EMail unbekannt. Bitte geben Sie unter \"Einstellungen\" die absendende Emailadresse ein. Miußbrauch wird strafrechtlich verfolgt!";
                if (_service.TO_Einstellungen.MailFromAddress.Length > 0)
                {
                    email = _service.TO_Einstellungen.MailFromAddress;
                }
     
                _lblEmail_Settings_Info.Text = email;

                String webservice = "unbekannt. Bitten geben sie unter \"Einstellungen\" die WebServices ein.";
                if (_service.TO_Einstellungen.UpdateService.Length > 0)
                {
                    InitWebserviceAdapter();
                    webservice = _service.TO_Einstellungen.UpdateService;
                }
                _lblWebserviceUpdate.Text = webservice;
            }

        }

        /// <summary>
        /// Zeigt den freigeschalteten Zustand: Hinweis sichtbar, Lizenzdaten und Anfragen gesperrt
        /// </summary>
        private void ShowFreigeschaltet()
        {
            using (LogManager.GetTracer(_logger))
            {
                // The same locked state is set after Load, activation and refresh, so every input
                // and request control is disabled here, including the verification code ones.
                _lblFreischaltInfo.Visible = true;
                _btnFreischalten.Visible = false;
                _btnGetEmailVerificationCode.Enabled = false;
                _btnGetLicenseCode.Enabled = false;
                _txtVorname.Enabled = false;
                _txtName.Enabled = false;
                _txtEmailVerificationCode.Enabled = false;
                _txtLicenseKey.Enabled = false;
            }
        }

        /// <summary>
        /// Trims the entered code; assigning the trimmed text can raise this handler again, where
        /// the text is then already trimmed. Only text ending in the suffix checked below goes
        /// further.
        /// </summary>
        private void _txtEmailVerificationCode_TextChanged(object sender, EventArgs e)
        {
            if (_txtEmailVerificationCode.Text != null && _txtEmailVerificationCode.Text.Length > 0)
            {
                _txtEmailVerificationCode.Text = _txtEmailVerificationCode.Text.Trim();
                if (_txtEmailVerificationCode.Text.EndsWith("4t4b1d5"))
                {
                    // The adapter gets fresh names and address, then EndEdit and Refresh rerun
                    // binding validation, including the expression set in Load. Without errors the
                    // names and code are locked and the license-key request is enabled; with
                    // errors the code request stays available.
                    _webservice.Name = _txtName.Text;
                    _webservice.Vorname = _txtVorname.Text;
                    _webservice.Email = _service.TO_Einstellungen.MailFromAddress;
                    this.miveniaBindingSource1.EndEdit();
                    this.miveniaBindingSource1.Refresh();
                    if (!miveniaBindingSource1.HasErrors)
                    {
                        _txtName.Enabled = false;
                        _txtVorname.Enabled = false;
                        _btnGetEmailVerificationCode.Enabled = false;
                        _txtEmailVerificationCode.Enabled = false;
                        _btnGetLicenseCode.Enabled = true;
                    }
                    else
                    {
                        _btnGetEmailVerificationCode.Enabled = true;
                    }
                }
            }
        }


        private void _lblWebserviceUpdate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Same dialog switch as the email link, but it names the update service field.
                Dialogwechsel(DialogManager.Dialoge.Einstellungen.ToString(), "_txtUpdateService");
            }
        }

        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Labels are set from resource keys first, then the binding source is told of the
                // language change, and the base dialog's handling runs last.
                _lblVorname.Text = _resMgr.GetLabel("KONTAKT_VORNAME");
                _lblName.Text = _resMgr.GetLabel("KONTAKT_NAME");
                _lblEmail.Text = _resMgr.GetLabel("KONTAKT_EMAIL");
                _lblSchluessel.Text = _resMgr.GetLabel("KONTAKT_LICENSE_KEY");
                _groupLizenznehmer.Text = _resMgr.GetLabel("KONTAKT_LIZENZNEHMER");
                _groupBoxSchluessel.Text = _resMgr.GetLabel("KONTAKT_LICENSE_KEY");
                _lblFreischaltInfo.Text = _resMgr.GetLabel("KONTAKT_FREISCHALTEN");
                _lblDienst.Text = _resMgr.GetLabel("KONTAKT_UPDATE_SERVICE");
                _btnFreischalten.Text = _resMgr.GetLabel("KONTAKT_BTN_FREISCHALTEN");
                _btnGetEmailVerificationCode.Text = _resMgr.GetLabel("KONTAKT_BTN_EMAIL");
                _btnGetLicenseCode.Text = _resMgr.GetLabel("KONTAKT_BTN_LICENSE_KEY");

                miveniaBindingSource1.LanguageChange();

                base.LanguageChangedEvent_Reaction();
            }
        }

        private void _btnRefresh_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Does the same fetch as GetLicenseCode, but when the key is valid, not elapsed
                // and binding is clean, it saves at once like the activate button. The wait cursor
                // stays on while this runs.
                _messageService.WaitCursor = true;

                string Email = _service.TO_Einstellungen.MailFromAddress;
                if (Email != null && Email.Length > 0)
                {
                    _webservice.Vorname = _txtVorname.Text;
                    _webservice.Name = _txtName.Text;
                    _webservice.Email = Email;

                    String licenseKey = _webservice.GetUserLicenseKey();

                    _txtLicenseKey.Text = licenseKey;
                    if (!licenseKey.Equals("LEER"))
                    {
                        _licensekeyChecker = new LicenseChecker(licenseKey);
                        if (_licensekeyChecker.isValidKey && !_licensekeyChecker.isElapsed)
                        {
                            _btnGetLicenseCode.Enabled = false;
                            _btnFreischalten.Enabled = true;
                            _txtLicenseKey.Enabled = false;
                            if (!this.miveniaBindingSource1.HasWarnings && !this.miveniaBindingSource1.HasErrors) // Fehlerlos?
                            {
                                // DTOs an DTO Service weitergeben
                                _service.TO_Einstellungen.Lizenznehmer_Key = _txtLicenseKey.Text;
                                _service.TO_Einstellungen.Lizenznehmer_Name = _txtName.Text;
                                _service.TO_Einstellungen.Lizenznehmer_Vorname = _txtVorname.Text;
                                _service.TO_Einstellungen.Lizenznehmer_EmailverificationCode = _txtEmailVerificationCode.Text;
                                _service.TO_Einstellungen.SaveAppSettings(ref _settings); // DTO wird benutzt um auf dem Persistenzlayer zu speichern

                                int returnValue; // Return Value der SpeicherRoutine vom SettingsINI
                                _settings.SaveToDisk(out returnValue);

                                _messageService.StatusbarMessage_Plain(returnValue + "" + _resMgr.GetLabel("ERR_NODES_SAVE_OK"));
                                ShowFreigeschaltet();
                            }
                        }
                    }

                    if (_licensekeyChecker == null)
                    {
                        _messageService.ShowWarningBox("ERR_KONTAKT_HEADER", "ERR_KONTAKT_NO_LICENSEKEY");
                    }
                    else if (_licensekeyChecker.isElapsed)
                    {
                        _messageService.ShowWarningBox("ERR_KONTAKT_HEADER", "ERR_KONTAKT_LICENSEKEY_EXPIRED");
                    }
                }
                _messageService.WaitCursor = false;
            }
        }
        #endregion
    }
}
