namespace com.mivenia.FastForward.Dialogs.Bausteine
{
    partial class dlgAblage
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._chkBoxEmail = new System.Windows.Forms.CheckBox();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._lblWebserviceURL = new System.Windows.Forms.LinkLabel();
            this._lblFolderSetting = new System.Windows.Forms.LinkLabel();
            this._lblEmail_Setting_Sender = new System.Windows.Forms.LinkLabel();
            this._enumRadioGroupAblage = new com.mivenia.framework.gui.databinding.EnumRadioGroup();
            this._groupAktuelleEinstellungen = new System.Windows.Forms.GroupBox();
            this._lblEmail_Setting_Receiver = new System.Windows.Forms.LinkLabel();
            this._lblEmailEmpfaenger = new System.Windows.Forms.Label();
            this._lblEmailSender = new System.Windows.Forms.Label();
            this._lblFolder = new System.Windows.Forms.Label();
            this._lblWebservice = new System.Windows.Forms.Label();
            this._chkBoxXML = new System.Windows.Forms.CheckBox();
            this._chkBoxZipAttachment = new System.Windows.Forms.CheckBox();
            this._groupOptionen = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this._groupAktuelleEinstellungen.SuspendLayout();
            this._groupOptionen.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkBoxEmail
            // 
            this._chkBoxEmail.AutoSize = true;
            this._chkBoxEmail.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "PerEmailVersenden", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkBoxEmail.Location = new System.Drawing.Point(19, 23);
            this._chkBoxEmail.Name = "_chkBoxEmail";
            this._chkBoxEmail.Size = new System.Drawing.Size(122, 17);
            this._chkBoxEmail.TabIndex = 62;
            this._chkBoxEmail.Text = "Per Email versenden";
            this._chkBoxEmail.UseVisualStyleBackColor = true;
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Dateiablage_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // _lblWebserviceURL
            // 
            this._lblWebserviceURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._lblWebserviceURL.AutoEllipsis = true;
            this._lblWebserviceURL.Enabled = false;
            this._lblWebserviceURL.Location = new System.Drawing.Point(98, 24);
            this._lblWebserviceURL.Name = "_lblWebserviceURL";
            this._lblWebserviceURL.Size = new System.Drawing.Size(302, 13);
            this._lblWebserviceURL.TabIndex = 66;
            this._lblWebserviceURL.TabStop = true;
            this._lblWebserviceURL.Text = "http://";
            this._lblWebserviceURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblWebserviceURL_LinkClicked);
            // 
            // _lblFolderSetting
            // 
            this._lblFolderSetting.AutoSize = true;
            this._lblFolderSetting.Location = new System.Drawing.Point(98, 47);
            this._lblFolderSetting.Name = "_lblFolderSetting";
            this._lblFolderSetting.Size = new System.Drawing.Size(37, 13);
            this._lblFolderSetting.TabIndex = 67;
            this._lblFolderSetting.TabStop = true;
            this._lblFolderSetting.Text = "Ordner";
            this._lblFolderSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblFolderSetting_LinkClicked);
            // 
            // _lblEmail_Setting_Sender
            // 
            this._lblEmail_Setting_Sender.AutoSize = true;
            this._lblEmail_Setting_Sender.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Absender", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lblEmail_Setting_Sender.Location = new System.Drawing.Point(98, 70);
            this._lblEmail_Setting_Sender.Name = "_lblEmail_Setting_Sender";
            this._lblEmail_Setting_Sender.Size = new System.Drawing.Size(25, 13);
            this._lblEmail_Setting_Sender.TabIndex = 68;
            this._lblEmail_Setting_Sender.TabStop = true;
            this._lblEmail_Setting_Sender.Text = "-";
            this._lblEmail_Setting_Sender.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Setting_Sender_LinkClicked);
            // 
            // _enumRadioGroupAblage
            // 
            this._enumRadioGroupAblage.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "Ablage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._enumRadioGroupAblage.Location = new System.Drawing.Point(212, 145);
            this._enumRadioGroupAblage.Name = "_enumRadioGroupAblage";
            this._enumRadioGroupAblage.SelectedIndex = 0;
            this._enumRadioGroupAblage.Size = new System.Drawing.Size(206, 60);
            this._enumRadioGroupAblage.TabIndex = 69;
            this._enumRadioGroupAblage.TabStop = false;
            this._enumRadioGroupAblage.Text = "_enumRadioGroupAblage";
            // 
            // _groupAktuelleEinstellungen
            // 
            this._groupAktuelleEinstellungen.Controls.Add(this._lblEmail_Setting_Receiver);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblEmailEmpfaenger);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblEmailSender);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblFolder);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblWebservice);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblEmail_Setting_Sender);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblWebserviceURL);
            this._groupAktuelleEinstellungen.Controls.Add(this._lblFolderSetting);
            this._groupAktuelleEinstellungen.Location = new System.Drawing.Point(12, 12);
            this._groupAktuelleEinstellungen.Name = "_groupAktuelleEinstellungen";
            this._groupAktuelleEinstellungen.Size = new System.Drawing.Size(406, 124);
            this._groupAktuelleEinstellungen.TabIndex = 70;
            this._groupAktuelleEinstellungen.TabStop = false;
            this._groupAktuelleEinstellungen.Text = "Aktuelle Einstellungen";
            // 
            // _lblEmail_Setting_Receiver
            // 
            this._lblEmail_Setting_Receiver.AutoSize = true;
            this._lblEmail_Setting_Receiver.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.miveniaBindingSource1, "Empfaenger", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lblEmail_Setting_Receiver.Location = new System.Drawing.Point(98, 93);
            this._lblEmail_Setting_Receiver.Name = "_lblEmail_Setting_Receiver";
            this._lblEmail_Setting_Receiver.Size = new System.Drawing.Size(25, 13);
            this._lblEmail_Setting_Receiver.TabIndex = 71;
            this._lblEmail_Setting_Receiver.TabStop = true;
            this._lblEmail_Setting_Receiver.Text = "-";
            this._lblEmail_Setting_Receiver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Setting_Receiver_LinkClicked);
            // 
            // _lblEmailEmpfaenger
            // 
            this._lblEmailEmpfaenger.AutoSize = true;
            this._lblEmailEmpfaenger.Location = new System.Drawing.Point(6, 93);
            this._lblEmailEmpfaenger.Name = "_lblEmailEmpfaenger";
            this._lblEmailEmpfaenger.Size = new System.Drawing.Size(83, 13);
            this._lblEmailEmpfaenger.TabIndex = 73;
            this._lblEmailEmpfaenger.Text = "Email-Empfänger";
            this._lblEmailEmpfaenger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblEmailSender
            // 
            this._lblEmailSender.AutoSize = true;
            this._lblEmailSender.Location = new System.Drawing.Point(6, 70);
            this._lblEmailSender.Name = "_lblEmailSender";
            this._lblEmailSender.Size = new System.Drawing.Size(77, 13);
            this._lblEmailSender.TabIndex = 72;
            this._lblEmailSender.Text = "Email-Absender";
            this._lblEmailSender.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblFolder
            // 
            this._lblFolder.AutoSize = true;
            this._lblFolder.Location = new System.Drawing.Point(6, 47);
            this._lblFolder.Name = "_lblFolder";
            this._lblFolder.Size = new System.Drawing.Size(57, 13);
            this._lblFolder.TabIndex = 67;
            this._lblFolder.Text = "Dateiablage";
            this._lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblWebservice
            // 
            this._lblWebservice.AutoSize = true;
            this._lblWebservice.Enabled = false;
            this._lblWebservice.Location = new System.Drawing.Point(6, 24);
            this._lblWebservice.Name = "_lblWebservice";
            this._lblWebservice.Size = new System.Drawing.Size(67, 13);
            this._lblWebservice.TabIndex = 0;
            this._lblWebservice.Text = "Webservice:";
            this._lblWebservice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _chkBoxXML
            // 
            this._chkBoxXML.AutoSize = true;
            this._chkBoxXML.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "AlsXMLSpeichern", true));
            this._chkBoxXML.Location = new System.Drawing.Point(19, 69);
            this._chkBoxXML.Name = "_chkBoxXML";
            this._chkBoxXML.Size = new System.Drawing.Size(115, 17);
            this._chkBoxXML.TabIndex = 71;
            this._chkBoxXML.Text = "Als XML speichern";
            this._chkBoxXML.UseVisualStyleBackColor = true;
            // 
            // _chkBoxZipAttachment
            // 
            this._chkBoxZipAttachment.AutoSize = true;
            this._chkBoxZipAttachment.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "AnhaengeZippen", true));
            this._chkBoxZipAttachment.Location = new System.Drawing.Point(19, 46);
            this._chkBoxZipAttachment.Name = "_chkBoxZipAttachment";
            this._chkBoxZipAttachment.Size = new System.Drawing.Size(103, 17);
            this._chkBoxZipAttachment.TabIndex = 72;
            this._chkBoxZipAttachment.Text = "Anhänge zippen";
            this._chkBoxZipAttachment.UseVisualStyleBackColor = true;
            this._chkBoxZipAttachment.CheckedChanged += new System.EventHandler(this._chkBoxZipAttachment_CheckedChanged);
            // 
            // _groupOptionen
            // 
            this._groupOptionen.Controls.Add(this._chkBoxEmail);
            this._groupOptionen.Controls.Add(this._chkBoxZipAttachment);
            this._groupOptionen.Controls.Add(this._chkBoxXML);
            this._groupOptionen.Location = new System.Drawing.Point(12, 142);
            this._groupOptionen.Name = "_groupOptionen";
            this._groupOptionen.Size = new System.Drawing.Size(189, 100);
            this._groupOptionen.TabIndex = 73;
            this._groupOptionen.TabStop = false;
            this._groupOptionen.Text = "Optionen";
            // 
            // dlgAblage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(485, 266);
            this.Controls.Add(this._groupOptionen);
            this.Controls.Add(this._groupAktuelleEinstellungen);
            this.Controls.Add(this._enumRadioGroupAblage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAblage";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this._groupAktuelleEinstellungen.ResumeLayout(false);
            this._groupAktuelleEinstellungen.PerformLayout();
            this._groupOptionen.ResumeLayout(false);
            this._groupOptionen.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox _chkBoxEmail;
        private System.Windows.Forms.LinkLabel _lblWebserviceURL;
        private System.Windows.Forms.LinkLabel _lblFolderSetting;
        private System.Windows.Forms.LinkLabel _lblEmail_Setting_Sender;
        private com.mivenia.framework.gui.databinding.EnumRadioGroup _enumRadioGroupAblage;
        private com.mivenia.framework.gui.databinding.MiveniaBindingSource miveniaBindingSource1;
        private com.mivenia.framework.gui.databinding.MiveniaErrorProvider miveniaErrorProvider1;
        private System.Windows.Forms.GroupBox _groupAktuelleEinstellungen;
        private System.Windows.Forms.Label _lblFolder;
        private System.Windows.Forms.Label _lblWebservice;
        private System.Windows.Forms.LinkLabel _lblEmail_Setting_Receiver;
        private System.Windows.Forms.Label _lblEmailEmpfaenger;
        private System.Windows.Forms.Label _lblEmailSender;
        private System.Windows.Forms.CheckBox _chkBoxXML;
        private System.Windows.Forms.CheckBox _chkBoxZipAttachment;
        private System.Windows.Forms.GroupBox _groupOptionen;
    }
}
