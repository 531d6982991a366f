/*
 * Provides a borderless wizard-step form for editing the date filters of a Filter_Dto through a
 * binding source. Each range checkbox is two-way bound to a boolean on the DTO, and each date
 * picker is bound to a start or end value; a picker is enabled only while its checkbox is checked.
 * The constructor shows or hides the appointment, task and email rows according to its three
 * flags, and assigning DataSource binds an actual DTO instance. The checkbox handlers keep the
 * "range" and "in the future" options exclusive for appointments and tasks, and they call
 * EnableKalenderFelder to keep the pickers in step. When the base dialog reports itself dirty, the
 * current result is discarded through ICurrentBOService.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;

namespace com.mivenia.FastForward.Dialogs.Bausteine
{
    /// <summary>
    /// FilterDlg - ein Grunddialog her Filterung von Termin- bzw. Aufgabenlisten
    /// </summary>
    public class dlgFilter : CheckDirtyDialog, IWizardStepDialog
    {
        #region Konstruktion
        /// <summary>
        /// One logger is shared by all instances. Every member wraps its body in a tracer from it,
        /// so entry and exit of each call are logged.
        /// </summary>
        static private readonly ILog _logger = LogManager.GetLogger(typeof(dlgFilter));

        /// <summary>
        /// Konstruktion
        /// </summary>
        /// <param name="showTermine">Termineinstellungen anzeigen</param>
        /// <param name="showAufgaben">Aufgabeneinstellungen anzeigen</param>
        /// <param name="showEmails">Emaileinstellungen anzeigen</param>
        public dlgFilter( bool showTermine, bool showAufgaben, bool showEmails )
        {
            using(LogManager.GetTracer(_logger))
            {
                // This call must come first because the Show* setters below write Visible on
                // controls that InitializeComponent creates. Calling the setters earlier would
                // dereference null fields.
                InitializeComponent();
                this.Load += new EventHandler(dlgFilter_Load);
                // The handler reacts only to the dirty state raised by the CheckDirtyDialog base
                // class, not to individual control events.
                DirtyChanged += new DirtyChangedEvent(dlgFilter_DirtyChanged);
                // Each setter hides or shows a whole group of rows and stores the flag. The
                // change-date row is not tied to any of the three flags, so it stays visible in
                // every combination.
                this.ShowAufgaben = showAufgaben;
                this.ShowTermine = showTermine;
                this.ShowEmails = showEmails;
            }
        }
        #endregion Konstruktion
        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is null only if InitializeComponent never ran. The check
            // avoids a NullReferenceException on that path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Felder
        /// <summary>
        /// This container is passed to the binding source constructor, so disposing it in Dispose
        /// also releases the binding source.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox _chkAufgaben_StartZeitraum;
        private System.Windows.Forms.DateTimePicker _dtp_AufgabenStart_Bis;
        private System.Windows.Forms.DateTimePicker _dtp_AufgabenStart_Von;
        private System.Windows.Forms.Label _lblBis_4;
        private System.Windows.Forms.Label _lblVon_4;
        private System.Windows.Forms.CheckBox _chkAufgaben_EndeZeitraum;
        private System.Windows.Forms.DateTimePicker _dtp_AufgabenEnde_Bis;
        private System.Windows.Forms.DateTimePicker _dtp_AufgabenEnde_Von;
        private System.Windows.Forms.Label _lblBis_3;
        private System.Windows.Forms.Label _lblVon_3;
        private System.Windows.Forms.CheckBox _chkEmpfangsZeitraum;
        private System.Windows.Forms.DateTimePicker _dtp_Empfang_Bis;
        private System.Windows.Forms.DateTimePicker _dtp_Empfang_von;
        private System.Windows.Forms.Label _lblBis_2;
        private System.Windows.Forms.Label _lblVon_2;
        private System.Windows.Forms.CheckBox _chkTerminZeitraum;
        private System.Windows.Forms.DateTimePicker _dtp_Aenderung_bis;
        private System.Windows.Forms.DateTimePicker _dtp_Aenderung_Von;
        private System.Windows.Forms.Label _lblBis_5;
        private System.Windows.Forms.Label _lblVon_5;
        private System.Windows.Forms.DateTimePicker _dtp_Termine_Bis;
        private System.Windows.Forms.DateTimePicker _dtp_Termine_Von;
        private System.Windows.Forms.Label _lblVon_1;
        private System.Windows.Forms.TableLayoutPanel _tablePanelElemente;
        private System.Windows.Forms.GroupBox _groupBox_Filter;
        /// <summary>
        /// The designer sets the DataSource to typeof(Filter_Dto) so that bindings can be resolved
        /// at design time. The DataSource property replaces it with a real instance at runtime.
        /// </summary>
        private com.mivenia.framework.gui.databinding.MiveniaBindingSource miveniaBindingSource1;
        /// <summary>
        /// This error provider is attached to the binding source, which reports binding and
        /// mandatory-field errors through it because IgnoreMandatoryErrors is false.
        /// </summary>
        private com.mivenia.framework.gui.databinding.MiveniaErrorProvider miveniaErrorProvider1;
        private System.Windows.Forms.Label _lblBis_1;
        private System.Windows.Forms.CheckBox _chkAenderungsZeitraum;
        private System.Windows.Forms.CheckBox _chkAufgabenInDerZukunft;
        private System.Windows.Forms.CheckBox _chkTermineInDerZukunft;
        #endregion

        #region Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._chkAufgaben_StartZeitraum = new System.Windows.Forms.CheckBox();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            this._dtp_AufgabenStart_Bis = new System.Windows.Forms.DateTimePicker();
            this._dtp_AufgabenStart_Von = new System.Windows.Forms.DateTimePicker();
            this._lblBis_4 = new System.Windows.Forms.Label();
            this._lblVon_4 = new System.Windows.Forms.Label();
            this._chkAufgaben_EndeZeitraum = new System.Windows.Forms.CheckBox();
            this._dtp_AufgabenEnde_Bis = new System.Windows.Forms.DateTimePicker();
            this._dtp_AufgabenEnde_Von = new System.Windows.Forms.DateTimePicker();
            this._lblBis_3 = new System.Windows.Forms.Label();
            this._lblVon_3 = new System.Windows.Forms.Label();
            this._chkEmpfangsZeitraum = new System.Windows.Forms.CheckBox();
            this._dtp_Empfang_Bis = new System.Windows.Forms.DateTimePicker();
            this._dtp_Empfang_von = new System.Windows.Forms.DateTimePicker();
            this._lblBis_2 = new System.Windows.Forms.Label();
            this._lblVon_2 = new System.Windows.Forms.Label();
            this._chkTerminZeitraum = new System.Windows.Forms.CheckBox();
            this._dtp_Aenderung_bis = new System.Windows.Forms.DateTimePicker();
            this._dtp_Aenderung_Von = new System.Windows.Forms.DateTimePicker();
            this._lblBis_5 = new System.Windows.Forms.Label();
            this._lblVon_5 = new System.Windows.Forms.Label();
            this._dtp_Termine_Bis = new System.Windows.Forms.DateTimePicker();
            this._dtp_Termine_Von = new System.Windows.Forms.DateTimePicker();
            this._lblVon_1 = new System.Windows.Forms.Label();
            this._tablePanelElemente = new System.Windows.Forms.TableLayoutPanel();
            this._chkTermineInDerZukunft = new System.Windows.Forms.CheckBox();
            this._chkAufgabenInDerZukunft = new System.Windows.Forms.CheckBox();
            this._chkAenderungsZeitraum = new System.Windows.Forms.CheckBox();
            this._lblBis_1 = new System.Windows.Forms.Label();
            this._groupBox_Filter = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this._tablePanelElemente.SuspendLayout();
            this._groupBox_Filter.SuspendLayout();
            this.SuspendLayout();
            // 
            // _chkAufgaben_StartZeitraum
            // 
            this._chkAufgaben_StartZeitraum.AutoSize = true;
            this._chkAufgaben_StartZeitraum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "AufgabenStartZeitraum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkAufgaben_StartZeitraum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkAufgaben_StartZeitraum.Location = new System.Drawing.Point(3, 78);
            this._chkAufgaben_StartZeitraum.Name = "_chkAufgaben_StartZeitraum";
            this._chkAufgaben_StartZeitraum.Size = new System.Drawing.Size(142, 20);
            this._chkAufgaben_StartZeitraum.TabIndex = 65;
            this._chkAufgaben_StartZeitraum.Text = "Beginn zwischen:";
            this._chkAufgaben_StartZeitraum.UseVisualStyleBackColor = true;
            this._chkAufgaben_StartZeitraum.CheckedChanged += new System.EventHandler(this._chkAufgabenStart_Zeitraum_CheckedChanged);
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Filter_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // _dtp_AufgabenStart_Bis
            // 
            this._dtp_AufgabenStart_Bis.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AufgabenStartZeitraum_Ende", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_AufgabenStart_Bis.Enabled = false;
            this._dtp_AufgabenStart_Bis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_AufgabenStart_Bis.Location = new System.Drawing.Point(342, 78);
            this._dtp_AufgabenStart_Bis.Name = "_dtp_AufgabenStart_Bis";
            this._dtp_AufgabenStart_Bis.Size = new System.Drawing.Size(122, 20);
            this._dtp_AufgabenStart_Bis.TabIndex = 64;
            // 
            // _dtp_AufgabenStart_Von
            // 
            this._dtp_AufgabenStart_Von.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AufgabenStartZeitraum_Start", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_AufgabenStart_Von.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dtp_AufgabenStart_Von.Enabled = false;
            this._dtp_AufgabenStart_Von.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_AufgabenStart_Von.Location = new System.Drawing.Point(185, 78);
            this._dtp_AufgabenStart_Von.Name = "_dtp_AufgabenStart_Von";
            this._dtp_AufgabenStart_Von.Size = new System.Drawing.Size(122, 20);
            this._dtp_AufgabenStart_Von.TabIndex = 63;
            // 
            // _lblBis_4
            // 
            this._lblBis_4.AutoSize = true;
            this._lblBis_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblBis_4.Location = new System.Drawing.Point(313, 101);
            this._lblBis_4.Name = "_lblBis_4";
            this._lblBis_4.Size = new System.Drawing.Size(23, 26);
            this._lblBis_4.TabIndex = 62;
            this._lblBis_4.Text = "und";
            this._lblBis_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblVon_4
            // 
            this._lblVon_4.AutoSize = true;
            this._lblVon_4.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVon_4.Location = new System.Drawing.Point(151, 101);
            this._lblVon_4.Name = "_lblVon_4";
            this._lblVon_4.Size = new System.Drawing.Size(28, 26);
            this._lblVon_4.TabIndex = 61;
            this._lblVon_4.Text = "und";
            this._lblVon_4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _chkAufgaben_EndeZeitraum
            // 
            this._chkAufgaben_EndeZeitraum.AutoSize = true;
            this._chkAufgaben_EndeZeitraum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "AufgabenEndeZeitraum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkAufgaben_EndeZeitraum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkAufgaben_EndeZeitraum.Location = new System.Drawing.Point(3, 104);
            this._chkAufgaben_EndeZeitraum.Name = "_chkAufgaben_EndeZeitraum";
            this._chkAufgaben_EndeZeitraum.Size = new System.Drawing.Size(142, 20);
            this._chkAufgaben_EndeZeitraum.TabIndex = 60;
            this._chkAufgaben_EndeZeitraum.Text = "Ende zwischen:";
            this._chkAufgaben_EndeZeitraum.UseVisualStyleBackColor = true;
            this._chkAufgaben_EndeZeitraum.CheckedChanged += new System.EventHandler(this._chkAufgaben_EndeZeitraum_CheckedChanged);
            // 
            // _dtp_AufgabenEnde_Bis
            // 
            this._dtp_AufgabenEnde_Bis.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AufgabenEndeZeitraum_Ende", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_AufgabenEnde_Bis.Enabled = false;
            this._dtp_AufgabenEnde_Bis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_AufgabenEnde_Bis.Location = new System.Drawing.Point(342, 104);
            this._dtp_AufgabenEnde_Bis.Name = "_dtp_AufgabenEnde_Bis";
            this._dtp_AufgabenEnde_Bis.Size = new System.Drawing.Size(122, 20);
            this._dtp_AufgabenEnde_Bis.TabIndex = 59;
            // 
            // _dtp_AufgabenEnde_Von
            // 
            this._dtp_AufgabenEnde_Von.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AufgabenEndeZeitraum_Start", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_AufgabenEnde_Von.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dtp_AufgabenEnde_Von.Enabled = false;
            this._dtp_AufgabenEnde_Von.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_AufgabenEnde_Von.Location = new System.Drawing.Point(185, 104);
            this._dtp_AufgabenEnde_Von.Name = "_dtp_AufgabenEnde_Von";
            this._dtp_AufgabenEnde_Von.Size = new System.Drawing.Size(122, 20);
            this._dtp_AufgabenEnde_Von.TabIndex = 58;
            // 
            // _lblBis_3
            // 
            this._lblBis_3.AutoSize = true;
            this._lblBis_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblBis_3.Location = new System.Drawing.Point(313, 75);
            this._lblBis_3.Name = "_lblBis_3";
            this._lblBis_3.Size = new System.Drawing.Size(23, 26);
            this._lblBis_3.TabIndex = 57;
            this._lblBis_3.Text = "und";
            this._lblBis_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblVon_3
            // 
            this._lblVon_3.AutoSize = true;
            this._lblVon_3.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVon_3.Location = new System.Drawing.Point(151, 75);
            this._lblVon_3.Name = "_lblVon_3";
            this._lblVon_3.Size = new System.Drawing.Size(28, 26);
            this._lblVon_3.TabIndex = 56;
            this._lblVon_3.Text = "und";
            this._lblVon_3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _chkEmpfangsZeitraum
            // 
            this._chkEmpfangsZeitraum.AutoSize = true;
            this._chkEmpfangsZeitraum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "EmailEmpfangsZeitraum", true));
            this._chkEmpfangsZeitraum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkEmpfangsZeitraum.Location = new System.Drawing.Point(3, 52);
            this._chkEmpfangsZeitraum.Name = "_chkEmpfangsZeitraum";
            this._chkEmpfangsZeitraum.Size = new System.Drawing.Size(142, 20);
            this._chkEmpfangsZeitraum.TabIndex = 55;
            this._chkEmpfangsZeitraum.Text = "Empfangsdatum zwischen:";
            this._chkEmpfangsZeitraum.UseVisualStyleBackColor = true;
            this._chkEmpfangsZeitraum.CheckedChanged += new System.EventHandler(this._chkEmpfangsZeitraum_CheckedChanged);
            // 
            // _dtp_Empfang_Bis
            // 
            this._dtp_Empfang_Bis.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "EmailEmpfangsZeitraum_Ende", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Empfang_Bis.Enabled = false;
            this._dtp_Empfang_Bis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Empfang_Bis.Location = new System.Drawing.Point(342, 52);
            this._dtp_Empfang_Bis.Name = "_dtp_Empfang_Bis";
            this._dtp_Empfang_Bis.Size = new System.Drawing.Size(122, 20);
            this._dtp_Empfang_Bis.TabIndex = 54;
            // 
            // _dtp_Empfang_von
            // 
            this._dtp_Empfang_von.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "EmailEmpfangsZeitraum_Start", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Empfang_von.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dtp_Empfang_von.Enabled = false;
            this._dtp_Empfang_von.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Empfang_von.Location = new System.Drawing.Point(185, 52);
            this._dtp_Empfang_von.Name = "_dtp_Empfang_von";
            this._dtp_Empfang_von.Size = new System.Drawing.Size(122, 20);
            this._dtp_Empfang_von.TabIndex = 53;
            // 
            // _lblBis_2
            // 
            this._lblBis_2.AutoSize = true;
            this._lblBis_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblBis_2.Location = new System.Drawing.Point(313, 49);
            this._lblBis_2.Name = "_lblBis_2";
            this._lblBis_2.Size = new System.Drawing.Size(23, 26);
            this._lblBis_2.TabIndex = 52;
            this._lblBis_2.Text = "und";
            this._lblBis_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblVon_2
            // 
            this._lblVon_2.AutoSize = true;
            this._lblVon_2.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVon_2.Location = new System.Drawing.Point(151, 49);
            this._lblVon_2.Name = "_lblVon_2";
            this._lblVon_2.Size = new System.Drawing.Size(28, 26);
            this._lblVon_2.TabIndex = 51;
            this._lblVon_2.Text = "und";
            this._lblVon_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _chkTerminZeitraum
            // 
            this._chkTerminZeitraum.AutoSize = true;
            this._chkTerminZeitraum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "TerminZeitraum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkTerminZeitraum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkTerminZeitraum.Location = new System.Drawing.Point(3, 3);
            this._chkTerminZeitraum.Name = "_chkTerminZeitraum";
            this._chkTerminZeitraum.Size = new System.Drawing.Size(142, 20);
            this._chkTerminZeitraum.TabIndex = 43;
            this._chkTerminZeitraum.Text = "Terminzeitraum zwischen:";
            this._chkTerminZeitraum.UseVisualStyleBackColor = true;
            this._chkTerminZeitraum.CheckedChanged += new System.EventHandler(this._chkTerminZeitraum_CheckedChanged);
            // 
            // _dtp_Aenderung_bis
            // 
            this._dtp_Aenderung_bis.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AenderungsZeitraum_Ende", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Aenderung_bis.Enabled = false;
            this._dtp_Aenderung_bis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Aenderung_bis.Location = new System.Drawing.Point(342, 153);
            this._dtp_Aenderung_bis.Name = "_dtp_Aenderung_bis";
            this._dtp_Aenderung_bis.Size = new System.Drawing.Size(122, 20);
            this._dtp_Aenderung_bis.TabIndex = 49;
            // 
            // _dtp_Aenderung_Von
            // 
            this._dtp_Aenderung_Von.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "AenderungsZeitraum_Start", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Aenderung_Von.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dtp_Aenderung_Von.Enabled = false;
            this._dtp_Aenderung_Von.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Aenderung_Von.Location = new System.Drawing.Point(185, 153);
            this._dtp_Aenderung_Von.Name = "_dtp_Aenderung_Von";
            this._dtp_Aenderung_Von.Size = new System.Drawing.Size(122, 20);
            this._dtp_Aenderung_Von.TabIndex = 48;
            // 
            // _lblBis_5
            // 
            this._lblBis_5.AutoSize = true;
            this._lblBis_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblBis_5.Location = new System.Drawing.Point(313, 150);
            this._lblBis_5.Name = "_lblBis_5";
            this._lblBis_5.Size = new System.Drawing.Size(23, 26);
            this._lblBis_5.TabIndex = 47;
            this._lblBis_5.Text = "und";
            this._lblBis_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _lblVon_5
            // 
            this._lblVon_5.AutoSize = true;
            this._lblVon_5.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVon_5.Location = new System.Drawing.Point(151, 150);
            this._lblVon_5.Name = "_lblVon_5";
            this._lblVon_5.Size = new System.Drawing.Size(28, 26);
            this._lblVon_5.TabIndex = 46;
            this._lblVon_5.Text = "und";
            this._lblVon_5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _dtp_Termine_Bis
            // 
            this._dtp_Termine_Bis.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "TerminZeitraum_Ende", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Termine_Bis.Enabled = false;
            this._dtp_Termine_Bis.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Termine_Bis.Location = new System.Drawing.Point(342, 3);
            this._dtp_Termine_Bis.Name = "_dtp_Termine_Bis";
            this._dtp_Termine_Bis.Size = new System.Drawing.Size(122, 20);
            this._dtp_Termine_Bis.TabIndex = 45;
            // 
            // _dtp_Termine_Von
            // 
            this._dtp_Termine_Von.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.miveniaBindingSource1, "TerminZeitraum_Start", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._dtp_Termine_Von.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dtp_Termine_Von.Enabled = false;
            this._dtp_Termine_Von.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dtp_Termine_Von.Location = new System.Drawing.Point(185, 3);
            this._dtp_Termine_Von.Name = "_dtp_Termine_Von";
            this._dtp_Termine_Von.Size = new System.Drawing.Size(122, 20);
            this._dtp_Termine_Von.TabIndex = 44;
            // 
            // _lblVon_1
            // 
            this._lblVon_1.AutoSize = true;
            this._lblVon_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblVon_1.Location = new System.Drawing.Point(151, 0);
            this._lblVon_1.Name = "_lblVon_1";
            this._lblVon_1.Size = new System.Drawing.Size(28, 26);
            this._lblVon_1.TabIndex = 41;
            this._lblVon_1.Text = "und";
            this._lblVon_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _tablePanelElemente
            // 
            this._tablePanelElemente.ColumnCount = 6;
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tablePanelElemente.Controls.Add(this._chkTermineInDerZukunft, 0, 1);
            this._tablePanelElemente.Controls.Add(this._chkAufgabenInDerZukunft, 0, 5);
            this._tablePanelElemente.Controls.Add(this._chkAenderungsZeitraum, 0, 6);
            this._tablePanelElemente.Controls.Add(this._chkTerminZeitraum, 0, 0);
            this._tablePanelElemente.Controls.Add(this._dtp_Aenderung_Von, 2, 6);
            this._tablePanelElemente.Controls.Add(this._chkAufgaben_StartZeitraum, 0, 3);
            this._tablePanelElemente.Controls.Add(this._lblVon_5, 1, 6);
            this._tablePanelElemente.Controls.Add(this._dtp_AufgabenStart_Von, 2, 3);
            this._tablePanelElemente.Controls.Add(this._lblVon_1, 1, 0);
            this._tablePanelElemente.Controls.Add(this._dtp_Termine_Von, 2, 0);
            this._tablePanelElemente.Controls.Add(this._lblVon_4, 1, 4);
            this._tablePanelElemente.Controls.Add(this._chkEmpfangsZeitraum, 0, 2);
            this._tablePanelElemente.Controls.Add(this._chkAufgaben_EndeZeitraum, 0, 4);
            this._tablePanelElemente.Controls.Add(this._dtp_AufgabenEnde_Von, 2, 4);
            this._tablePanelElemente.Controls.Add(this._lblVon_2, 1, 2);
            this._tablePanelElemente.Controls.Add(this._dtp_Empfang_von, 2, 2);
            this._tablePanelElemente.Controls.Add(this._lblVon_3, 1, 3);
            this._tablePanelElemente.Controls.Add(this._dtp_Termine_Bis, 5, 0);
            this._tablePanelElemente.Controls.Add(this._dtp_Empfang_Bis, 5, 2);
            this._tablePanelElemente.Controls.Add(this._dtp_AufgabenEnde_Bis, 5, 4);
            this._tablePanelElemente.Controls.Add(this._dtp_AufgabenStart_Bis, 5, 3);
            this._tablePanelElemente.Controls.Add(this._lblBis_1, 4, 0);
            this._tablePanelElemente.Controls.Add(this._lblBis_2, 4, 2);
            this._tablePanelElemente.Controls.Add(this._lblBis_3, 4, 3);
            this._tablePanelElemente.Controls.Add(this._lblBis_4, 4, 4);
            this._tablePanelElemente.Controls.Add(this._dtp_Aenderung_bis, 5, 6);
            this._tablePanelElemente.Controls.Add(this._lblBis_5, 4, 6);
            this._tablePanelElemente.Location = new System.Drawing.Point(21, 24);
            this._tablePanelElemente.Name = "_tablePanelElemente";
            this._tablePanelElemente.RowCount = 8;
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._tablePanelElemente.Size = new System.Drawing.Size(485, 187);
            this._tablePanelElemente.TabIndex = 66;
            // 
            // _chkTermineInDerZukunft
            // 
            this._chkTermineInDerZukunft.AutoSize = true;
            this._chkTermineInDerZukunft.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "Nur_zukuenftige_Termine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkTermineInDerZukunft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkTermineInDerZukunft.Location = new System.Drawing.Point(3, 29);
            this._chkTermineInDerZukunft.Name = "_chkTermineInDerZukunft";
            this._chkTermineInDerZukunft.Size = new System.Drawing.Size(142, 17);
            this._chkTermineInDerZukunft.TabIndex = 68;
            this._chkTermineInDerZukunft.Text = "Termine in der Zukunft";
            this._chkTermineInDerZukunft.UseVisualStyleBackColor = true;
            this._chkTermineInDerZukunft.CheckedChanged += new System.EventHandler(this._chkTermineInDerZukunft_CheckedChanged);
            // 
            // _chkAufgabenInDerZukunft
            // 
            this._chkAufgabenInDerZukunft.AutoSize = true;
            this._chkAufgabenInDerZukunft.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "Nur_zukuenftige_Aufgaben", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkAufgabenInDerZukunft.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkAufgabenInDerZukunft.Location = new System.Drawing.Point(3, 130);
            this._chkAufgabenInDerZukunft.Name = "_chkAufgabenInDerZukunft";
            this._chkAufgabenInDerZukunft.Size = new System.Drawing.Size(142, 17);
            this._chkAufgabenInDerZukunft.TabIndex = 67;
            this._chkAufgabenInDerZukunft.Text = "Aufgaben in der Zukunft";
            this._chkAufgabenInDerZukunft.UseVisualStyleBackColor = true;
            this._chkAufgabenInDerZukunft.CheckedChanged += new System.EventHandler(this._chkAufgabenInDerZukunft_CheckedChanged);
            // 
            // _chkAenderungsZeitraum
            // 
            this._chkAenderungsZeitraum.AutoSize = true;
            this._chkAenderungsZeitraum.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "AenderungsZeitraum", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._chkAenderungsZeitraum.Dock = System.Windows.Forms.DockStyle.Fill;
            this._chkAenderungsZeitraum.Location = new System.Drawing.Point(3, 153);
            this._chkAenderungsZeitraum.Name = "_chkAenderungsZeitraum";
            this._chkAenderungsZeitraum.Size = new System.Drawing.Size(142, 20);
            this._chkAenderungsZeitraum.TabIndex = 66;
            this._chkAenderungsZeitraum.Text = "Änderung zwischen:";
            this._chkAenderungsZeitraum.UseVisualStyleBackColor = true;
            this._chkAenderungsZeitraum.CheckedChanged += new System.EventHandler(this._chkAenderungsZeitraum_CheckedChanged);
            // 
            // _lblBis_1
            // 
            this._lblBis_1.AutoSize = true;
            this._lblBis_1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._lblBis_1.Location = new System.Drawing.Point(313, 0);
            this._lblBis_1.Name = "_lblBis_1";
            this._lblBis_1.Size = new System.Drawing.Size(23, 26);
            this._lblBis_1.TabIndex = 42;
            this._lblBis_1.Text = "und";
            this._lblBis_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _groupBox_Filter
            // 
            this._groupBox_Filter.Controls.Add(this._tablePanelElemente);
            this._groupBox_Filter.Location = new System.Drawing.Point(12, 12);
            this._groupBox_Filter.Name = "_groupBox_Filter";
            this._groupBox_Filter.Size = new System.Drawing.Size(530, 223);
            this._groupBox_Filter.TabIndex = 67;
            this._groupBox_Filter.TabStop = false;
            this._groupBox_Filter.Text = "Zu filternde Daten";
            // 
            // dlgFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(566, 246);
            this.Controls.Add(this._groupBox_Filter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgFilter";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this._tablePanelElemente.ResumeLayout(false);
            this._tablePanelElemente.PerformLayout();
            this._groupBox_Filter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region member FormEvents

        /// <summary>
        /// Bei Änderungen das bisherige Ergebnis verwerfen
        /// </summary>
        void dlgFilter_DirtyChanged(bool bDirty)
        {
            // The handler acts only when the dialog turns dirty, not when the dirty flag is
            // cleared again. Any edit therefore invalidates the stored result before the user
            // continues.
            using (LogManager.GetTracer(_logger))
            {
                if (bDirty)
                {
                    // The service is resolved through GetService on each call, and this dialog is
                    // passed so the service knows whose result to discard.
                    this.GetService<Interfaces.ICurrentBOService>().ErgebnisVerwerfen(this);
                }
            }
        }

        /// <summary>
        /// Dialog wird erstmalig geöffnet. => ControlInfos setzen
        /// </summary>
        void dlgFilter_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // These tags are assigned in Load rather than in the constructor, so they exist
                // once the form is about to be shown. Each control gets a ControlInfo built from
                // its own identifying string.
                _chkTerminZeitraum.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Termine");
                _dtp_Termine_Von.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Termine von");
                _dtp_Termine_Bis.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Termine bis");
                _chkTermineInDerZukunft.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Termine-inDerZukunft");
                _chkEmpfangsZeitraum.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Empfdatum");
                _dtp_Empfang_von.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Empfdatum von");
                _dtp_Empfang_Bis.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Empfdatum bis");
                _chkAufgaben_StartZeitraum.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-Start");
                _dtp_AufgabenStart_Von.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-Start von");
                _dtp_AufgabenStart_Bis.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-Start bis");
                _dtp_AufgabenEnde_Von.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-Ende von");
                _dtp_AufgabenEnde_Bis.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-Ende bis");
                _chkAufgabenInDerZukunft.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aufgaben-inDerZukunft");
                _chkAenderungsZeitraum.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aenderung");
                _dtp_Aenderung_Von.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aenderung von");
                _dtp_Aenderung_bis.Tag = new ControlInfo("Filter-Kalendarische Filtereinstellungen Aenderung bis");
            }
        }
        #endregion member FormEvents

        #region Method/Funktionen

        /// <summary>
        /// DataSource des Controls: <see cref="Filter_Dto" />
        /// </summary>
        public Filter_Dto DataSource
        {
            private get
            {
                using(LogManager.GetTracer(_logger))
                {
                    // The cast needs a Filter_Dto instance to have been assigned through the
                    // setter. Before that, the binding source still holds the designer's Type
                    // object, and the cast would throw an InvalidCastException.
                    return (Filter_Dto)miveniaBindingSource1.DataSource;
                }
            }
            set
            {
                using(LogManager.GetTracer(_logger))
                {
                    // Replacing the source makes every bound control re-read its value. When a
                    // checkbox's Checked value changes as a result, its CheckedChanged handler
                    // runs, so picker enabling and the exclusive checkbox rules are applied to the
                    // loaded DTO as well.
                    miveniaBindingSource1.DataSource = value;
                }
            }
        }

        /// <summary>
        /// Aufgabenbezogene Einstellungen anzeigen?
        /// </summary>
        public bool ShowAufgaben
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _bShowAufgaben;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // The chained assignment evaluates right to left: value is written to every
                    // Visible property, and the last result is stored in _bShowAufgaben. Both task
                    // range rows and the task "in the future" checkbox are hidden or shown
                    // together.
                    _bShowAufgaben = this._lblVon_3.Visible =
                    this._lblBis_3.Visible =
                    this._dtp_AufgabenEnde_Bis.Visible =
                    this._dtp_AufgabenEnde_Von.Visible =
                    this._chkAufgaben_EndeZeitraum.Visible =

                    this._lblVon_4.Visible =
                    this._lblBis_4.Visible =
                    this._dtp_AufgabenStart_Bis.Visible =
                    this._dtp_AufgabenStart_Von.Visible =
                    this._chkAufgaben_StartZeitraum.Visible =
                    this._chkAufgabenInDerZukunft.Visible = value;
                }
            }
        }

        /// <summary>
        /// Terminbezogene Einstellungen anzeigen?
        /// </summary>
        public bool ShowTermine
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _bShowTermine;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // This covers the appointment range row and the appointment "in the future"
                    // checkbox, which are rows 0 and 1 of the table.
                    _bShowTermine = this._lblVon_1.Visible =
                    this._lblBis_1.Visible =
                    this._dtp_Termine_Bis.Visible =
                    this._dtp_Termine_Von.Visible =
                    this._chkTerminZeitraum.Visible =
                    this._chkTermineInDerZukunft.Visible = value;
                }
            }
        }

        /// <summary>
        /// Emailbezogene Einstellungen anzeigen?
        /// </summary>
        public bool ShowEmails
        {
            get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return _bShowEmails;
                }
            }
            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    // The email group has only the receive-date range row and no "in the future"
                    // checkbox.
                    _bShowEmails = this._lblVon_2.Visible =
                    this._lblBis_2.Visible =
                    this._dtp_Empfang_Bis.Visible =
                    this._dtp_Empfang_von.Visible =
                    this._chkEmpfangsZeitraum.Visible = value;
                }
            }
        }

        /// <summary>
        /// Texte der Controls bei Sprachwechsel setzen
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Texts set by the designer are overwritten here with labels looked up in _resMgr
                // by fixed keys.
                _groupBox_Filter.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Frame");
                _chkAenderungsZeitraum.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Aenderung-Checkbox");
                _chkAufgaben_EndeZeitraum.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Aufgaben-Ende-Checkbox");
                _chkAufgaben_StartZeitraum.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Aufgaben-Start-Checkbox");
                _chkEmpfangsZeitraum.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Empfdatum-Checkbox");
                _chkTerminZeitraum.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Termine-Checkbox");
                _chkTermineInDerZukunft.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Termine-Checkbox2");
                _chkAufgabenInDerZukunft.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Termine-Checkbox3");
                
                // All five "from" labels share one key, and all five "to" labels share another, so
                // each row reads the same word between its pickers.
                _lblVon_1.Text = _lblVon_2.Text = _lblVon_3.Text = _lblVon_4.Text = _lblVon_5.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Von.Text");
                _lblBis_1.Text = _lblBis_2.Text = _lblBis_3.Text = _lblBis_4.Text = _lblBis_5.Text = _resMgr.GetLabel( "Filter-Kalendarische Filtereinstellungen Bis.Text");
                // The binding source is refreshed after the control texts are set, and the base
                // reaction runs last.
                miveniaBindingSource1.LanguageChange();
                base.LanguageChangedEvent_Reaction();
            }
        }

        /// <summary>
        /// Kalendarische Elemente enabeln/disablen
        /// </summary>
        private void EnableKalenderFelder()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Each picker pair simply mirrors its checkbox, and every call recomputes all five
                // pairs. Calling it repeatedly is therefore harmless. For example, if only the
                // appointment range box is checked, only the two appointment pickers end up
                // enabled.
                _dtp_Termine_Von.Enabled = _dtp_Termine_Bis.Enabled = _chkTerminZeitraum.Checked;
                _dtp_Empfang_Bis.Enabled = _dtp_Empfang_von.Enabled = _chkEmpfangsZeitraum.Checked;
                _dtp_AufgabenEnde_Von.Enabled = _dtp_AufgabenEnde_Bis.Enabled = _chkAufgaben_EndeZeitraum.Checked;
                _dtp_AufgabenStart_Von.Enabled = _dtp_AufgabenStart_Bis.Enabled = _chkAufgaben_StartZeitraum.Checked;
                _dtp_Aenderung_Von.Enabled = _dtp_Aenderung_bis.Enabled = _chkAenderungsZeitraum.Checked;
            }
        }

        #region Steuerung der Checkboxen

        /// <summary>
        /// Überführung von Zeitraum => In der Zukunft
        /// </summary>
        void _chkTerminZeitraum_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Checking the range clears "in the future". Re-assigning true to the box that is
                // already checked does not raise CheckedChanged again, so there is no loop.
                // Unchecking the range leaves the "in the future" box untouched.
                if (_chkTerminZeitraum.Checked)
                {
                    _chkTermineInDerZukunft.Checked = false;
                    _chkTerminZeitraum.Checked = true;
                }
                EnableKalenderFelder();
            }
        }
        /// <summary>
        /// Überführung von In der Zukunft => Zeitraum
        /// </summary>
        void _chkTermineInDerZukunft_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Clearing the range box here raises that box's own handler, which calls
                // EnableKalenderFelder. That is how the appointment pickers become disabled even
                // though this handler never calls it directly.
                if (_chkTermineInDerZukunft.Checked)
                {
                    _chkTerminZeitraum.Checked = false;
                    _chkTermineInDerZukunft.Checked = true;
                }
            }
        }

        /// <summary>
        /// Überführung von Zeitraum => In der Zukunft
        /// </summary>
        void _chkAufgaben_EndeZeitraum_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Checking the task end range clears the task "in the future" box. That box's
                // handler then finds itself unchecked and does nothing, so the start range is left
                // as it was.
                if (_chkAufgaben_EndeZeitraum.Checked)
                {
                    _chkAufgabenInDerZukunft.Checked = false;
                    _chkAufgaben_EndeZeitraum.Checked = true;
                }
                EnableKalenderFelder();
            }
        }

        /// <summary>
        /// Überführung von Zeitraum => In der Zukunft
        /// </summary>
        void _chkAufgabenStart_Zeitraum_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // This follows the same rule as the end range: either task range excludes "in the
                // future", but the start and end ranges may be checked together.
                if (_chkAufgaben_StartZeitraum.Checked)
                {
                    _chkAufgabenInDerZukunft.Checked = false;
                    _chkAufgaben_StartZeitraum.Checked = true;
                }
                EnableKalenderFelder();
            }
        }

        /// <summary>
        /// Überführung von In der Zukunft => Zeitraum
        /// </summary>
        void _chkAufgabenInDerZukunft_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // Checking "in the future" clears both task ranges. For example, with start and
                // end both checked, setting start to false runs its handler, whose unchecked path
                // only calls EnableKalenderFelder and disables the start pickers. The same then
                // happens for the end pickers.
                if (_chkAufgabenInDerZukunft.Checked)
                {
                    _chkAufgaben_StartZeitraum.Checked = false;
                    _chkAufgaben_EndeZeitraum.Checked = false;
                    _chkAufgabenInDerZukunft.Checked = true;
                }
            }
        }

        /// <summary>
        /// The email range has no opposing option, so it only updates the pickers. Its Checked
        /// binding is created without OnPropertyChanged, so WinForms uses its default OnValidation
        /// mode, and the DTO receives the value when the control validates rather than on each
        /// click.
        /// </summary>
        void _chkEmpfangsZeitraum_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                EnableKalenderFelder();
            }
        }

        /// <summary>
        /// The change-date range also has no opposing option, so this handler only updates
        /// enabling.
        /// </summary>
        void _chkAenderungsZeitraum_CheckedChanged(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                EnableKalenderFelder();
            }
        } 
        #endregion Steuerung der Checkboxen

        #region IWizardStepDialog Members

        /// <summary>
        /// interface IWizardStepDialog implementation<br/>
        /// Dialog beim nächsten Wizardschritt instanzieren
        /// </summary>
        /// <returns>true=Operation erfolgreich</returns>
        public bool NextDialog()
        {
            // The method performs no validation and returns true unconditionally, so this step
            // never blocks moving forward.
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        /// <summary>
        /// interface IWizardStepDialog implementation<br/>
        /// Dialog beim vorherigen Wizardschritt instanzieren
        /// </summary>
        /// <returns>true=Operation erfolgreich</returns>
        public bool PrevDialog()
        {
            // Stepping back is likewise always allowed; nothing is reset or saved here.
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        /// <summary>
        /// interface IWizardStepDialog implementation<br/>
        /// Wizard beenden
        /// </summary>
        /// <returns>true=Operation erfolgreich</returns>
        public bool FinishWizard()
        {
            using (LogManager.GetTracer(_logger))
            {
                // Finishing always succeeds from this step. The values already sit in the bound
                // DTO, because most bindings push changes to it as they happen.
                return true;
            }
        } 
        #endregion 

        #endregion

        #region member Properties(private)

        /// <summary>
        /// Aufgabeneinstellungen angezeigt
        /// </summary>
        private bool _bShowAufgaben;

        /// <summary>
        /// Termineinstellungen angezeigt
        /// </summary>
        private bool _bShowTermine;

        /// <summary>
        /// Emaileinstellungen angezeigt
        /// </summary>
        private bool _bShowEmails;
        #endregion
    }
}
