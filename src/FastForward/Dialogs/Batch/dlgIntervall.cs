using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.FastForward.DTO;

namespace com.mivenia.FastForward.Dialogs.Batch
{
	/// <summary>
	/// Wizard step of the batch export choosing how often it runs (Batch_Dto.Intervall):
	/// a radio group bound to BatchIntervall_Dto.Intervall, as dlgAufgabenstatus is.
	/// </summary>
	public class dlgIntervall : CheckDirtyDialog, IWizardStepDialog
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(dlgIntervall));
		private readonly EnumRadioGroup _enumRadioIntervall = new EnumRadioGroup();
		private readonly MiveniaBindingSource miveniaBindingSource1 = new MiveniaBindingSource();

		public dlgIntervall()
		{
			using (LogManager.GetTracer(_logger))
			{
				miveniaBindingSource1.DataSource = typeof(BatchIntervall_Dto);
				miveniaBindingSource1.ErrorProvider = new MiveniaErrorProvider();
				_enumRadioIntervall.DataBindings.Add(new Binding("SelectedEnumWrapperValue", miveniaBindingSource1, "Intervall", true));
				_enumRadioIntervall.Name = "_enumRadioIntervall";
				_enumRadioIntervall.Location = new Point(12, 12);
				_enumRadioIntervall.Size = new Size(271, 86);
				_enumRadioIntervall.TabStop = false;
				Controls.Add(_enumRadioIntervall);
				BindingSource = miveniaBindingSource1;
				FormBorderStyle = FormBorderStyle.None;
				Name = "dlgIntervall";
			}
		}

		public BatchIntervall_Dto DataSource
		{
			set { miveniaBindingSource1.DataSource = value; }
		}

		public override void LanguageChangedEvent_Reaction()
		{
			using (LogManager.GetTracer(_logger))
			{
				_enumRadioIntervall.Text = _resMgr.GetLabel("CV_Intervall");
				_enumRadioIntervall.ChangeLanguage();
				miveniaBindingSource1.LanguageChange();
				base.LanguageChangedEvent_Reaction();
			}
		}

		#region IWizardStepDialog
		public bool NextDialog()
		{
			return true;
		}

		public bool PrevDialog()
		{
			return true;
		}

		public bool FinishWizard()
		{
			return true;
		}
		#endregion
	}
}
