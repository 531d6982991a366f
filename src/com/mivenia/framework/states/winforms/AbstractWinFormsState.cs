using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
	public abstract class AbstractWinFormsState : AbstractState, IWinFormsState
	{

		private static readonly ILog _logger = LogManager.GetLogger(typeof(AbstractWinFormsState));

        /// <summary>
        /// Constant to store if we are running in the Designer
        /// </summary>
		protected static readonly bool IsRunningInDesigner = (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") >= 0);

        /// <summary>
        /// Flag to signal passive state silently
        /// </summary>
        private bool _silent;

        /// <summary>
        /// Controling a state can be performed silently - this means that we do not update listeners
        /// anymore about state changes. This can be useful when the state is known to change for instance 
        /// because it's reactive to other state and it's change would bubble up to the control by some 
        /// other means (like ErrorProvider). Using rule validation to state the same is highly inefficient
        /// and possibly leading to significant perfoprmance loss.
        /// </summary>
        public virtual bool Silent
        {
            get
            {
                return _silent;
            }
            set
            {
                _silent = value;
                //check is on purpose - we want to ensure that the state got reset after any silent change
                //otherwise the state might be out of sync after the silent phase which can be considered
                //a bug.
                if (!_silent)
                {
                    CheckStateChange();
                }
            }
        }

        /// <summary>
        /// The current state as computed from the underlying control.
        /// </summary>
        protected abstract bool InternalState
        {
            get;
        }

        /// <summary>
        /// Sets the change reason before listeners are notified.
        /// </summary>
        protected abstract void SetReason();

        /// <summary>
        /// Constructor expecting a valid control. In our runtime model controls are typically
        /// attached to a "parent" form which is responsible for listening to it's events.
        /// </summary>
        /// <param name="control">a Control instance</param>
		protected AbstractWinFormsState(Control control)
		{
			if (control == null)
			{
				throw new ArgumentNullException("control");
			}

            //passive initialization of silent -> we do not want
            //a check state - at minimum it would rise an event if the check succeeds.
			this._silent = false;

            //set flas to initialized = true indicating we can call HandleStateChange()
            IsInitializedInternal = true;
			
            //the name is RECOMMEDED to be set for diagnostic purposes only
			Name = control.Name;
			
            if (Name == null)
			{
				Name = "";
			}
		}

        /// <summary>
        /// Check our state and adjust accordingly. 
        /// </summary>
        protected virtual void CheckStateChange()
		{
            //no evaluation and no notification while silent
            if (_silent)
            {
                return;
            }

            // evaluate the current state of the underlying control
            bool internalState = InternalState;

			if (IsEnabledInternal != internalState)
			{
				IsEnabledInternal = internalState; //register new state

				SetReason();

                //notify all adapters about state change
				try
				{
                    //notify the listeners
					OnStateChanged();
				}
				finally
				{
                    //reset it do default - reset any preset, aka "last" sender
					ChangeReasonInternal = null;
				}
			}
		}

        /// <summary>
        /// <p>Subscribe to an event from an object. The control is by default attaching all it's events
        /// to the context of the Windows.Forms.Control it is representing. In some rare cases (at minimum
        /// for the DataSourceListFillState) the event might be derived from a more global state holder
        /// such as a BindingManagerBase attached to a grid.
        /// </p>
        /// <p>This method is intended to support dynamic registration of events in any object.
        /// </p>
        /// 
        /// </summary>
        /// <param name="eventProvider">Object providing the event</param>
        /// <param name="eventName">Name of the event to subscribe to</param>
        /// <param name="eventHandler">handler to attach to the provider
        /// with respect to the given event.</param>
        protected override void SubscribeToEvent(object eventProvider, string eventName, Delegate eventHandler)
		{
            //suppress while in designer
            if (!IsRunningInDesigner)
            {
                base.SubscribeToEvent(eventProvider, eventName, eventHandler);
            }
		}

	}
}
