using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Wizard host: shows one step dialog at a time and moves Back/Next/Finish through the
	/// steps' <see cref="IWizardStepDialog"/> methods. Steps are known by their resource id.
	/// Add the steps once the wizard is in the dialog hierarchy (or before it is put into a
	/// known dialog), so that they join the hierarchy below it.
	/// </summary>
	public class WizardDialog : InfoPanelDialog, IWizardDialog
	{
		private readonly Panel _stepPanel = new Panel();
		private readonly Button _btnBack = new Button();
		private readonly Button _btnNext = new Button();
		private readonly Button _btnFinish = new Button();

		private readonly List<string> _stepIds = new List<string>();
		private readonly List<DialogBase> _steps = new List<DialogBase>();
		private readonly List<bool> _stepEnabled = new List<bool>();
		private int _current = -1;

		public WizardDialog()
		{
			FlowLayoutPanel buttonBar = new FlowLayoutPanel();
			buttonBar.Dock = DockStyle.Bottom;
			buttonBar.FlowDirection = FlowDirection.RightToLeft;
			buttonBar.Height = 34;
			buttonBar.Controls.AddRange(new Control[] { _btnFinish, _btnNext, _btnBack });
			_btnBack.Name = "_btnBack";
			_btnNext.Name = "_btnNext";
			_btnFinish.Name = "_btnFinish";
			_btnBack.Click += new EventHandler(_btnBack_Click);
			_btnNext.Click += new EventHandler(_btnNext_Click);
			_btnFinish.Click += new EventHandler(_btnFinish_Click);
			_stepPanel.Dock = DockStyle.Fill;
			Controls.Add(buttonBar);
			Controls.Add(_stepPanel);
			_stepPanel.BringToFront();
			SetButtonTexts();
			UpdateButtons();
		}

		private void SetButtonTexts()
		{
			if (_resMgr != null)
			{
				_btnBack.Text = _resMgr.GetLabel("LBL_BACK");
				_btnNext.Text = _resMgr.GetLabel("LBL_NEXT");
				_btnFinish.Text = _resMgr.GetLabel("LBL_FINISH");
			}
		}

		public override void LanguageChangedEvent_Reaction()
		{
			SetButtonTexts();
			// the steps are the wizard's content: they take the language with it
			foreach (DialogBase step in _steps)
			{
				step.LanguageChangedEvent_Reaction();
			}
			base.LanguageChangedEvent_Reaction();
		}

		/// <summary>
		/// Adds an enabled step; the first step added is shown.
		/// </summary>
		public void AddWizardStep(string resIdWizard, DialogBase step)
		{
			step.ComplexParent = this;
			step.TopLevel = false;
			step.FormBorderStyle = FormBorderStyle.None;
			step.Dock = DockStyle.Fill;
			step.Visible = false;
			AddChild(step);
			_stepPanel.Controls.Add(step);
			_stepIds.Add(resIdWizard);
			_steps.Add(step);
			_stepEnabled.Add(true);
			if (_current < 0)
			{
				ShowStep(0);
			}
			UpdateButtons();
		}

		private void ShowStep(int index)
		{
			if (_current >= 0)
			{
				_steps[_current].Visible = false;
			}
			_current = index;
			WizardStepDescription = _stepIds[index];
			DialogManagerBase.Instanz.CurrentDialog = _steps[index];
			DialogManagerBase.Instanz.ActiveDialog = this;
			_steps[index].Visible = true;
			UpdateButtons();
		}

		private int FindEnabledStep(int from, int direction)
		{
			for (int i = from; i >= 0 && i < _steps.Count; i += direction)
			{
				if (_stepEnabled[i])
				{
					return i;
				}
			}
			return -1;
		}

		private void UpdateButtons()
		{
			_btnBack.Enabled = FindEnabledStep(_current - 1, -1) >= 0;
			_btnNext.Enabled = FindEnabledStep(_current + 1, 1) >= 0;
			_btnFinish.Enabled = _current >= 0 && !_btnNext.Enabled;
		}

		private IWizardStepDialog CurrentStep
		{
			get { return _current >= 0 ? _steps[_current] as IWizardStepDialog : null; }
		}

		/// <summary>
		/// A step whose rules report an error is not left forward, as <see cref="CheckDirtyDialog.SaveDialog"/>
		/// refuses to save: it stays and shows its marked field.
		/// </summary>
		private bool StepHasErrors()
		{
			CheckDirtyDialog step = _current >= 0 ? _steps[_current] as CheckDirtyDialog : null;
			if (step == null || step.ValidateDialog() != Severity.Error)
			{
				return false;
			}
			step.FocusNextErrorControl();
			return true;
		}

		private void _btnNext_Click(object sender, EventArgs e)
		{
			int next = FindEnabledStep(_current + 1, 1);
			if (next >= 0 && !StepHasErrors() && (CurrentStep == null || CurrentStep.NextDialog()))
			{
				ShowStep(next);
			}
		}

		private void _btnBack_Click(object sender, EventArgs e)
		{
			int prev = FindEnabledStep(_current - 1, -1);
			if (prev >= 0 && (CurrentStep == null || CurrentStep.PrevDialog()))
			{
				ShowStep(prev);
			}
		}

		private void _btnFinish_Click(object sender, EventArgs e)
		{
			if (CurrentStep != null && !StepHasErrors())
			{
				CurrentStep.FinishWizard();
			}
		}

		public void EnableWizardStep(string resIdWizard, bool bEnable)
		{
			int index = _stepIds.IndexOf(resIdWizard);
			if (index >= 0)
			{
				_stepEnabled[index] = bEnable;
				UpdateButtons();
			}
		}

		public void NavigateToFirstWizardStep()
		{
			int first = FindEnabledStep(0, 1);
			if (first >= 0)
			{
				ShowStep(first);
			}
		}

		public void NavigateToWizardStep(string resIdWizard)
		{
			int index = _stepIds.IndexOf(resIdWizard);
			if (index >= 0 && _stepEnabled[index])
			{
				ShowStep(index);
			}
		}

		/// <summary>
		/// Saves the state of the steps: their input counts as unchanged from here on, so that the next
		/// change is reported (DirtyChanged) again. True if a step is open.
		/// </summary>
		public bool SaveState()
		{
			foreach (DialogBase step in _steps)
			{
				if (step.BindingSource != null)
				{
					step.BindingSource.ClearDirtyFlag();
				}
			}
			return _current >= 0;
		}
	}
}
