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
            this._chckBoxXML = new System.Windows.Forms.CheckBox();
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
            this._chkBoxEmail.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(454053813, 1506121321, 1692997072), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(356192547, 1506121611, 1692997116), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkBoxEmail.Location = new System.Drawing.Point(19, 23);
            this._chkBoxEmail.Name = EmbeddedTextCache.UnpackEmbeddedString(1651730427, 1506121651, 1692997062);
            this._chkBoxEmail.Size = new System.Drawing.Size(122, 17);
            this._chkBoxEmail.TabIndex = 62;
            this._chkBoxEmail.Text = EmbeddedTextCache.UnpackEmbeddedString(429225275, 1506121673, 1692997112);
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
            this._lblWebserviceURL.Name = EmbeddedTextCache.UnpackEmbeddedString(1815033477, 1506121707, 1692997116);
            this._lblWebserviceURL.Size = new System.Drawing.Size(302, 13);
            this._lblWebserviceURL.TabIndex = 66;
            this._lblWebserviceURL.TabStop = true;
            this._lblWebserviceURL.Text = EmbeddedTextCache.UnpackEmbeddedString(747681177, 1506121497, 1692997072);
            this._lblWebserviceURL.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblWebservice_LinkClicked);
            // 
            // _lblFolderSetting
            // 
            this._lblFolderSetting.AutoSize = true;
            this._lblFolderSetting.Location = new System.Drawing.Point(98, 47);
            this._lblFolderSetting.Name = EmbeddedTextCache.UnpackEmbeddedString(669437147, 1506121531, 1692997116);
            this._lblFolderSetting.Size = new System.Drawing.Size(37, 13);
            this._lblFolderSetting.TabIndex = 67;
            this._lblFolderSetting.TabStop = true;
            this._lblFolderSetting.Text = EmbeddedTextCache.UnpackEmbeddedString(1793322973, 1506121527, 1692997074);
            this._lblFolderSetting.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblFolder_LinkClicked);
            // 
            // _lblEmail_Setting_Sender
            // 
            this._lblEmail_Setting_Sender.AutoSize = true;
            this._lblEmail_Setting_Sender.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(140437483, 1506121519, 1692997078), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(808336733, 1506121567, 1692997070), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lblEmail_Setting_Sender.Location = new System.Drawing.Point(98, 70);
            this._lblEmail_Setting_Sender.Name = EmbeddedTextCache.UnpackEmbeddedString(1241702081, 1506121583, 1692997102);
            this._lblEmail_Setting_Sender.Size = new System.Drawing.Size(25, 13);
            this._lblEmail_Setting_Sender.TabIndex = 68;
            this._lblEmail_Setting_Sender.TabStop = true;
            this._lblEmail_Setting_Sender.Text = EmbeddedTextCache.UnpackEmbeddedString(1150120456, 1506121575, 1692997078);
            this._lblEmail_Setting_Sender.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_LinkClicked);
            // 
            // _enumRadioGroupAblage
            // 
            this._enumRadioGroupAblage.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(815744347, 1506121911, 1692997102), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(1049187196, 1506121891, 1692997074), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._enumRadioGroupAblage.Location = new System.Drawing.Point(212, 145);
            this._enumRadioGroupAblage.Name = EmbeddedTextCache.UnpackEmbeddedString(1722496249, 1506121981, 1692997108);
            this._enumRadioGroupAblage.SelectedIndex = 0;
            this._enumRadioGroupAblage.Size = new System.Drawing.Size(206, 60);
            this._enumRadioGroupAblage.TabIndex = 69;
            this._enumRadioGroupAblage.TabStop = false;
            this._enumRadioGroupAblage.Text = EmbeddedTextCache.UnpackEmbeddedString(1185098352, 1506121751, 1692997108);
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
            this._groupAktuelleEinstellungen.Name = EmbeddedTextCache.UnpackEmbeddedString(347354588, 1506121821, 1692997096);
            this._groupAktuelleEinstellungen.Size = new System.Drawing.Size(406, 124);
            this._groupAktuelleEinstellungen.TabIndex = 70;
            this._groupAktuelleEinstellungen.TabStop = false;
            this._groupAktuelleEinstellungen.Text = EmbeddedTextCache.UnpackEmbeddedString(720239972, 1506121833, 1692997106);
            // 
            // _lblEmail_Setting_Receiver
            // 
            this._lblEmail_Setting_Receiver.AutoSize = true;
            this._lblEmail_Setting_Receiver.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(124909360, 1506121825, 1692997078), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(1690041845, 1506122133, 1692997066), true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._lblEmail_Setting_Receiver.Location = new System.Drawing.Point(98, 93);
            this._lblEmail_Setting_Receiver.Name = EmbeddedTextCache.UnpackEmbeddedString(1650306864, 1506122201, 1692997098);
            this._lblEmail_Setting_Receiver.Size = new System.Drawing.Size(25, 13);
            this._lblEmail_Setting_Receiver.TabIndex = 71;
            this._lblEmail_Setting_Receiver.TabStop = true;
            this._lblEmail_Setting_Receiver.Text = EmbeddedTextCache.UnpackEmbeddedString(1572935317, 1506122193, 1692997078);
            this._lblEmail_Setting_Receiver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._lblEmail_Setting_Receiver_LinkClicked);
            // 
            // _lblEmailEmpfaenger
            // 
            this._lblEmailEmpfaenger.AutoSize = true;
            this._lblEmailEmpfaenger.Location = new System.Drawing.Point(6, 93);
            this._lblEmailEmpfaenger.Name = EmbeddedTextCache.UnpackEmbeddedString(2083887579, 1506122231, 1692997112);
            this._lblEmailEmpfaenger.Size = new System.Drawing.Size(83, 13);
            this._lblEmailEmpfaenger.TabIndex = 73;
            this._lblEmailEmpfaenger.Text = EmbeddedTextCache.UnpackEmbeddedString(1096375853, 1506122005, 1692997056);
            this._lblEmailEmpfaenger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblEmailSender
            // 
            this._lblEmailSender.AutoSize = true;
            this._lblEmailSender.Location = new System.Drawing.Point(6, 70);
            this._lblEmailSender.Name = EmbeddedTextCache.UnpackEmbeddedString(1391346557, 1506122035, 1692997056);
            this._lblEmailSender.Size = new System.Drawing.Size(77, 13);
            this._lblEmailSender.TabIndex = 72;
            this._lblEmailSender.Text = EmbeddedTextCache.UnpackEmbeddedString(1618061892, 1506122079, 1692997058);
            this._lblEmailSender.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblFolder
            // 
            this._lblFolder.AutoSize = true;
            this._lblFolder.Location = new System.Drawing.Point(6, 47);
            this._lblFolder.Name = EmbeddedTextCache.UnpackEmbeddedString(2030231401, 1506122051, 1692997066);
            this._lblFolder.Size = new System.Drawing.Size(57, 13);
            this._lblFolder.TabIndex = 67;
            this._lblFolder.Text = EmbeddedTextCache.UnpackEmbeddedString(2019629341, 1506122089, 1692997064);
            this._lblFolder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblWebservice
            // 
            this._lblWebservice.AutoSize = true;
            this._lblWebservice.Enabled = false;
            this._lblWebservice.Location = new System.Drawing.Point(6, 24);
            this._lblWebservice.Name = EmbeddedTextCache.UnpackEmbeddedString(89726117, 1506122389, 1692997058);
            this._lblWebservice.Size = new System.Drawing.Size(67, 13);
            this._lblWebservice.TabIndex = 0;
            this._lblWebservice.Text = EmbeddedTextCache.UnpackEmbeddedString(2019559792, 1506122427, 1692997064);
            this._lblWebservice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _chckBoxXML
            // 
            this._chckBoxXML.AutoSize = true;
            this._chckBoxXML.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(105959646, 1506122409, 1692997072), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(1334786742, 1506122455, 1692997056), true));
            this._chckBoxXML.Location = new System.Drawing.Point(19, 69);
            this._chckBoxXML.Name = EmbeddedTextCache.UnpackEmbeddedString(1829612972, 1506122493, 1692997064);
            this._chckBoxXML.Size = new System.Drawing.Size(115, 17);
            this._chckBoxXML.TabIndex = 71;
            this._chckBoxXML.Text = EmbeddedTextCache.UnpackEmbeddedString(155786587, 1506122271, 1692997116);
            this._chckBoxXML.UseVisualStyleBackColor = true;
            // 
            // _chkBoxZipAttachment
            // 
            this._chkBoxZipAttachment.AutoSize = true;
            this._chkBoxZipAttachment.DataBindings.Add(new System.Windows.Forms.Binding(EmbeddedTextCache.UnpackEmbeddedString(735481845, 1506122253, 1692997072), this.miveniaBindingSource1, EmbeddedTextCache.UnpackEmbeddedString(1813451353, 1506122281, 1692997058), true));
            this._chkBoxZipAttachment.Location = new System.Drawing.Point(19, 46);
            this._chkBoxZipAttachment.Name = EmbeddedTextCache.UnpackEmbeddedString(1368050270, 1506122305, 1692997110);
            this._chkBoxZipAttachment.Size = new System.Drawing.Size(103, 17);
            this._chkBoxZipAttachment.TabIndex = 72;
            this._chkBoxZipAttachment.Text = EmbeddedTextCache.UnpackEmbeddedString(2144939413, 1506122349, 1692997058);
            this._chkBoxZipAttachment.UseVisualStyleBackColor = true;
            this._chkBoxZipAttachment.CheckedChanged += new System.EventHandler(this._chkBoxZipAttachment_CheckedChanged);
            // 
            // _groupOptionen
            // 
            this._groupOptionen.Controls.Add(this._chkBoxEmail);
            this._groupOptionen.Controls.Add(this._chkBoxZipAttachment);
            this._groupOptionen.Controls.Add(this._chckBoxXML);
            this._groupOptionen.Location = new System.Drawing.Point(12, 142);
            this._groupOptionen.Name = EmbeddedTextCache.UnpackEmbeddedString(1937278387, 1506122633, 1692997058);
            this._groupOptionen.Size = new System.Drawing.Size(189, 100);
            this._groupOptionen.TabIndex = 73;
            this._groupOptionen.TabStop = false;
            this._groupOptionen.Text = EmbeddedTextCache.UnpackEmbeddedString(2105484025, 1506122681, 1692997070);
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
            this.Name = EmbeddedTextCache.UnpackEmbeddedString(657996022, 1506122667, 1692997068);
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
        private System.Windows.Forms.CheckBox _chckBoxXML;
        private System.Windows.Forms.CheckBox _chkBoxZipAttachment;
        private System.Windows.Forms.GroupBox _groupOptionen;
    }
}
