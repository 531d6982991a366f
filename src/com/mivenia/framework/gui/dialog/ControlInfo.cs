namespace com.mivenia.framework.gui.dialog
{
	/// <summary>
	/// Tag of an input control: its help resource id and the messages the error provider puts on it.
	/// </summary>
	public class ControlInfo : IControlInfo
	{
		private readonly string _helpText;
		private string _errorText;
		private string _warningText;
		private string _infoText;

		public ControlInfo(string helpText)
		{
			_helpText = helpText;
		}

		/// <param name="helpText">Help resource id.</param>
		/// <param name="activityTitle">Title of the activity the control belongs to.</param>
		public ControlInfo(string helpText, string activityTitle) : this(helpText)
		{
		}

		public string HelpText
		{
			get { return _helpText; }
		}

		public string ErrorText
		{
			get { return _errorText; }
			set { _errorText = value; }
		}

		public string WarningText
		{
			get { return _warningText; }
			set { _warningText = value; }
		}

		public string InfoText
		{
			get { return _infoText; }
			set { _infoText = value; }
		}
	}
}
