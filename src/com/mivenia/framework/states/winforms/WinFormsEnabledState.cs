using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
    /// <summary>
    /// State printing based on the content of a Control.Enabled property.
    /// The state is true when the control is enabled and false when it is disabled.
    /// </summary>
	public class WinFormsEnabledState : AbstractWinFormsState
	{
		private readonly Control _control;

        /// <summary>
        /// Constructor defining this state to be of the Control.Enabled property and adding 
        /// a listener to the state that might arise from that property changing externally  
        /// (triggering an update of the cached state).
        /// </summary>
        /// <param name="control">actual control tied to the state.</param>
		public WinFormsEnabledState(Control control) : base(control)
		{
			_control = control;

			//inialize
			IsEnabledInternal = InternalState;

            //register EnabledChanged in control
            SubscribeToEvent(_control, "EnabledChanged", new System.EventHandler(HandleEnabledChanged));
        }

        /// <summary>
        /// This method returns the target's enabled state.
        /// </summary>
		protected override bool InternalState
		{
			get
			{
				return _control.Enabled;
			}
		}

        protected override void SetReason()
        {
            ChangeReasonInternal = _control;
        }

        /// <summary>
		/// Internal handler of EnabledChanged event. Notifies subscribers state has changed
        /// to update their reference caches.
        /// </summary>
		protected virtual void HandleEnabledChanged(object sender, System.EventArgs args)
		{
			CheckStateChange();
		}
	}
}
