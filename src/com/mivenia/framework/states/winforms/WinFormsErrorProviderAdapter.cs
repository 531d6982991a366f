using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
	/// <summary>
    /// Extension of the <code>AbstractStateAdaptor</code> implementing a adaptor that shows
    /// an error on Windows Forms controls through an ErrorProvider based on a binary state.
	/// </summary>
	public class WinFormsErrorProviderAdapter : AbstractStateAdapter
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsErrorProviderAdapter));

		private readonly ErrorProvider _errorProvider;
		private string _errorText;

		/// <summary>
		/// Constructor initialized with no state and a default error text. The
		/// blink style is never blinking.
		/// </summary>
		public WinFormsErrorProviderAdapter() : this(null, "")
		{
		}

		/// <summary>
		/// Constructor initialized with given state and error text
		/// </summary>
		/// <param name="state">state managing this adaptor</param>
		/// <param name="errorText">error text to present to the client when we are not enabled</param>
		public WinFormsErrorProviderAdapter(IState state, string errorText) : this(state, errorText, new ErrorProvider())
		{
			_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
		}

		/// <summary>
		/// Constructor initialized with given state, error text and error provider icon.
		/// </summary>
		/// <param name="state">state managing this adaptor</param>
		/// <param name="errorText">error text to present to the client when we are not enabled</param>
		/// <param name="errorProvider">error provider icon for container control</param>
		public WinFormsErrorProviderAdapter(IState state, string errorText, ErrorProvider errorProvider) : base(state)
		{
			if (errorProvider == null)
			{
				throw new ArgumentNullException("errorProvider");
			}
			_errorProvider = errorProvider;
			ErrorText = errorText;
		}

        /// <summary>
        /// Property that sets the error string for this instance. If the instance is enabled
        /// upon setting calling this method will update existing GUI caused
        /// by the adaptor target.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return _errorText;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("ErrorText");
                }
                _errorText = value;

                //retrigger the state
                HandleStateChange(null, null);
            }
        }

			/// <summary>
			/// Internal method used to accelerate the setting of enabled on the specified control. This 
			/// special method is necessary since the class accepts more than one type of argument for target.
			/// </summary>
			/// <param name="target">target of this adaptor</param>
			/// <param name="enabled">boolean flag controlling either method Enable/Disable visually</param>
		protected override void AdjustInitialState(object target, bool enabled)
		{
			ProcessStateChange(target, enabled);
		}

        /// <summary>
        /// Internal method mopdifying the GUI depending on input parameter <code>enabled</code>
        /// </summary>
        /// <param name="target">target of this adaptor</param>
        /// <param name="enabled">boolean state</param>
		protected override void ProcessStateChange(object target, bool enabled)
		{
			Control control = target as Control;
			if (control != null)
			{
				if (enabled)
				{
					_errorProvider.SetError(control, ErrorText);
				}
				else
				{
					_errorProvider.SetError(control, "");
				}
			}
			else
			{
				throw new ArgumentException((("Target is no Control, but a: " + target)), "target");
			}
		}
	}
}
