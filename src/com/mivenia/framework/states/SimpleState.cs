namespace com.mivenia.framework.states {

	/// <summary>
	/// A simple <see cref="IState"/> which only manages a state element which can have 
	/// two states: enabled and disabled. If this state changes all
	/// <see cref="IStateChangeListener"/>s are informed about this change by calling
	/// <code>IStateChangeListener.StateChanged()</code> with this state as 
	/// the source of the change.
	/// </summary>
	public class SimpleState : AbstractState, IMutableState {

		/// <summary>
		/// Track reentrant state changes
		/// </summary>
		private bool _inSetEnabled;

		/// <summary>
		/// Creates a new state. Initially the state is not initialized.
		/// </summary>
		public SimpleState() {
			this._inSetEnabled = false;
			ResetIntern();
		}

		/// <summary>
		/// Creates a new initialized state positioned at the state <paramref name="isEnabled"/>.
		/// </summary>
		/// <param name="isEnabled">Defines the state of the state.</param>
		public SimpleState( bool isEnabled ) : this() {
			SetEnabled( isEnabled );
		}

		#region Implementation of IMutableState
		/// <summary>
		/// Sets the state and notifies all listeners if the state is changed
		/// or was not initialized before.
		/// </summary>
		/// <param name="enabled"><code>True</code> enables the state, <code>False</code> disables it.</param>
		public virtual void SetEnabled( bool enabled ) {
			SetEnabled( enabled, null );
		}

		/// <summary>
		/// Sets the state and notifies all listeners if the state is changed
		/// or was not initialized before.
		/// </summary>
		/// <param name="enabled"><code>True</code> enables the state, <code>False</code> disables it.</param>
		/// <param name="reason">Can provide a change reason object for clients.</param>
		public virtual void SetEnabled( bool enabled, object reason ) {
			bool change = !IsInitializedInternal || IsEnabledInternal != enabled;
			if( change ) {
				IsInitializedInternal = true;
				IsEnabledInternal = enabled;
				ChangeReasonInternal = reason;

				//Mark reentrant state changes
				this._inSetEnabled = true;
				
				try {
					//Notify clients of state change, Observer pattern.
					OnStateChanged();
				} 
				finally {
                    ChangeReasonInternal = null;
                    _inSetEnabled = false;
				}
			}
		}

		/// <summary>
		/// Resets the state to the uninitialized state. Does not notify any listeners about this
		/// state change! Is only usefull in conjunction with test cases.
		/// </summary>
		public virtual void Reset() {
			ResetIntern();
		}
		#endregion
		
		#region Util methods
		protected bool InSetEnabled {
			get {
				return _inSetEnabled;
			}
			set {
				_inSetEnabled = value;
			}
		}

		/// <summary>
		/// Internal reset method wich does not invoke any virtual method on itself.
		/// We separate interface and implementation so that API users can't mess up our
		/// object model by overwriting specific methods in unexpected ways.
		/// </summary>
		private void ResetIntern() {
			IsInitializedInternal = false;
			IsEnabledInternal = false;
		}
		#endregion
	}
}
