/*
 * Shows a wizard step with a single enum radio group bound through miveniaBindingSource1 to the
 * Aufgabenstatus property of the Aufgabenstatus_Dto given to DataSource. Load caches
 * ICurrentBOService and tags the group. After that, any switch to dirty calls ErgebnisVerwerfen
 * with this dialog. Language changes refresh the caption and the enum texts.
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
    public class dlgAufgabenstatus : CheckDirtyDialog, IWizardStepDialog
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgAufgabenstatus));
        /// <summary>
        /// Cached in the Load handler. DirtyChanged uses it, so a dirty notification relies on Load
        /// having run first.
        /// </summary>
        private ICurrentBOService _currentBOService;
        private System.ComponentModel.IContainer components;
        private EnumRadioGroup _enumRadioAufgabenstatus;
        private MiveniaErrorProvider miveniaErrorProvider1;
        private MiveniaBindingSource miveniaBindingSource1;

        public dlgAufgabenstatus()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();
                DirtyChanged += new DirtyChangedEvent(dlgAufgabenstatus_DirtyChanged);
                Load += new EventHandler(dlgAufgabenstatus_Load);
            }
        }

        /// <summary>
        /// Caches the service and tags the radio group with a ControlInfo that names the
        /// Aufgabenstatus dialog entry.
        /// </summary>
        void dlgAufgabenstatus_Load(object sender, EventArgs e)
        {
            _currentBOService = GetService<ICurrentBOService>();
            _enumRadioAufgabenstatus.Tags = new ControlInfo(FastForwardDialogNames.FastForwardDialog.Aufgabenstatus.ToString(), ActivityMonitorTitles.VorgaengerDialogloaded);
        }

        /// <summary>
        /// Only the change to dirty calls ErgebnisVerwerfen with this dialog; becoming clean has no
        /// effect.
        /// </summary>
        void dlgAufgabenstatus_DirtyChanged(bool bDirty)
        {
            using (LogManager.GetTracer(_logger))
            {
                if (bDirty)
                {
                    _currentBOService.ErgebnisVerwerfen(this);
                }
            }
        }         
                      
        /// <summary>
        /// Write-only from outside. The assigned Aufgabenstatus_Dto backs the radio group through
        /// its Aufgabenstatus property.
        /// </summary>
        public Aufgabenstatus_Dto DataSource
        {
            private get
            {
                using (LogManager.GetTracer(_logger))
                {
                    return (Aufgabenstatus_Dto)miveniaBindingSource1.DataSource;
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
        /// Sets the caption, relabels the enum entries and the binding source, then lets the base
        /// class react.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                _enumRadioAufgabenstatus.Text = _resMgr.GetLabel("CV_Aufgabenstatus");
                _enumRadioAufgabenstatus.ChangeLanguage();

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
            this._enumRadioAufgabenstatus = new com.mivenia.framework.gui.databinding.EnumRadioGroup();
            this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
            this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // _enumRadioAufgabenstatus
            // 
            this._enumRadioAufgabenstatus.DataBindings.Add(new System.Windows.Forms.Binding("SelectedEnumWrapperValue", this.miveniaBindingSource1, "Aufgabenstatus", true));
            this._enumRadioAufgabenstatus.Location = new System.Drawing.Point(12, 12);
            this._enumRadioAufgabenstatus.Name = "_enumRadioAufgabenstatus";
            this._enumRadioAufgabenstatus.Size = new System.Drawing.Size(271, 86);
            this._enumRadioAufgabenstatus.TabIndex = 22;
            this._enumRadioAufgabenstatus.TabStop = false;
            this._enumRadioAufgabenstatus.Text = "Aufgabenstatus";
            // 
            // miveniaBindingSource1
            // 
            this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.Aufgabenstatus_Dto);
            this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
            this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
            // 
            // miveniaErrorProvider1
            // 
            this.miveniaErrorProvider1.MarkControlDelegate = null;
            // 
            // dlgAufgabenstatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BindingSource = this.miveniaBindingSource1;
            this.ClientSize = new System.Drawing.Size(341, 128);
            this.Controls.Add(this._enumRadioAufgabenstatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAufgabenstatus";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
