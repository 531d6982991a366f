using System;
using System.Collections.Generic;
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Dialog editing data through its binding source: tells when the data turns dirty or clean,
	/// validates and saves, and keeps the controls that carry errors, warnings and infos.
	/// </summary>
	public class CheckDirtyDialog : DialogBase, IDirty, ISave, IAdviceDialog
	{
		private readonly List<Control> _errorControls = new List<Control>();
		private readonly List<Control> _warningControls = new List<Control>();
		private readonly List<Control> _infoControls = new List<Control>();
		private bool _isDirty;

		/// <summary>
		/// Raised when the binding source turns dirty or clean.
		/// </summary>
		public event DirtyChangedEvent DirtyChanged;

		public CheckDirtyDialog()
		{
			Load += new EventHandler(CheckDirtyDialog_Load);
		}

		private void CheckDirtyDialog_Load(object sender, EventArgs e)
		{
			CollectControls(Controls);
			if (BindingSource != null)
			{
				BindingSource.StateChanged += new EventHandler(BindingSource_StateChanged);
				if (ErrorProvider != null && ErrorProvider.MarkControlDelegate == null)
				{
					ErrorProvider.MarkControlDelegate = new MarkControlDelegate(MarkControl);
				}
			}
		}

		/// <summary>
		/// Fills the bound controls (found by <see cref="DialogBase.FocusControl"/>) and the tab controls
		/// (whose pages are all opened before binding).
		/// </summary>
		private void CollectControls(Control.ControlCollection controls)
		{
			foreach (Control c in controls)
			{
				if (c is TabControl)
				{
					_lstTabControls.Add((TabControl)c);
				}
				else if (c.DataBindings.Count > 0)
				{
					_lstWatchedControls.Add(c);
				}
				CollectControls(c.Controls);
			}
		}

		private void BindingSource_StateChanged(object sender, EventArgs e)
		{
			if (BindingSource.IsDirty != _isDirty)
			{
				_isDirty = BindingSource.IsDirty;
				if (DirtyChanged != null)
				{
					DirtyChanged(_isDirty);
				}
			}
		}

		public override bool IsDirty
		{
			get { return BindingSource != null && BindingSource.IsDirty; }
		}

		/// <summary>
		/// Saves the dialog's data; false if it has errors.
		/// </summary>
		public virtual bool SaveDialog()
		{
			return ValidateDialog() != Severity.Error;
		}

		/// <summary>
		/// Writes pending input to the data and returns the highest severity of its messages.
		/// </summary>
		public virtual Severity ValidateDialog()
		{
			if (BindingSource == null)
			{
				return Severity.None;
			}
			BindingSource.EndEdit();
			return BindingStateUtils.ToSeverity(BindingSource.State, BindingSource.IgnoreMandatoryErrors);
		}

		/// <summary>
		/// Shows the tab page that holds the control and focuses it.
		/// </summary>
		protected override void ShowControl(Control c)
		{
			foreach (TabControl tabs in _lstTabControls)
			{
				foreach (TabPage page in tabs.TabPages)
				{
					if (page.Contains(c))
					{
						tabs.SelectedTab = page;
					}
				}
			}
			c.Focus();
		}

		/// <summary>
		/// Shows the first control that carries an error; false if there is none.
		/// </summary>
		public override bool FocusNextErrorControl()
		{
			if (_errorControls.Count == 0)
			{
				return false;
			}
			ShowControl(_errorControls[0]);
			return true;
		}

		public int CountErrorControls
		{
			get { return _errorControls.Count; }
		}

		public int CountWarningControls
		{
			get { return _warningControls.Count; }
		}

		public int CountInfoControls
		{
			get { return _infoControls.Count; }
		}

		public List<Control> ErrorControls
		{
			get { return _errorControls; }
		}

		public List<Control> WarningControls
		{
			get { return _warningControls; }
		}

		public List<Control> InfoControls
		{
			get { return _infoControls; }
		}

		/// <summary>
		/// Files the control under the severity of its messages.
		/// </summary>
		public void MarkControl(Control c, Severity severity)
		{
			int nErrors = _errorControls.Count;
			int nWarnings = _warningControls.Count;
			int nInfos = _infoControls.Count;
			_errorControls.Remove(c);
			_warningControls.Remove(c);
			_infoControls.Remove(c);
			switch (severity)
			{
				case Severity.Error:
					_errorControls.Add(c);
					break;
				case Severity.Warning:
					_warningControls.Add(c);
					break;
				case Severity.Information:
					_infoControls.Add(c);
					break;
			}
			if (nErrors != _errorControls.Count)
			{
				OnCountErrorsChanged(this, _errorControls.Count);
			}
			if (nWarnings != _warningControls.Count)
			{
				OnCountWarningsChanged(this, _warningControls.Count);
			}
			if (nInfos != _infoControls.Count)
			{
				OnCountInfosChanged(this, _infoControls.Count);
			}
		}
	}
}
