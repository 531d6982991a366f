/*
 * Shows the application's info, warning, error, SMTP and tracing log files on five tabs of a
 * borderless dialog, and lets the user search, save, clear or delete them. Entering a tab reads
 * the matching file from disk into that tab's read-only text box. On the way it writes the file's
 * path into a hidden label, so the label always names the file loaded last. Search buttons start
 * disabled, are enabled while their search box has text, and step through matches with
 * wrap-around. The SMTP log's path comes from the settings service fetched during Load; the other
 * four logs are reached through LogManager.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.service;
using com.mivenia.FastForward.Interfaces;

using com.mivenia.framework.gui;

using System.Collections.Generic;
using System.IO;
using com.mivenia.FastForward;

namespace com.mivenia.FastForward.Dialogs.Diagnose
{
    public class dlgDiagnose : SimpleDialog
	{
		#region Deklarationen
		/// <summary>
		/// Shared by every instance. Each method opens a tracer from it in a using block, so the
		/// tracer is disposed when the method exits, also when it exits through an exception.
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgDiagnose));

        /// <summary>
        /// Holds the designer-created components, such as the binding source; Dispose releases them
        /// through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MiveniaErrorProvider miveniaErrorProvider1;
        private MiveniaBindingSource miveniaBindingSource1;
        private TabControl _tabDiagnose;
        private TabPage _tabInfo;
        private TabPage _tabTracing;
        private TabPage _tabSMTP;
        /// <summary>
        /// Never shown, since Visible is false. Each Load*File method first stores the path of the
        /// file it is about to read here and then reads the path back from Text, so after any load
        /// it names the file shown last.
        /// </summary>
        private Label _lblLogfileName;
        private TextBox _txtSMTPFile;
        private TextBox _txtBoxTracingLogfile;
        private TabPage _tabErrors;
        private TabPage _tabWarnings;
        private TextBox _txtBoxInfoLogFile;
        private TextBox _txtBoxErrorLogFile;
        private TextBox _txtBoxWarnLogFile;
        private Button _btnSendToSupport;
        private Button _btnClearInfo;
        private Button _btnClearErrorLogfile;
        private Button _btnClearWarningLogfile;
        private Button _btnClearTracingLogfile;
        private Button _btnSaveAsInfoLogfile;
        /// <summary>
        /// One instance serves all five save buttons, so the folder picked in one save is
        /// preselected in the next, because SelectedPath stays set between ShowDialog calls.
        /// </summary>
        private FolderBrowserDialog _folderBrowserDialog;
        private Button _btnSaveErrorLogfile;
        private Button _btnSaveWarningLogfile;
        private Button _btnSaveTracingLogfile;
        private Button _btnFindInInfo;
        private TextBox _txtFindInInfo;
        private Button _btnFindInErrorLogfile;
        private TextBox _txtFindInError;
        private Button _btnFindInWarningLogfile;
        private TextBox _txtFindInWarning;
        private Button _btnFindInTrace;
        private TextBox _txtFindInTrace;
        private Button _btnFindSMTPLogfile;
        private Button _btnSaveSMTPLogfile;
        private Button _btnClearSMTPLogfile;
        private TextBox _txtFindSMTP;
        private Button _btnDeleteAllLogfiles;

        /// <summary>
        /// Set only in dlgDiagnosel_Load. LoadSMTPFile, DeleteSMTPLogfile and the SMTP save handler
        /// read the SMTP log path from its TO_Einstellungen, so they depend on that Load having run
        /// outside the designer.
        /// </summary>
        private IEinstellungenDTOService _serviceEinstellungen;

		#endregion

		#region Konstruktoren
		/// <summary>
		/// InitializeComponent has to run first, because the controls whose events are wired below
		/// are created there. It already subscribes dlgDiagnose_Load, so on Load that handler runs
		/// before dlgDiagnosel_Load, which is added here.
		/// </summary>
		public dlgDiagnose()
		{
			using( LogManager.GetTracer(_logger) )
			{
                InitializeComponent();

                // Enter fires whenever focus moves into a tab page. These handlers reload the file
                // each time, so the view picks up lines written since the last visit.
                _tabInfo.Enter += new EventHandler(_tabInfo_Enter);
                _tabTracing.Enter += new EventHandler(_tabTracing_Enter);
                _tabErrors.Enter += new EventHandler(_tabErrors_Enter);
                _tabWarnings.Enter += new EventHandler(_tabWarnings_Enter);
                _tabSMTP.Enter += new EventHandler(_tabSMTP_Enter);
                this.Load += new EventHandler(dlgDiagnosel_Load);
            }
		}
		#endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is null until InitializeComponent has run, hence the check before
            // disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._tabDiagnose = new System.Windows.Forms.TabControl();
            this._tabInfo = new System.Windows.Forms.TabPage();
            this._btnFindInInfo = new System.Windows.Forms.Button();
            this._txtFindInInfo = new System.Windows.Forms.TextBox();
            this._txtBoxInfoLogFile = new System.Windows.Forms.TextBox();
            this._btnSaveAsInfoLogfile = new System.Windows.Forms.Button();
            this._btnClearInfo = new System.Windows.Forms.Button();
            this._tabWarnings = new System.Windows.Forms.TabPage();
            this._btnFindInWarningLogfile = new System.Windows.Forms.Button();
            this._txtFindInWarning = new System.Windows.Forms.TextBox();
            this._btnSaveWarningLogfile = new System.Windows.Forms.Button();
            this._btnClearWarningLogfile = new System.Windows.Forms.Button();
            this._txtBoxWarnLogFile = new System.Windows.Forms.TextBox();
            this._tabErrors = new System.Windows.Forms.TabPage();
            this._btnFindInErrorLogfile = new System.Windows.Forms.Button();
            this._txtFindInError = new System.Windows.Forms.TextBox();
            this._btnSaveErrorLogfile = new System.Windows.Forms.Button();
            this._btnClearErrorLogfile = new System.Windows.Forms.Button();
            this._txtBoxErrorLogFile = new System.Windows.Forms.TextBox();
            this._tabSMTP = new System.Windows.Forms.TabPage();
            this._btnFindSMTPLogfile = new System.Windows.Forms.Button();
            this._btnSaveSMTPLogfile = new System.Windows.Forms.Button();
            this._btnClearSMTPLogfile = new System.Windows.Forms.Button();
            this._txtFindSMTP = new System.Windows.Forms.TextBox();
            this._txtSMTPFile = new System.Windows.Forms.TextBox();
            this._tabTracing = new System.Windows.Forms.TabPage();
            this._btnFindInTrace = new System.Windows.Forms.Button();
            this._txtFindInTrace = new System.Windows.Forms.TextBox();
            this._btnSaveTracingLogfile = new System.Windows.Forms.Button();
            this._btnClearTracingLogfile = new System.Windows.Forms.Button();
            this._txtBoxTracingLogfile = new System.Windows.Forms.TextBox();
            this._lblLogfileName = new System.Windows.Forms.Label();
            this._btnSendToSupport = new System.Windows.Forms.Button();
            this._folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this._btnDeleteAllLogfiles = new System.Windows.Forms.Button();
            this._tabDiagnose.SuspendLayout();
            this._tabInfo.SuspendLayout();
            this._tabWarnings.SuspendLayout();
            this._tabErrors.SuspendLayout();
            this._tabSMTP.SuspendLayout();
            this._tabTracing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // _tabDiagnose
            // 
            this._tabDiagnose.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabDiagnose.Controls.Add(this._tabInfo);
            this._tabDiagnose.Controls.Add(this._tabWarnings);
            this._tabDiagnose.Controls.Add(this._tabErrors);
            this._tabDiagnose.Controls.Add(this._tabSMTP);
            this._tabDiagnose.Controls.Add(this._tabTracing);
            this._tabDiagnose.Location = new System.Drawing.Point(12, 12);
            this._tabDiagnose.Name = "_tabDiagnose";
            this._tabDiagnose.SelectedIndex = 0;
            this._tabDiagnose.Size = new System.Drawing.Size(595, 298);
            this._tabDiagnose.TabIndex = 0;
            // 
            // _tabInfo
            // 
            this._tabInfo.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this._tabInfo.Controls.Add(this._btnFindInInfo);
            this._tabInfo.Controls.Add(this._txtFindInInfo);
            this._tabInfo.Controls.Add(this._txtBoxInfoLogFile);
            this._tabInfo.Controls.Add(this._btnSaveAsInfoLogfile);
            this._tabInfo.Controls.Add(this._btnClearInfo);
            this._tabInfo.Location = new System.Drawing.Point(4, 22);
            this._tabInfo.Name = "_tabInfo";
            this._tabInfo.Padding = new System.Windows.Forms.Padding(3);
            this._tabInfo.Size = new System.Drawing.Size(587, 272);
            this._tabInfo.TabIndex = 0;
            this._tabInfo.Text = "Info";
            this._tabInfo.UseVisualStyleBackColor = true;
            // 
            // _btnFindInInfo
            // 
            this._btnFindInInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindInInfo.AutoSize = true;
            this._btnFindInInfo.Enabled = false;
            this._btnFindInInfo.Image = global::com.mivenia.FastForward.Properties.Resources.FindHS;
            this._btnFindInInfo.Location = new System.Drawing.Point(476, 243);
            this._btnFindInInfo.Name = "_btnFindInInfo";
            this._btnFindInInfo.Size = new System.Drawing.Size(31, 23);
            this._btnFindInInfo.TabIndex = 8;
            this._btnFindInInfo.UseVisualStyleBackColor = true;
            this._btnFindInInfo.Click += new System.EventHandler(this._btnFindInInfo_Click);
            // 
            // _txtFindInInfo
            // 
            this._txtFindInInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFindInInfo.Location = new System.Drawing.Point(6, 244);
            this._txtFindInInfo.Name = "_txtFindInInfo";
            this._txtFindInInfo.Size = new System.Drawing.Size(464, 20);
            this._txtFindInInfo.TabIndex = 7;
            this._txtFindInInfo.TextChanged += new System.EventHandler(this._txtFindInInfo_TextChanged);
            // 
            // _txtBoxInfoLogFile
            // 
            this._txtBoxInfoLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtBoxInfoLogFile.BackColor = System.Drawing.Color.White;
            this._txtBoxInfoLogFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtBoxInfoLogFile.Cursor = System.Windows.Forms.Cursors.Default;
            this._txtBoxInfoLogFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtBoxInfoLogFile.Location = new System.Drawing.Point(6, 6);
            this._txtBoxInfoLogFile.Multiline = true;
            this._txtBoxInfoLogFile.Name = "_txtBoxInfoLogFile";
            this._txtBoxInfoLogFile.ReadOnly = true;
            this._txtBoxInfoLogFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtBoxInfoLogFile.Size = new System.Drawing.Size(575, 231);
            this._txtBoxInfoLogFile.TabIndex = 4;
            this._txtBoxInfoLogFile.WordWrap = false;
            // 
            // _btnSaveAsInfoLogfile
            // 
            this._btnSaveAsInfoLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveAsInfoLogfile.AutoSize = true;
            this._btnSaveAsInfoLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.saveHS;
            this._btnSaveAsInfoLogfile.Location = new System.Drawing.Point(513, 243);
            this._btnSaveAsInfoLogfile.Name = "_btnSaveAsInfoLogfile";
            this._btnSaveAsInfoLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnSaveAsInfoLogfile.TabIndex = 6;
            this._btnSaveAsInfoLogfile.UseVisualStyleBackColor = true;
            this._btnSaveAsInfoLogfile.Click += new System.EventHandler(this._btnSaveAsInfoLogfile_Click);
            // 
            // _btnClearInfo
            // 
            this._btnClearInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearInfo.AutoSize = true;
            this._btnClearInfo.Image = global::com.mivenia.FastForward.Properties.Resources.DeleteHS;
            this._btnClearInfo.Location = new System.Drawing.Point(550, 243);
            this._btnClearInfo.Name = "_btnClearInfo";
            this._btnClearInfo.Size = new System.Drawing.Size(31, 23);
            this._btnClearInfo.TabIndex = 5;
            this._btnClearInfo.UseVisualStyleBackColor = true;
            this._btnClearInfo.Click += new System.EventHandler(this._btnClearInfo_Click);
            // 
            // _tabWarnings
            // 
            this._tabWarnings.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this._tabWarnings.Controls.Add(this._btnFindInWarningLogfile);
            this._tabWarnings.Controls.Add(this._txtFindInWarning);
            this._tabWarnings.Controls.Add(this._btnSaveWarningLogfile);
            this._tabWarnings.Controls.Add(this._btnClearWarningLogfile);
            this._tabWarnings.Controls.Add(this._txtBoxWarnLogFile);
            this._tabWarnings.Location = new System.Drawing.Point(4, 22);
            this._tabWarnings.Name = "_tabWarnings";
            this._tabWarnings.Size = new System.Drawing.Size(587, 272);
            this._tabWarnings.TabIndex = 4;
            this._tabWarnings.Text = "Warnings";
            this._tabWarnings.UseVisualStyleBackColor = true;
            // 
            // _btnFindInWarningLogfile
            // 
            this._btnFindInWarningLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindInWarningLogfile.AutoSize = true;
            this._btnFindInWarningLogfile.Enabled = false;
            this._btnFindInWarningLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.FindHS;
            this._btnFindInWarningLogfile.Location = new System.Drawing.Point(476, 243);
            this._btnFindInWarningLogfile.Name = "_btnFindInWarningLogfile";
            this._btnFindInWarningLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnFindInWarningLogfile.TabIndex = 10;
            this._btnFindInWarningLogfile.UseVisualStyleBackColor = true;
            this._btnFindInWarningLogfile.Click += new System.EventHandler(this._btnFindInWarningLogfile_Click);
            // 
            // _txtFindInWarning
            // 
            this._txtFindInWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFindInWarning.Location = new System.Drawing.Point(6, 244);
            this._txtFindInWarning.Name = "_txtFindInWarning";
            this._txtFindInWarning.Size = new System.Drawing.Size(464, 20);
            this._txtFindInWarning.TabIndex = 9;
            this._txtFindInWarning.TextChanged += new System.EventHandler(this._txtFindInWarning_TextChanged);
            // 
            // _btnSaveWarningLogfile
            // 
            this._btnSaveWarningLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveWarningLogfile.AutoSize = true;
            this._btnSaveWarningLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.saveHS;
            this._btnSaveWarningLogfile.Location = new System.Drawing.Point(513, 243);
            this._btnSaveWarningLogfile.Name = "_btnSaveWarningLogfile";
            this._btnSaveWarningLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnSaveWarningLogfile.TabIndex = 8;
            this._btnSaveWarningLogfile.UseVisualStyleBackColor = true;
            this._btnSaveWarningLogfile.Click += new System.EventHandler(this._btnSaveWarningLogfile_Click);
            // 
            // _btnClearWarningLogfile
            // 
            this._btnClearWarningLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearWarningLogfile.AutoSize = true;
            this._btnClearWarningLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.DeleteHS;
            this._btnClearWarningLogfile.Location = new System.Drawing.Point(550, 243);
            this._btnClearWarningLogfile.Name = "_btnClearWarningLogfile";
            this._btnClearWarningLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnClearWarningLogfile.TabIndex = 7;
            this._btnClearWarningLogfile.UseVisualStyleBackColor = true;
            this._btnClearWarningLogfile.Click += new System.EventHandler(this._btnClearWarningLogfile_Click);
            // 
            // _txtBoxWarnLogFile
            // 
            this._txtBoxWarnLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtBoxWarnLogFile.BackColor = System.Drawing.Color.White;
            this._txtBoxWarnLogFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtBoxWarnLogFile.Cursor = System.Windows.Forms.Cursors.Default;
            this._txtBoxWarnLogFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtBoxWarnLogFile.Location = new System.Drawing.Point(6, 6);
            this._txtBoxWarnLogFile.Multiline = true;
            this._txtBoxWarnLogFile.Name = "_txtBoxWarnLogFile";
            this._txtBoxWarnLogFile.ReadOnly = true;
            this._txtBoxWarnLogFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtBoxWarnLogFile.Size = new System.Drawing.Size(575, 231);
            this._txtBoxWarnLogFile.TabIndex = 4;
            this._txtBoxWarnLogFile.WordWrap = false;
            // 
            // _tabErrors
            // 
            this._tabErrors.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this._tabErrors.Controls.Add(this._btnFindInErrorLogfile);
            this._tabErrors.Controls.Add(this._txtFindInError);
            this._tabErrors.Controls.Add(this._btnSaveErrorLogfile);
            this._tabErrors.Controls.Add(this._btnClearErrorLogfile);
            this._tabErrors.Controls.Add(this._txtBoxErrorLogFile);
            this._tabErrors.Location = new System.Drawing.Point(4, 22);
            this._tabErrors.Name = "_tabErrors";
            this._tabErrors.Padding = new System.Windows.Forms.Padding(3);
            this._tabErrors.Size = new System.Drawing.Size(587, 272);
            this._tabErrors.TabIndex = 3;
            this._tabErrors.Text = "Errors";
            this._tabErrors.UseVisualStyleBackColor = true;
            // 
            // _btnFindInErrorLogfile
            // 
            this._btnFindInErrorLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindInErrorLogfile.AutoSize = true;
            this._btnFindInErrorLogfile.Enabled = false;
            this._btnFindInErrorLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.FindHS;
            this._btnFindInErrorLogfile.Location = new System.Drawing.Point(476, 243);
            this._btnFindInErrorLogfile.Name = "_btnFindInErrorLogfile";
            this._btnFindInErrorLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnFindInErrorLogfile.TabIndex = 10;
            this._btnFindInErrorLogfile.UseVisualStyleBackColor = true;
            this._btnFindInErrorLogfile.Click += new System.EventHandler(this._btnFindInErrorLogfile_Click);
            // 
            // _txtFindInError
            // 
            this._txtFindInError.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFindInError.Location = new System.Drawing.Point(6, 244);
            this._txtFindInError.Name = "_txtFindInError";
            this._txtFindInError.Size = new System.Drawing.Size(464, 20);
            this._txtFindInError.TabIndex = 9;
            this._txtFindInError.TextChanged += new System.EventHandler(this._txtFindInError_TextChanged);
            // 
            // _btnSaveErrorLogfile
            // 
            this._btnSaveErrorLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveErrorLogfile.AutoSize = true;
            this._btnSaveErrorLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.saveHS;
            this._btnSaveErrorLogfile.Location = new System.Drawing.Point(513, 243);
            this._btnSaveErrorLogfile.Name = "_btnSaveErrorLogfile";
            this._btnSaveErrorLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnSaveErrorLogfile.TabIndex = 7;
            this._btnSaveErrorLogfile.UseVisualStyleBackColor = true;
            this._btnSaveErrorLogfile.Click += new System.EventHandler(this._btnSaveErrorLogfile_Click);
            // 
            // _btnClearErrorLogfile
            // 
            this._btnClearErrorLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearErrorLogfile.AutoSize = true;
            this._btnClearErrorLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.DeleteHS;
            this._btnClearErrorLogfile.Location = new System.Drawing.Point(550, 243);
            this._btnClearErrorLogfile.Name = "_btnClearErrorLogfile";
            this._btnClearErrorLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnClearErrorLogfile.TabIndex = 6;
            this._btnClearErrorLogfile.UseVisualStyleBackColor = true;
            this._btnClearErrorLogfile.Click += new System.EventHandler(this._btnClearErrorLogfile_Click);
            // 
            // _txtBoxErrorLogFile
            // 
            this._txtBoxErrorLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtBoxErrorLogFile.BackColor = System.Drawing.Color.White;
            this._txtBoxErrorLogFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtBoxErrorLogFile.Cursor = System.Windows.Forms.Cursors.Default;
            this._txtBoxErrorLogFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtBoxErrorLogFile.Location = new System.Drawing.Point(6, 6);
            this._txtBoxErrorLogFile.Multiline = true;
            this._txtBoxErrorLogFile.Name = "_txtBoxErrorLogFile";
            this._txtBoxErrorLogFile.ReadOnly = true;
            this._txtBoxErrorLogFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtBoxErrorLogFile.Size = new System.Drawing.Size(575, 231);
            this._txtBoxErrorLogFile.TabIndex = 4;
            this._txtBoxErrorLogFile.WordWrap = false;
            // 
            // _tabSMTP
            // 
            this._tabSMTP.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this._tabSMTP.Controls.Add(this._btnFindSMTPLogfile);
            this._tabSMTP.Controls.Add(this._btnSaveSMTPLogfile);
            this._tabSMTP.Controls.Add(this._btnClearSMTPLogfile);
            this._tabSMTP.Controls.Add(this._txtFindSMTP);
            this._tabSMTP.Controls.Add(this._txtSMTPFile);
            this._tabSMTP.Location = new System.Drawing.Point(4, 22);
            this._tabSMTP.Name = "_tabSMTP";
            this._tabSMTP.Padding = new System.Windows.Forms.Padding(3);
            this._tabSMTP.Size = new System.Drawing.Size(587, 272);
            this._tabSMTP.TabIndex = 2;
            this._tabSMTP.Text = "SMTP";
            this._tabSMTP.UseVisualStyleBackColor = true;
            // 
            // _btnFindSMTPLogfile
            // 
            this._btnFindSMTPLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindSMTPLogfile.AutoSize = true;
            this._btnFindSMTPLogfile.Enabled = false;
            this._btnFindSMTPLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.FindHS;
            this._btnFindSMTPLogfile.Location = new System.Drawing.Point(476, 243);
            this._btnFindSMTPLogfile.Name = "_btnFindSMTPLogfile";
            this._btnFindSMTPLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnFindSMTPLogfile.TabIndex = 13;
            this._btnFindSMTPLogfile.UseVisualStyleBackColor = true;
            this._btnFindSMTPLogfile.Click += new System.EventHandler(this._btnFindSMTPLogfile_Click);
            // 
            // _btnSaveSMTPLogfile
            // 
            this._btnSaveSMTPLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveSMTPLogfile.AutoSize = true;
            this._btnSaveSMTPLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.saveHS;
            this._btnSaveSMTPLogfile.Location = new System.Drawing.Point(513, 243);
            this._btnSaveSMTPLogfile.Name = "_btnSaveSMTPLogfile";
            this._btnSaveSMTPLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnSaveSMTPLogfile.TabIndex = 12;
            this._btnSaveSMTPLogfile.UseVisualStyleBackColor = true;
            this._btnSaveSMTPLogfile.Click += new System.EventHandler(this._btnSaveSMTPLogfile_Click);
            // 
            // _btnClearSMTPLogfile
            // 
            this._btnClearSMTPLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearSMTPLogfile.AutoSize = true;
            this._btnClearSMTPLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.DeleteHS;
            this._btnClearSMTPLogfile.Location = new System.Drawing.Point(550, 243);
            this._btnClearSMTPLogfile.Name = "_btnClearSMTPLogfile";
            this._btnClearSMTPLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnClearSMTPLogfile.TabIndex = 11;
            this._btnClearSMTPLogfile.UseVisualStyleBackColor = true;
            this._btnClearSMTPLogfile.Click += new System.EventHandler(this._btnClearSMTPLogfile_Click);
            // 
            // _txtFindSMTP
            // 
            this._txtFindSMTP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFindSMTP.Location = new System.Drawing.Point(6, 244);
            this._txtFindSMTP.Name = "_txtFindSMTP";
            this._txtFindSMTP.Size = new System.Drawing.Size(464, 20);
            this._txtFindSMTP.TabIndex = 10;
            this._txtFindSMTP.TextChanged += new System.EventHandler(this._txtFindSMTP_TextChanged);
            // 
            // _txtSMTPFile
            // 
            this._txtSMTPFile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtSMTPFile.BackColor = System.Drawing.Color.White;
            this._txtSMTPFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtSMTPFile.Cursor = System.Windows.Forms.Cursors.Default;
            this._txtSMTPFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtSMTPFile.Location = new System.Drawing.Point(6, 6);
            this._txtSMTPFile.Multiline = true;
            this._txtSMTPFile.Name = "_txtSMTPFile";
            this._txtSMTPFile.ReadOnly = true;
            this._txtSMTPFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtSMTPFile.Size = new System.Drawing.Size(575, 231);
            this._txtSMTPFile.TabIndex = 2;
            this._txtSMTPFile.WordWrap = false;
            // 
            // _tabTracing
            // 
            this._tabTracing.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this._tabTracing.Controls.Add(this._btnFindInTrace);
            this._tabTracing.Controls.Add(this._txtFindInTrace);
            this._tabTracing.Controls.Add(this._btnSaveTracingLogfile);
            this._tabTracing.Controls.Add(this._btnClearTracingLogfile);
            this._tabTracing.Controls.Add(this._txtBoxTracingLogfile);
            this._tabTracing.Location = new System.Drawing.Point(4, 22);
            this._tabTracing.Name = "_tabTracing";
            this._tabTracing.Padding = new System.Windows.Forms.Padding(3);
            this._tabTracing.Size = new System.Drawing.Size(587, 272);
            this._tabTracing.TabIndex = 1;
            this._tabTracing.Text = "Tracing";
            this._tabTracing.UseVisualStyleBackColor = true;
            // 
            // _btnFindInTrace
            // 
            this._btnFindInTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnFindInTrace.AutoSize = true;
            this._btnFindInTrace.Enabled = false;
            this._btnFindInTrace.Image = global::com.mivenia.FastForward.Properties.Resources.FindHS;
            this._btnFindInTrace.Location = new System.Drawing.Point(476, 243);
            this._btnFindInTrace.Name = "_btnFindInTrace";
            this._btnFindInTrace.Size = new System.Drawing.Size(31, 23);
            this._btnFindInTrace.TabIndex = 11;
            this._btnFindInTrace.UseVisualStyleBackColor = true;
            this._btnFindInTrace.Click += new System.EventHandler(this._btnFindInTrace_Click);
            // 
            // _txtFindInTrace
            // 
            this._txtFindInTrace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtFindInTrace.Location = new System.Drawing.Point(6, 244);
            this._txtFindInTrace.Name = "_txtFindInTrace";
            this._txtFindInTrace.Size = new System.Drawing.Size(464, 20);
            this._txtFindInTrace.TabIndex = 10;
            this._txtFindInTrace.TextChanged += new System.EventHandler(this._txtFindInTrace_TextChanged);
            // 
            // _btnSaveTracingLogfile
            // 
            this._btnSaveTracingLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSaveTracingLogfile.AutoSize = true;
            this._btnSaveTracingLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.saveHS;
            this._btnSaveTracingLogfile.Location = new System.Drawing.Point(513, 243);
            this._btnSaveTracingLogfile.Name = "_btnSaveTracingLogfile";
            this._btnSaveTracingLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnSaveTracingLogfile.TabIndex = 9;
            this._btnSaveTracingLogfile.UseVisualStyleBackColor = true;
            this._btnSaveTracingLogfile.Click += new System.EventHandler(this._btnSaveTracingLogfile_Click);
            // 
            // _btnClearTracingLogfile
            // 
            this._btnClearTracingLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClearTracingLogfile.AutoSize = true;
            this._btnClearTracingLogfile.Image = global::com.mivenia.FastForward.Properties.Resources.DeleteHS;
            this._btnClearTracingLogfile.Location = new System.Drawing.Point(550, 243);
            this._btnClearTracingLogfile.Name = "_btnClearTracingLogfile";
            this._btnClearTracingLogfile.Size = new System.Drawing.Size(31, 23);
            this._btnClearTracingLogfile.TabIndex = 8;
            this._btnClearTracingLogfile.UseVisualStyleBackColor = true;
            this._btnClearTracingLogfile.Click += new System.EventHandler(this._btnClearTracingLogfile_Click);
            // 
            // _txtBoxTracingLogfile
            // 
            this._txtBoxTracingLogfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._txtBoxTracingLogfile.BackColor = System.Drawing.Color.White;
            this._txtBoxTracingLogfile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._txtBoxTracingLogfile.Cursor = System.Windows.Forms.Cursors.Default;
            this._txtBoxTracingLogfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtBoxTracingLogfile.Location = new System.Drawing.Point(6, 6);
            this._txtBoxTracingLogfile.Multiline = true;
            this._txtBoxTracingLogfile.Name = "_txtBoxTracingLogfile";
            this._txtBoxTracingLogfile.ReadOnly = true;
            this._txtBoxTracingLogfile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtBoxTracingLogfile.Size = new System.Drawing.Size(575, 231);
            this._txtBoxTracingLogfile.TabIndex = 3;
            this._txtBoxTracingLogfile.WordWrap = false;
            // 
            // _lblLogfileName
            // 
            this._lblLogfileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._lblLogfileName.AutoSize = true;
            this._lblLogfileName.Location = new System.Drawing.Point(19, 321);
            this._lblLogfileName.Name = "_lblLogfileName";
            this._lblLogfileName.Size = new System.Drawing.Size(22, 13);
            this._lblLogfileName.TabIndex = 0;
            this._lblLogfileName.Text = "Info";
            this._lblLogfileName.Visible = false;
            // 
            // _btnSendToSupport
            // 
            this._btnSendToSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSendToSupport.Location = new System.Drawing.Point(459, 316);
            this._btnSendToSupport.Name = "_btnSendToSupport";
            this._btnSendToSupport.Size = new System.Drawing.Size(148, 23);
            this._btnSendToSupport.TabIndex = 6;
            this._btnSendToSupport.Text = "Dateien zum Support";
            this._btnSendToSupport.UseVisualStyleBackColor = true;
            this._btnSendToSupport.Click += new System.EventHandler(this._btnSendToSupport_Click);
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Einstellungen_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // _btnDeleteAllLogfiles
            // 
            this._btnDeleteAllLogfiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDeleteAllLogfiles.Location = new System.Drawing.Point(305, 316);
            this._btnDeleteAllLogfiles.Name = "_btnDeleteAllLogfiles";
            this._btnDeleteAllLogfiles.Size = new System.Drawing.Size(148, 23);
            this._btnDeleteAllLogfiles.TabIndex = 7;
            this._btnDeleteAllLogfiles.Text = "Logdateien löschen";
            this._btnDeleteAllLogfiles.UseVisualStyleBackColor = true;
            this._btnDeleteAllLogfiles.Click += new System.EventHandler(this._btnDeleteAllLogfiles_Click);
            // 
            // dlgDiagnose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(625, 351);
            this.Controls.Add(this._btnDeleteAllLogfiles);
            this.Controls.Add(this._btnSendToSupport);
            this.Controls.Add(this._lblLogfileName);
            this.Controls.Add(this._tabDiagnose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgDiagnose";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.Load += new System.EventHandler(this.dlgDiagnose_Load);
            this._tabDiagnose.ResumeLayout(false);
            this._tabInfo.ResumeLayout(false);
            this._tabInfo.PerformLayout();
            this._tabWarnings.ResumeLayout(false);
            this._tabWarnings.PerformLayout();
            this._tabErrors.ResumeLayout(false);
            this._tabErrors.PerformLayout();
            this._tabSMTP.ResumeLayout(false);
            this._tabSMTP.PerformLayout();
            this._tabTracing.ResumeLayout(false);
            this._tabTracing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        #region Event Handling

        /// <summary>
        /// Does the runtime setup, skipped when running in the designer. It fetches the settings
        /// service, tags the five log views, sets tooltips on four of the find buttons (the SMTP
        /// one gets none here), and focuses the Info tab. It then refreshes texts for the current
        /// language and binds the settings DTO to the binding source.
        /// </summary>
        private void dlgDiagnosel_Load(object sender, EventArgs e)
        {
            using( LogManager.GetTracer(_logger) )
            {
                if(!IsRunningInDesigner)
                {
                    // Fetched from the dialog manager's root services rather than created here.
                    // Every SMTP file operation reads the path through this reference.
                    _serviceEinstellungen = DialogManagerBase.Instanz.GetRootService<IEinstellungenDTOService>();

                    _txtBoxTracingLogfile.Tag = new ControlInfo("Tab:TracingLogfile");
                    _txtBoxInfoLogFile.Tag = new ControlInfo("Tab:Info");
                    _txtBoxWarnLogFile.Tag = new ControlInfo("Tab:WarnungsLogfile");
                    _txtBoxErrorLogFile.Tag = new ControlInfo("Tab:Errors");
                    _txtSMTPFile.Tag = new ControlInfo("Tab:SMTP");

                    SetTooltip(_btnFindInInfo, "Im Log Eintrag markieren / Suchen");
                    SetTooltip(_btnFindInTrace, "Im Log Eintrag markieren / Suchen");
                    SetTooltip(_btnFindInWarningLogfile, "Im Log Eintrag markieren / Suchen");
                    SetTooltip(_btnFindInErrorLogfile, "Im Log Eintrag markieren / Suchen");

                    _tabInfo.Select();
                    this.LanguageChangedEvent_Reaction();
                    // miveniaBindingSource1 has Einstellungen_Dto as its declared DataSource type,
                    // and here the live settings object from the service is bound.
                    BindData(_serviceEinstellungen.TO_Einstellungen);
                }
            }
        }

        /// <summary>
        /// Reads the SMTP log whose path comes from the settings into _txtSMTPFile. The box is
        /// emptied first, so a missing file leaves it blank instead of keeping old text. The four
        /// methods after this one follow the same pattern, each for one LogManager file and text
        /// box.
        /// </summary>
        private void LoadSMTPFile()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblLogfileName.Text = _serviceEinstellungen.TO_Einstellungen.SmtpLogFileName;
                _txtSMTPFile.Text = "";

                if (File.Exists(_lblLogfileName.Text))
                {
                    // FileShare.ReadWrite lets the file open even while another handle still has
                    // it open for writing. Disposing the StreamReader also closes this FileStream.
                    FileStream f = new FileStream(_lblLogfileName.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // Encoding.Default is the system's default encoding, so bytes are decoded with
                    // that code page rather than as UTF-8.
                    using (StreamReader sr = new StreamReader(f, System.Text.Encoding.Default))
                    {
                        _txtSMTPFile.Text = sr.ReadToEnd();
                    }
                    _logger.Info("SMTP File Loaded: " + _lblLogfileName.Text);
                }
            }
        }

        /// <summary>
        /// Loads the tracing tab from LogManager.DebugFile, so the tab called Tracing and the Debug
        /// names in LogManager refer to the same file.
        /// </summary>
        private void LoadDebugFile()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblLogfileName.Text = LogManager.DebugFile;
                _txtBoxTracingLogfile.Text = "";

                if (File.Exists(_lblLogfileName.Text))
                {
                    FileStream f = new FileStream(_lblLogfileName.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader sr = new StreamReader(f, System.Text.Encoding.Default))
                    {
                        _txtBoxTracingLogfile.Text = sr.ReadToEnd();
                    }
                    _logger.Info("Debug File Loaded: " + _lblLogfileName.Text);
                }
            }
        }

        /// <summary>
        /// Same load pattern for LogManager.InfoFile into the Info tab. It is also called after the
        /// info log is cleared, to show the result.
        /// </summary>
        private void LoadInfoFile()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblLogfileName.Text = LogManager.InfoFile;
                _txtBoxInfoLogFile.Text = "";

                if (File.Exists(_lblLogfileName.Text))
                {
                    FileStream f = new FileStream(_lblLogfileName.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader sr = new StreamReader(f, System.Text.Encoding.Default))
                    {
                        _txtBoxInfoLogFile.Text = sr.ReadToEnd();
                    }
                    _logger.Info("Info File Loaded: " + _lblLogfileName.Text);
                }
            }
        }

        /// <summary>
        /// Same load pattern for LogManager.ErrorFile into the Errors tab.
        /// </summary>
        private void LoadErrorFile()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblLogfileName.Text = LogManager.ErrorFile;
                _txtBoxErrorLogFile.Text = "";

                if (File.Exists(_lblLogfileName.Text))
                {
                    FileStream f = new FileStream(_lblLogfileName.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader sr = new StreamReader(f, System.Text.Encoding.Default))
                    {
                        _txtBoxErrorLogFile.Text = sr.ReadToEnd();
                    }
                    _logger.Info("Error File Loaded: " + _lblLogfileName.Text);
                }
            }
        }

        /// <summary>
        /// Same load pattern for LogManager.WarningFile into the Warnings tab.
        /// </summary>
        private void LoadWarningFile()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblLogfileName.Text = LogManager.WarningFile;
                _txtBoxWarnLogFile.Text = "";

                if (File.Exists(_lblLogfileName.Text))
                {
                    FileStream f = new FileStream(_lblLogfileName.Text, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader sr = new StreamReader(f, System.Text.Encoding.Default))
                    {
                        _txtBoxWarnLogFile.Text = sr.ReadToEnd();
                    }
                    _logger.Info("Warning File Loaded: " + _lblLogfileName.Text);
                }
            }
        }

        private void _tabSettings_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("Einstellungen des Logging");
                }
            }
        }

        /// <summary>
        /// Each of these Enter handlers does two things: it puts a short label for the tab into the
        /// info panel through _messageService, then reloads that tab's file from disk.
        /// </summary>
        private void _tabErrors_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("Error Logfile");
                    LoadErrorFile();
                }
            }
        }

        private void _tabWarnings_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("Warnungen Logfile");
                    LoadWarningFile();
                }
            }
        }

        private void _tabSMTP_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("SMTP Logfile");
                    LoadSMTPFile();
                }
            }
        }

        private void _tabTracing_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("Debug Logfile");
                    LoadDebugFile();
                }
            }
        }

        private void _tabInfo_Enter(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (!IsRunningInDesigner)
                {
                    _messageService.InfoPanelStepDescription("Info Logfile");
                    LoadInfoFile();
                }
            }
        }

        /// <summary>
        /// Finds the next match of textToFind after the current selection and wraps to the top if
        /// there is none. Example with text "abcabc" and search "abc": the first click searches
        /// from 0 and selects 0–3; the next searches from 3 and selects 3–6; the next searches from
        /// 6, finds nothing, and wraps back to 0. If there is no match at all, the selection
        /// collapses to the start and the status bar reports it.
        /// </summary>
        private void FindTextInTextBox(string textToFind, TextBox txtBox)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Without this, a read-only text box hides its selection once focus moves to the
                // search box or button, and the match would not be visible.
                txtBox.HideSelection = false;
                // Starting at SelectionStart + SelectionLength skips the match that is currently
                // selected. string.IndexOf with a start index compares culture-sensitively and is
                // case-sensitive.
                int start = txtBox.Text.IndexOf(textToFind, txtBox.SelectionStart + txtBox.SelectionLength);
                if(start >= 0)
                {
                    txtBox.SelectionStart = start;
                    txtBox.SelectionLength = textToFind.Length;
                }
                else
                {
                    start = txtBox.Text.IndexOf(textToFind);
                    if(start >= 0)
                    {
                        txtBox.SelectionStart = start;
                        txtBox.SelectionLength = textToFind.Length;
                    }
                    else
                    {
                        txtBox.SelectionStart = txtBox.SelectionLength = 0;
                        _messageService.StatusbarMessage("Nichts gefunden!");
                    }
                }
                // Scrolls the box so the caret at the new selection (or at the start, when nothing
                // matched) comes into view.
                txtBox.ScrollToCaret();
            }
        }

        /// <summary>
        /// Refreshes the binding source's language-dependent texts before the base dialog does its
        /// own. dlgDiagnosel_Load calls this once during setup as well.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                miveniaBindingSource1.LanguageChange();
                base.LanguageChangedEvent_Reaction();
            }
        }

        /// <summary>
        /// Runs before dlgDiagnosel_Load, because InitializeComponent subscribes it first. It only
        /// attaches ControlInfo tags to the five search boxes, and unlike the other Load handler it
        /// runs in the designer too.
        /// </summary>
        private void dlgDiagnose_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _txtFindInError.Tag = new ControlInfo("txtFindInErrorLogfile");
                _txtFindInInfo.Tag = new ControlInfo("txtFindInInfoLogfile");
                _txtFindInTrace.Tag = new ControlInfo("txtFindInDebugLogfile");
                _txtFindInWarning.Tag = new ControlInfo("txtFindInWarningLogfile");
                _txtFindSMTP.Tag = new ControlInfo("txtFindInSMTPLogfile");
            }
        }

        private void _chkTracing_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The five TextChanged handlers enable a find button only while its search box has at
        /// least one character. Because the buttons start disabled, FindTextInTextBox is never
        /// called with an empty search string.
        /// </summary>
        private void _txtFindInInfo_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnFindInInfo.Enabled = _txtFindInInfo.Text.Length > 0;
            }
        }

        private void _txtFindInError_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnFindInErrorLogfile.Enabled = _txtFindInError.Text.Length > 0;
            }
        }

        private void _txtFindInWarning_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnFindInWarningLogfile.Enabled = _txtFindInWarning.Text.Length > 0;
            }
        }

        private void _txtFindInTrace_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnFindInTrace.Enabled = _txtFindInTrace.Text.Length > 0;
            }
        }

        private void _txtFindSMTP_TextChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _btnFindSMTPLogfile.Enabled = _txtFindSMTP.Text.Length > 0;
            }
        }

        private void _btnClearInfo_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteInfoLogfile();
            }
        }

        /// <summary>
        /// Clears the info log through LogManager, writes an info entry about it, then reloads the
        /// view. The other Delete*Logfile methods use the same sequence for their logs, except the
        /// SMTP one.
        /// </summary>
        private void DeleteInfoLogfile()
        {
            using (LogManager.GetTracer(_logger))
            {
                LogManager.ClearInfo();
                _logger.Info("Info Inhalte gelöscht");
                LoadInfoFile();
            }
        }

        private void _btnClearErrorLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteErrorLogfile();
            }
        }

        private void DeleteErrorLogfile()
        {
            using (LogManager.GetTracer(_logger))
            {
                LogManager.ClearError();
                _logger.Info("Error Inhalte gelöscht");
                LoadErrorFile();
            }
        }
 
        private void _btnClearWarningLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteWarningLogfile();
            }
        }

        private void DeleteWarningLogfile()
        {
            using (LogManager.GetTracer(_logger))
            {
                LogManager.ClearWarning();
                _logger.Info("Warning Inhalte gelöscht");
                LoadWarningFile();
            }
        }

        private void _btnClearTracingLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteTracingLogfile();
            }
        }

        private void DeleteTracingLogfile()
        {
            using (LogManager.GetTracer(_logger))
            {
                LogManager.ClearDebug();
                _logger.Info("Tracing Inhalte gelöscht");
                LoadDebugFile();
            }
        }

        private void _btnClearSMTPLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteSMTPLogfile();
            }
        }

        /// <summary>
        /// Unlike the other logs, the SMTP file is deleted from disk instead of being cleared
        /// through LogManager. A null path, or one of at most one character, skips both the delete
        /// and the reload, leaving the view as it was. An existing path whose file is already gone
        /// still triggers a reload, which empties the view.
        /// </summary>
        private void DeleteSMTPLogfile()
        {
            using(LogManager.GetTracer(_logger))
            {
                String file = _serviceEinstellungen.TO_Einstellungen.SmtpLogFileName;
                if (file != null && file.Length > 1)
                {
                    FileInfo info = new FileInfo(file);
                    if (info.Exists)
                    {
                        info.Delete();
                        _logger.Info("SMTP Inhalte gelöscht");
                    }
                    LoadSMTPFile();
                }
            }
        }

        /// <summary>
        /// The four LogManager save handlers ask for a folder and pass only the folder path. How
        /// the file is named inside that folder is left to LogManager. Cancelling the dialog saves
        /// nothing.
        /// </summary>
        private void _btnSaveAsInfoLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if(_folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    LogManager.SaveInfo(_folderBrowserDialog.SelectedPath);
                    _logger.Info("Info Datei wurde gespeichert: " + _folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void _btnSaveErrorLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    LogManager.SaveError(_folderBrowserDialog.SelectedPath);
                    _logger.Info("Error Datei wurde gespeichert: " + _folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void _btnSaveWarningLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    LogManager.SaveWarning(_folderBrowserDialog.SelectedPath);
                    _logger.Info("Warning Datei wurde gespeichert: " + _folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void _btnSaveTracingLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (_folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    LogManager.SaveDebug(_folderBrowserDialog.SelectedPath);
                    _logger.Info("Tracing Datei wurde gespeichert: " + _folderBrowserDialog.SelectedPath);
                }
            }
        }

        private void _btnSaveSMTPLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // && evaluates left to right, so the folder dialog only appears if the SMTP log
                // exists.
                if (File.Exists(_serviceEinstellungen.TO_Einstellungen.SmtpLogFileName) && _folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    // The copy is always named SMTP.log in the chosen folder. CopyTo with
                    // overwrite true replaces an earlier copy there.
                    String newFileName = Path.Combine(_folderBrowserDialog.SelectedPath, "SMTP.log");
                    FileInfo fileToBeBackup = new FileInfo(_serviceEinstellungen.TO_Einstellungen.SmtpLogFileName);
                    fileToBeBackup.CopyTo(newFileName, true);
                    _logger.Info("SMTP Datei wurde gespeichert: " + _folderBrowserDialog.SelectedPath);
                }                
            }
        }

        /// <summary>
        /// Switches to another dialog by passing the name of the SendLog member of
        /// DialogManager.Dialoge as text.
        /// </summary>
        private void _btnSendToSupport_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.Dialogwechsel(FastForward.Dialogs.Management.DialogManager.Dialoge.SendLog.ToString());
            }
        }

        /// <summary>
        /// Each find button passes its tab's search text and log view to the shared
        /// FindTextInTextBox. Each view keeps its own selection, so a search on one tab does not
        /// move the search position on another.
        /// </summary>
        private void _btnFindInInfo_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.FindTextInTextBox(_txtFindInInfo.Text, _txtBoxInfoLogFile);
            }
        }

        private void _btnFindInTrace_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.FindTextInTextBox(_txtFindInTrace.Text, _txtBoxTracingLogfile);
            }
        }

        private void _btnFindInWarningLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.FindTextInTextBox(_txtFindInWarning.Text, _txtBoxWarnLogFile);
            }
        }

        private void _btnFindInErrorLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.FindTextInTextBox(_txtFindInError.Text, _txtBoxErrorLogFile);
            }
        }

        private void _btnFindSMTPLogfile_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                this.FindTextInTextBox(_txtFindSMTP.Text, _txtSMTPFile);
            }
        }

        /// <summary>
        /// Runs the five delete methods in a fixed order: error, info, SMTP, tracing, warning. Each
        /// one reloads its own view, so all five text boxes are refreshed even though only one tab
        /// is visible, and the hidden label ends up holding the warning file's path.
        /// </summary>
        private void _btnDeleteAllLogfiles_Click(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DeleteErrorLogfile();
                DeleteInfoLogfile();
                DeleteSMTPLogfile();
                DeleteTracingLogfile();
                DeleteWarningLogfile();
            }
        }
		
		#endregion
	}
}
