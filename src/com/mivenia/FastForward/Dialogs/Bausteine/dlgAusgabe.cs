/*
 * Shows, as a wizard step, a grid of results for the current business object kind together with
 * their count. DoRefresh runs on GotFocus and whenever the form becomes visible. It asks
 * ICurrentBOService which of six kinds is current, fetches that kind's DTO service and binds its
 * DataTable to the grid. The remove button clears that service's DataSource and, inside an
 * IWizardDialog, disables this step and returns to the first step. DoRefresh needs the
 * ICurrentBOService cached in Load, and the remove button needs the DTO service that DoRefresh
 * stored for the same kind.
 */
using System;
using System.Data;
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
    public class dlgAusgabe : SimpleDialog, IWizardStepDialog
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgAusgabe));
        private System.ComponentModel.IContainer components;
        private DataGridView _dataGridView;
        private Button _btnRemoveResults;
        private Label _lblCountElements;
        private Label _lblCount;
        /// <summary>
        /// Fetched in Load. DoRefresh depends on it, so a refresh needs Load to have run first.
        /// </summary>
        private ICurrentBOService _currentBOService;
        /// <summary>
        /// Each DTO service field is set only when DoRefresh meets its business object kind. The
        /// remove button later clears DataSource through that same field.
        /// </summary>
        private ITerminDTOService _terminDtoService;
        private ISerienterminDTOService _serienterminDtoService;
        private IKontaktDTOService _kontaktDtoService;
        private INotizDTOService _notizDtoService;
        private IEmailDTOService _emailDtoService;
        private IAufgabeDTOService _aufgabeDtoService;
        /// <summary>
        /// The table currently shown. DoRefresh leaves it unchanged when the business object
        /// matches none of the six cases.
        /// </summary>
        private DataTable _dataSource;
        
        public dlgAusgabe()
        {
            using (LogManager.GetTracer(_logger))
            {
                InitializeComponent();
                Load += new EventHandler(dlgAusgabe_Load);
                this.GotFocus += new EventHandler(dlgAusgabe_GotFocus);
                // a step hosted in the wizard gets no GotFocus: refresh when it is shown
                this.VisibleChanged += delegate { if (Visible) DoRefresh(); };
            }
        }

        void dlgAusgabe_GotFocus(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                DoRefresh();
            }
        }

        /// <summary>
        /// Picks the DTO service that matches the current business object, binds its table to the
        /// grid and shows the row count. AllowUserToAddRows is false, so RowCount has no
        /// placeholder row: a table with 5 rows shows "5", and a null table shows "0".
        /// </summary>
        private void DoRefresh()
        {
            using (LogManager.GetTracer(_logger))
            {
                _messageService.StatusbarMessageClear();
                switch (_currentBOService.GetCurrentBusinessObject(this))
                {
                    case FastForwardDialogNames.FastForwardDialog.Termin:
                        _terminDtoService = GetService<ITerminDTOService>();
                        _dataSource = _terminDtoService.DataSource;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Serientermin:
                        _serienterminDtoService = GetService<ISerienterminDTOService>();
                        _dataSource = _serienterminDtoService.DataSource;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Kontakt:
                        _kontaktDtoService = GetService<IKontaktDTOService>();
                        _dataSource = _kontaktDtoService.DataSource;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Notiz:
                        _notizDtoService = GetService<INotizDTOService>();
                        _dataSource = _notizDtoService.DataSource;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Email:
                        _emailDtoService = GetService<IEmailDTOService>();
                        _dataSource = _emailDtoService.DataSource;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                        _aufgabeDtoService = GetService<IAufgabeDTOService>();
                        _dataSource = _aufgabeDtoService.DataSource;
                        break;
                }

                _dataGridView.DataSource = _dataSource;
                _lblCount.Text = _dataGridView.RowCount.ToString();
            }
        }

        void dlgAusgabe_Load(object sender, EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                _currentBOService = GetService<ICurrentBOService>();
            }
        }

        #region IWizardStepDialog
        /// <summary>
        /// Forward and back navigation are never blocked by this step.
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

        /// <summary>
        /// Finishing first switches away from the wizard to another dialog through Dialogwechsel,
        /// then reports success.
        /// </summary>
        public bool FinishWizard()
        {
            using (LogManager.GetTracer(_logger))
            {
                Dialogwechsel(DialogManager.Dialoge.Outlook.ToString());
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Discards the results: empties the DataSource of the service chosen by the current
        /// business object and drops the local table reference. Inside a wizard it also disables
        /// this step and returns to the first step. The grid keeps its binding until the next
        /// DoRefresh.
        /// </summary>
        private void btnRemoveResults_Click(object sender,EventArgs e)
        {
            using (LogManager.GetTracer(_logger))
            {
                // A fresh lookup held in a local. The switch below only reads which kind is
                // current, while the DTO service fields must already hold what DoRefresh stored.
                ICurrentBOService _currentBOService = GetService<ICurrentBOService>();
                switch (_currentBOService.GetCurrentBusinessObject(this))
                {
                    case FastForwardDialogNames.FastForwardDialog.Termin:
                        _terminDtoService.DataSource = null;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Serientermin:
                        _serienterminDtoService.DataSource = null;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Kontakt:
                        _kontaktDtoService.DataSource = null;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Notiz:
                        _notizDtoService.DataSource = null;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Email:
                        _emailDtoService.DataSource = null;
                        break;
                    case FastForwardDialogNames.FastForwardDialog.Aufgabe:
                        _aufgabeDtoService.DataSource = null;
                        break;
                }
                _dataSource = null;

                // Outside an IWizardDialog parent, only the data is cleared and no navigation
                // happens.
                if (ComplexParent is IWizardDialog)
                {
                    IWizardDialog wizardDialog = (IWizardDialog)ComplexParent;
                    // The step is addressed by the string "dlgAusgabe", which matches the Name set
                    // in InitializeComponent.
                    wizardDialog.EnableWizardStep("dlgAusgabe", false);
                    wizardDialog.NavigateToFirstWizardStep();
                }
            }
        }

        /// <summary>
        /// Refreshes the count caption and the button text from resources before the base class
        /// reacts.
        /// </summary>
        public override void LanguageChangedEvent_Reaction()
        {
            using (LogManager.GetTracer(_logger))
            {
                _lblCountElements.Text = _resMgr.GetLabel("lbl_dlgAus_CountElements");
                _btnRemoveResults.Text = _resMgr.GetLabel("CV_LoeschenErgebnis");
                base.LanguageChangedEvent_Reaction();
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this._dataGridView = new System.Windows.Forms.DataGridView();
            this._btnRemoveResults = new System.Windows.Forms.Button();
            this._lblCountElements = new System.Windows.Forms.Label();
            this._lblCount = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // _dataGridView
            // 
            this._dataGridView.AllowUserToAddRows = false;
            this._dataGridView.AllowUserToResizeRows = false;
            this._dataGridView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this._dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this._dataGridView.Location = new System.Drawing.Point(12, 12);
            this._dataGridView.Name = "_dataGridView";
            this._dataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this._dataGridView.RowHeadersVisible = false;
            this._dataGridView.Size = new System.Drawing.Size(402, 235);
            this._dataGridView.TabIndex = 3;
            // 
            // _btnRemoveResults
            // 
            this._btnRemoveResults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._btnRemoveResults.Location = new System.Drawing.Point(259, 253);
            this._btnRemoveResults.Name = "_btnRemoveResults";
            this._btnRemoveResults.Size = new System.Drawing.Size(155, 23);
            this._btnRemoveResults.TabIndex = 4;
            this._btnRemoveResults.Text = "Ergebnisse verwerfen";
            this._btnRemoveResults.UseVisualStyleBackColor = true;
            this._btnRemoveResults.Click += new System.EventHandler(this.btnRemoveResults_Click);
            // 
            // _lblCountElements
            // 
            this._lblCountElements.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this._lblCountElements.AutoSize = true;
            this._lblCountElements.Location = new System.Drawing.Point(12, 258);
            this._lblCountElements.Name = "_lblCountElements";
            this._lblCountElements.Size = new System.Drawing.Size(89, 13);
            this._lblCountElements.TabIndex = 5;
            this._lblCountElements.Text = "Anzahl Elemente:";
            // 
            // _lblCount
            // 
            this._lblCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this._lblCount.AutoSize = true;
            this._lblCount.Location = new System.Drawing.Point(107, 258);
            this._lblCount.Name = "_lblCount";
            this._lblCount.Size = new System.Drawing.Size(35, 13);
            this._lblCount.TabIndex = 6;
            this._lblCount.Text = "0";
            // 
            // dlgAusgabe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(432, 281);
            this.Controls.Add(this._lblCount);
            this.Controls.Add(this._lblCountElements);
            this.Controls.Add(this._btnRemoveResults);
            this.Controls.Add(this._dataGridView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgAusgabe";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
