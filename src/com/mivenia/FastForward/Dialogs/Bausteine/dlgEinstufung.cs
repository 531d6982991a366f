using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.dialog;
using com.mivenia.FastForward.Interfaces;

namespace com.mivenia.FastForward.Dialogs.Bausteine
{
	/// <summary>
	/// Wizard step choosing the sensitivity (Vertraulichkeit_Dto) or the importance (Wichtigkeit_Dto) of the
	/// items to export, or the batch export's interval (BatchIntervall_Dto): a radio group bound to the DTO's
	/// property of that name, as dlgAufgabenstatus is.
	/// </summary>
	public class dlgEinstufung : CheckDirtyDialog, IWizardStepDialog
	{
		private readonly EnumRadioGroup _enumRadioGroup = new EnumRadioGroup();
		private readonly MiveniaBindingSource miveniaBindingSource1 = new MiveniaBindingSource();
		private readonly string _caption;

		/// <param name="property">"Vertraulichkeit", "Wichtigkeit" or "Intervall": the DTO's property; its label is "CV_" + property</param>
		public dlgEinstufung(string property)
		{
			_caption = "CV_" + property;
			miveniaBindingSource1.ErrorProvider = new MiveniaErrorProvider();
			_enumRadioGroup.DataBindings.Add(new Binding("SelectedEnumWrapperValue", miveniaBindingSource1, property, true));
			_enumRadioGroup.Name = "_enumRadio" + property;
			_enumRadioGroup.Location = new Point(12, 12);
			_enumRadioGroup.Size = new Size(271, 40);
			_enumRadioGroup.TabStop = false;
			Controls.Add(_enumRadioGroup);
			BindingSource = miveniaBindingSource1;
			FormBorderStyle = FormBorderStyle.None;
			Name = "dlgEinstufung" + property;
			DirtyChanged += delegate(bool bDirty)
			{
				if (bDirty)
				{
					GetService<ICurrentBOService>().ErgebnisVerwerfen(this);
				}
			};
		}

		/// <summary>
		/// The Vertraulichkeit_Dto, Wichtigkeit_Dto or BatchIntervall_Dto of the wizard's DTO.
		/// </summary>
		public object DataSource
		{
			set { miveniaBindingSource1.DataSource = value; }
		}

		public override void LanguageChangedEvent_Reaction()
		{
			_enumRadioGroup.Text = _resMgr.GetLabel(_caption);
			_enumRadioGroup.ChangeLanguage();
			miveniaBindingSource1.LanguageChange();
			base.LanguageChangedEvent_Reaction();
		}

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
	}
}
