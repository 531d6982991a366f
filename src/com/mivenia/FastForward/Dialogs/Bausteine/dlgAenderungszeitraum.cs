/*
 * Shows a wizard step with an enum radio group bound through miveniaBindingSource1 to the
 * AenderungsZeitraum property of the Aenderungszeitraum_Dto given to DataSource, plus a caption
 * and a label for the last export timestamp. Load tags the radio group and reads that timestamp
 * from IFastForwardCommonFunctionsService. Every Paint then moves both labels below the radio
 * group. When the dialog becomes dirty, ICurrentBOService.ErgebnisVerwerfen is called with this
 * dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.databinding;
using com.mivenia.FastForward.Dialogs.Management;
using com.mivenia.FastForward.Dialogs.Constants;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.common.logging;
using com.mivenia.FastForward.Interfaces;
using com.mivenia.FastForward.Constants;

namespace com.mivenia.FastForward.Dialogs.Bausteine
{
    public class dlgAenderungszeitraum : CheckDirtyDialog, IWizardStepDialog
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgAenderungszeitraum));
        /// <summary>
        /// Set in the Load handler, so it is null until the form has loaded.
        /// </summary>
        private IFastForwardCommonFunctionsService _commonServices;
        private System.ComponentModel.IContainer components;
        private Label _lblLastExport;
        private Label _lblDatumLetzterExport;
        private EnumRadioGroup _enumRadioAenderungszeitraum;
        private MiveniaBindingSource miveniaBindingSource1;
        private MiveniaErrorProvider miveniaErrorProvider1;

        public dlgAenderungszeitraum()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();
                this.Paint += new PaintEventHandler(dlgAenderungszeitraum_Paint);
                DirtyChanged += new DirtyChangedEvent(dlgAenderungszeitraum_DirtyChanged);
                Load += new EventHandler(dlgAenderungszeitraum_Load);
            }
        }

        /// <summary>
        /// If ReadExportTimeStamp returns false, the label keeps the designer text "-". Otherwise
        /// it shows the timestamp as formatted by DateTime.ToString in the current culture.
        /// </summary>
        void dlgAenderungszeitraum_Load(object sender, EventArgs e)
        {
            _enumRadioAenderungszeitraum.Tags = new ControlInfo(FastForwardDialogNames.FastForwardDialog.Vorgangsperiode.ToString(), ActivityMonitorTitles.DialogLoaded);

            _commonServices = GetService<IFastForwardCommonFunctionsService>();
            System.DateTime LetzterEx;
            if (_commonServices.ReadExportTimeStamp(out LetzterEx))
            {
                _lblLastExport.Text=LetzterEx.ToString();
            }
           

        }

        /// <summary>
        /// Both labels are re-anchored on every paint so they sit 20 pixels under the radio group,
        /// whatever its height. With the designer values (Top 12, Height 100) they land at 12 + 100
        /// + 20 = 132 rather than the designed 125.
        /// </summary>
        private void dlgAenderungszeitraum_Paint(object sender, PaintEventArgs e)
        {
            _lblDatumLetzterExport.Top = _enumRadioAenderungszeitraum.Top + _enumRadioAenderungszeitraum.Height + 20;
            _lblLastExport.Top = _lblDatumLetzterExport.Top;
        }



        /// <summary>
        /// Only a change to dirty calls ErgebnisVerwerfen for this dialog; becoming clean does
        /// nothing. The service is looked up on each call, not cached.
        /// </summary>
        void dlgAenderungszeitraum_DirtyChanged(bool bDirty)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (bDirty)
                {
                    ICurrentBOService currentBOService = GetService<ICurrentBOService>();
                    currentBOService.ErgebnisVerwerfen(this);
                }
            }
        }        
                
        /// <summary>
        /// Only the setter is public. Callers hand in the DTO, and the radio group's binding reads
        /// and writes its AenderungsZeitraum property.
        /// </summary>
        public Aenderungszeitraum_Dto DataSource
        {
            private get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return (Aenderungszeitraum_Dto)miveniaBindingSource1.DataSource;
                }
            }

            set
            {
                using (LogManager.GetTracer(_logger))
                {
                    miveniaBindingSource1.DataSource = value;
                }
            }
        }
        /// <summary>
        /// Reloads the texts from the resource manager and lets the enum group and the binding
        /// source relabel themselves, then calls the base class last.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                _enumRadioAenderungszeitraum.ChangeLanguage();
                _enumRadioAenderungszeitraum.Text = _resMgr.GetLabel("CV_Vorgangsperiode");
                _lblDatumLetzterExport.Text = _resMgr.GetLabel("lbl_dlgAenderungszeitraum_LetzterExport");
                miveniaBindingSource1.LanguageChange();

                base.LanguageChangedEvent_Reaction();
            }


        }

        #region IWizardStepDialog
        /// <summary>
        /// All three wizard hooks return true, so this step never blocks moving forward, back or
        /// finishing.
        /// </summary>
        public bool NextDialog()
        {
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        public bool PrevDialog()
        {
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }

        public bool FinishWizard()
        {
            using (LogManager.GetTracer(_logger))
            {
                return true;
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._lblLastExport = new System.Windows.Forms.Label();
            this._lblDatumLetzterExport = new System.Windows.Forms.Label();
            this._enumRadioAenderungszeitraum = new com.mivenia.framework.gui.databinding.EnumRadioGroup();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // _lblLastExport
            // 
            this._lblLastExport.AutoSize = true;
            this._lblLastExport.Location = new System.Drawing.Point(172, 125);
            this._lblLastExport.Name = "_lblLastExport";
            this._lblLastExport.Size = new System.Drawing.Size(10, 13);
            this._lblLastExport.TabIndex = 12;
            this._lblLastExport.Text = "-";
            // 
            // _lblDatumLetzterExport
            // 
            this._lblDatumLetzterExport.AutoSize = true;
            this._lblDatumLetzterExport.Location = new System.Drawing.Point(9, 125);
            this._lblDatumLetzterExport.Name = "_lblDatumLetzterExport";
            this._lblDatumLetzterExport.Size = new System.Drawing.Size(105, 13);
            this._lblDatumLetzterExport.TabIndex = 11;
            this._lblDatumLetzterExport.Text = "Datum letzter Export:";
            // 
            // _enumRadioAenderungszeitraum
            // 
            this._enumRadioAenderungszeitraum.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "AenderungsZeitraum", true));
            this._enumRadioAenderungszeitraum.Location = new System.Drawing.Point(12, 12);
            this._enumRadioAenderungszeitraum.Name = "_enumRadioAenderungszeitraum";
            this._enumRadioAenderungszeitraum.SelectedIndex = 0;
            this._enumRadioAenderungszeitraum.Size = new System.Drawing.Size(304, 100);
            this._enumRadioAenderungszeitraum.TabIndex = 13;
            this._enumRadioAenderungszeitraum.TabStop = false;
            this._enumRadioAenderungszeitraum.Text = "Vorgangsperiode";
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Aenderungszeitraum_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // dlgAenderungszeitraum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(356, 157);
            this.Controls.Add(this._enumRadioAenderungszeitraum);
            this.Controls.Add(this._lblLastExport);
            this.Controls.Add(this._lblDatumLetzterExport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAenderungszeitraum";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
