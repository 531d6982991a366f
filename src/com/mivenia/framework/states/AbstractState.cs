using System;
using System.ComponentModel;

namespace com.mivenia.framework.states {

	/// <summary>
	/// Base of all states: holds the name, the initialized/enabled flags and the change reason,
	/// raises <see cref="StateChanged"/> and subscribes handlers to events by name.
	/// </summary>
	public abstract class AbstractState : IState {

		public event EventHandler StateChanged;

		protected AbstractState() {
		}

		public virtual string Name { get; set; }

		public bool IsInitialized {
			get { return IsInitializedInternal; }
		}

		public object ChangeReason {
			get { return ChangeReasonInternal; }
		}

		public bool IsEnabled {
			get { return IsEnabledInternal; }
		}

		protected bool IsInitializedInternal { get; set; }

		protected bool IsEnabledInternal { get; set; }

		protected object ChangeReasonInternal { get; set; }

		protected virtual void OnStateChanged() {
			EventHandler handler = StateChanged;
			if( handler != null ) {
				handler( this, EventArgs.Empty );
			}
		}

		/// <summary>
		/// Attaches <paramref name="eventHandler"/> to the event named <paramref name="eventName"/> of <paramref name="eventProvider"/>.
		/// </summary>
		protected virtual void SubscribeToEvent( object eventProvider, string eventName, Delegate eventHandler ) {
			EventDescriptor descriptor = TypeDescriptor.GetEvents( eventProvider )[eventName];
			if( descriptor == null ) {
				throw new ArgumentException( "Event '" + eventName + "' not found on " + eventProvider.GetType().FullName, "eventName" );
			}
			descriptor.AddEventHandler( eventProvider, eventHandler );
		}
	}
}
