using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding.interfaces;
using com.mivenia.framework.gui.dialog;
using com.mivenia.framework.gui.validation;

namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Shows the validation messages of the binding source on the controls: errors with the
	/// error icon of this provider, warnings and infos with their own icons. The texts are
	/// also written into the control's <see cref="IControlInfo"/> tag.
	/// </summary>
	public class MiveniaErrorProvider : ErrorProvider, IMiveniaErrorProvider
	{
		private readonly ErrorProvider _warningProvider = new ErrorProvider();
		private readonly ErrorProvider _infoProvider = new ErrorProvider();
		private readonly Dictionary<Control, Label> _control2Label = new Dictionary<Control, Label>();
		private MarkControlDelegate _markControlDelegate;

		public MiveniaErrorProvider()
		{
			BlinkStyle = ErrorBlinkStyle.NeverBlink;
			_warningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			_warningProvider.Icon = SystemIcons.Warning;
			_infoProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
			_infoProvider.Icon = SystemIcons.Information;
		}

		/// <summary>
		/// Called with the control and the severity of its messages whenever they are set.
		/// </summary>
		public MarkControlDelegate MarkControlDelegate
		{
			get { return _markControlDelegate; }
			set { _markControlDelegate = value; }
		}

		public void ClearErrors(Control control)
		{
			SetErrors(control, null);
		}

		public void SetErrors(Control control, Annotation newAnnotation)
		{
			Severity severity = Annotation.GetMaxSeverity(newAnnotation);
			string text = newAnnotation == null ? "" : newAnnotation.Text;
			SetError(control, severity == Severity.Error ? text : "");
			_warningProvider.SetError(control, severity == Severity.Warning ? text : "");
			_infoProvider.SetError(control, severity == Severity.Information ? text : "");

			IControlInfo info = control.Tag as IControlInfo;
			if (info != null)
			{
				info.ErrorText = severity == Severity.Error ? text : null;
				info.WarningText = severity == Severity.Warning ? text : null;
				info.InfoText = severity == Severity.Information ? text : null;
			}
			if (_markControlDelegate != null)
			{
				_markControlDelegate(control, severity);
			}
		}

		/// <summary>
		/// Records the label that names the control.
		/// </summary>
		public void SetLabel(Control control, Label label)
		{
			_control2Label[control] = label;
		}

		public string GetControlLabel(Control control)
		{
			Label label;
			return _control2Label.TryGetValue(control, out label) ? label.Text : control.Name;
		}

		public Control GetControl2Label(Label l)
		{
			foreach (KeyValuePair<Control, Label> pair in _control2Label)
			{
				if (pair.Value == l)
				{
					return pair.Key;
				}
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_warningProvider.Dispose();
				_infoProvider.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
