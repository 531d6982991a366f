/*
 * Shows a borderless dialog where the user picks which object kinds to export. Each of six check
 * boxes is bound in both directions to one property of an ExportObjekte_Dto through a binding
 * source. Because the bindings use OnPropertyChanged, each tick is written to the DTO at once. On
 * a language change, the group box and all boxes are relabelled from resource labels, and then the
 * binding source and base dialog refresh.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using com.mivenia.framework.gui;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.databinding;

using com.mivenia.FastForward.Resources;
using com.mivenia.FastForward.DTO;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward.Dialogs.Batch
{
	public class ExportObjectsDialog : CheckDirtyDialog
	{	
		private static readonly ILog _logger = LogManager.GetLogger(typeof(ExportObjectsDialog));
		
		public ExportObjectsDialog()
		{
		    using (LogManager.GetTracer(_logger))
			{		
				InitializeComponent();
				
				// Each box's Tag holds a ControlInfo built from the same language key that
				// LanguageChangedEvent_Reaction uses for its label.
				_chkObject_Aufgaben.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_aufgaben);
				_chkObject_Termine.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_termine);
				_chkObject_SerienTermine.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_termine_serien);
				_chkObject_Emails.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_emails);
				_chkObject_Kontakte.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_kontakte);
				_chkObject_Notizen.Tag = new ControlInfo(LanguageValues.Lng_exportObjekte_notizen);
			}
		}
		
		#region Properties
		public ExportObjekte_Dto DataSource
		{
			private get
			{
			    using (LogManager.GetTracer(_logger)) 
				{	
					return (ExportObjekte_Dto)miveniaBindingSource1.DataSource;
				}
			}
			set
			{
			    using (LogManager.GetTracer(_logger))
				{
					// Assigning a new DTO rebinds all six boxes, so they show that object's
					// values.
					miveniaBindingSource1.DataSource = value;
				}
			}
		}
		#endregion
		
		#region Override
		public override void LanguageChangedEvent_Reaction()
		{
		    using (LogManager.GetTracer(_logger))
			{
				_groupObjects.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_groupObjects);
				_chkObject_Aufgaben.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_aufgaben);
				_chkObject_Emails.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_emails);
				_chkObject_Kontakte.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_kontakte);
				_chkObject_Notizen.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_notizen);
				_chkObject_SerienTermine.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_termine_serien);
				_chkObject_Termine.Text = _resMgr.GetLabel(LanguageValues.Lng_exportObjekte_termine);

				miveniaBindingSource1.LanguageChange();
				
				base.LanguageChangedEvent_Reaction();
			}
		}
		
		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is handed to the binding source's constructor in InitializeComponent.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion Dispose
		#endregion Override
		
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox _chkObject_Kontakte;
		private System.Windows.Forms.CheckBox _chkObject_Notizen;
		private System.Windows.Forms.CheckBox _chkObject_Aufgaben;
		private System.Windows.Forms.CheckBox _chkObject_Emails;
		private System.Windows.Forms.CheckBox _chkObject_SerienTermine;
		private System.Windows.Forms.CheckBox _chkObject_Termine;
		private System.Windows.Forms.GroupBox _groupObjects;
		private com.mivenia.framework.gui.databinding.MiveniaBindingSource miveniaBindingSource1;
		private com.mivenia.framework.gui.databinding.MiveniaErrorProvider miveniaErrorProvider1;

		/// <summary>
		/// The error provider is attached to the binding source, which also becomes the dialog's
		/// BindingSource. From top to bottom, the boxes run Termine, Serientermine, Aufgaben,
		/// Notizen, E-Mails, Kontakte, with y going from 23 to 148 in 25-pixel steps. Tab indices
		/// 49–54 follow a different order.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._chkObject_Kontakte = new System.Windows.Forms.CheckBox();
			this.miveniaBindingSource1 = new com.mivenia.framework.gui.databinding.MiveniaBindingSource(this.components);
			this.miveniaErrorProvider1 = new com.mivenia.framework.gui.databinding.MiveniaErrorProvider();
			this._chkObject_Notizen = new System.Windows.Forms.CheckBox();
			this._chkObject_Aufgaben = new System.Windows.Forms.CheckBox();
			this._chkObject_Emails = new System.Windows.Forms.CheckBox();
			this._chkObject_SerienTermine = new System.Windows.Forms.CheckBox();
			this._chkObject_Termine = new System.Windows.Forms.CheckBox();
			this._groupObjects = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).BeginInit();
			this._groupObjects.SuspendLayout();
			this.SuspendLayout();
			// 
			// _chkObject_Kontakte
			// 
			this._chkObject_Kontakte.AutoSize = true;
			this._chkObject_Kontakte.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportKontakte", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_Kontakte.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_Kontakte.Location = new System.Drawing.Point(19, 148);
			this._chkObject_Kontakte.Name = "_chkObject_Kontakte";
			this._chkObject_Kontakte.Size = new System.Drawing.Size(69, 17);
			this._chkObject_Kontakte.TabIndex = 54;
			this._chkObject_Kontakte.Text = "Kontakte";
			this._chkObject_Kontakte.UseVisualStyleBackColor = true;
			// 
			// miveniaBindingSource1
			// 
			this.miveniaBindingSource1.DataSource = typeof(com.mivenia.FastForward.DTO.ExportObjekte_Dto);
			this.miveniaBindingSource1.ErrorProvider = this.miveniaErrorProvider1;
			this.miveniaBindingSource1.IgnoreMandatoryErrors = false;
			this.miveniaErrorProvider1.MarkControlDelegate = null;
			// 
			// _chkObject_Notizen
			// 
			this._chkObject_Notizen.AutoSize = true;
			this._chkObject_Notizen.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportNotizen", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_Notizen.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_Notizen.Location = new System.Drawing.Point(19, 98);
			this._chkObject_Notizen.Name = "_chkObject_Notizen";
			this._chkObject_Notizen.Size = new System.Drawing.Size(62, 17);
			this._chkObject_Notizen.TabIndex = 53;
			this._chkObject_Notizen.Text = "Notizen";
			this._chkObject_Notizen.UseVisualStyleBackColor = true;
			// 
			// _chkObject_Aufgaben
			// 
			this._chkObject_Aufgaben.AutoSize = true;
			this._chkObject_Aufgaben.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportAufgaben", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_Aufgaben.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_Aufgaben.Location = new System.Drawing.Point(19, 73);
			this._chkObject_Aufgaben.Name = "_chkObject_Aufgaben";
			this._chkObject_Aufgaben.Size = new System.Drawing.Size(72, 17);
			this._chkObject_Aufgaben.TabIndex = 52;
			this._chkObject_Aufgaben.Text = "Aufgaben";
			this._chkObject_Aufgaben.UseVisualStyleBackColor = true;
			// 
			// _chkObject_Emails
			// 
			this._chkObject_Emails.AutoSize = true;
			this._chkObject_Emails.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportEmails", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_Emails.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_Emails.Location = new System.Drawing.Point(19, 123);
			this._chkObject_Emails.Name = "_chkObject_Emails";
			this._chkObject_Emails.Size = new System.Drawing.Size(56, 17);
			this._chkObject_Emails.TabIndex = 51;
			this._chkObject_Emails.Text = "E-Mails";
			this._chkObject_Emails.UseVisualStyleBackColor = true;
			// 
			// _chkObject_SerienTermine
			// 
			this._chkObject_SerienTermine.AutoSize = true;
			this._chkObject_SerienTermine.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportSerientermine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_SerienTermine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_SerienTermine.Location = new System.Drawing.Point(19, 48);
			this._chkObject_SerienTermine.Name = "_chkObject_SerienTermine";
			this._chkObject_SerienTermine.Size = new System.Drawing.Size(90, 17);
			this._chkObject_SerienTermine.TabIndex = 50;
			this._chkObject_SerienTermine.Text = "Serientermine";
			this._chkObject_SerienTermine.UseVisualStyleBackColor = true;
			// 
			// _chkObject_Termine
			// 
			this._chkObject_Termine.AutoSize = true;
			this._chkObject_Termine.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.miveniaBindingSource1, "ExportTermine", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._chkObject_Termine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._chkObject_Termine.Location = new System.Drawing.Point(19, 23);
			this._chkObject_Termine.Name = "_chkObject_Termine";
			this._chkObject_Termine.Size = new System.Drawing.Size(64, 17);
			this._chkObject_Termine.TabIndex = 49;
			this._chkObject_Termine.Text = "Termine";
			this._chkObject_Termine.UseVisualStyleBackColor = true;
			// 
			// _groupObjects
			// 
			this._groupObjects.Controls.Add(this._chkObject_Termine);
			this._groupObjects.Controls.Add(this._chkObject_Kontakte);
			this._groupObjects.Controls.Add(this._chkObject_SerienTermine);
			this._groupObjects.Controls.Add(this._chkObject_Notizen);
			this._groupObjects.Controls.Add(this._chkObject_Emails);
			this._groupObjects.Controls.Add(this._chkObject_Aufgaben);
			this._groupObjects.Location = new System.Drawing.Point(12, 12);
			this._groupObjects.Name = "_groupObjects";
			this._groupObjects.Size = new System.Drawing.Size(178, 180);
			this._groupObjects.TabIndex = 55;
			this._groupObjects.TabStop = false;
			this._groupObjects.Text = "Objekte";
			// 
			// ExportObjectsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BindingSource = this.miveniaBindingSource1;
			this.ClientSize = new System.Drawing.Size(250, 211);
			this.Controls.Add(this._groupObjects);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "dlgExportTermine";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
			((System.ComponentModel.ISupportInitialize)(this.miveniaBindingSource1)).EndInit();
			this._groupObjects.ResumeLayout(false);
			this._groupObjects.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
