using System;
using System.Collections;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states {

	/// <summary>
	/// An <see cref="IStateAdapter"/> manages the relation between one <see cref="IState"/>
	/// (the source) and several targets which always has the same state as the source.
	/// If the state changes by calling <code>SetEnabled()</code> only or by using a 
	/// state change action which usess <code>SetEnabled()</code>
	/// all registered targets get informed about the state change.
	/// <para />
	/// If a new target is added to the adapter the target is initialized with the current
	/// state.
	/// </summary>
	/// <remarks>
	/// <para>
	/// I thought of a more sophisticated solution which could handle multiple sources per adapter and had
	/// some more functionality ( it would be interesting to see how an action which works on multiple sources &quot;feels&quot;.
	/// But as far as I can see that's not enough needed functionalty to justify a slightly more complicated structure of the framework.
	/// </para>
	/// </remarks>
	public abstract class AbstractStateAdapter : IStateAdapter {

		//We try to prevent excess object creation which makes the garbage collection work harder than needed.
		//logger can be static because we can share it and its not really state related but a helper object for diagnostic output per class.
		//Attention: Try to avoid static fields if at all possible and only in context of factory methods and
		//passing in parameter which are not state related e.g. a logger or a parameter which does not change over time.
		private static readonly ILog _logger = LogManager.GetLogger( typeof( AbstractStateAdapter ) );

		#region Fields

		/// <summary>
		/// Holds the targets associated with this <see cref="IStateAdapter"/>.
		/// The targets are the keys.
		/// This is rather a set than a map but we use a map to save space.
		/// <para/>
		/// Every target is mapped to a flag telling whether the state passed to it gets inverted.
		/// </summary>
		private readonly IDictionary _targets;

		/// <summary>
		/// The source of this state adapter.
		/// </summary>
		private IState _state;

		/// <summary>
		/// The name of this adapter which should be unique per <see cref="ActionManager"/>.
		/// </summary>
		private string _name;

		/// <summary>
		/// This field holds the event handler we register for receiving our on change events
		/// to decouple the interface from the concrete internal name of the mechanism.
		/// </summary>
		private readonly EventHandler _eventHandler;
		#endregion

		/// <summary>
		/// This method gets called to adjust the initial state of the target "target" to
		/// the state passed in.
		/// <para />
		/// Please attention. This is a template method.
		/// Subclasses have to know that this implementation will be called when a new <see cref="IAction"/> gets
		/// added to the <see cref="AbstractAction"/>.
		/// </summary>
		/// <param name="target">The target to adjust the current state to.</param>
		/// <param name="enabled">The state to adjust the targets state to.</param>
		/// <remarks>
		/// To change the current state use the method <code>ProcessStateChange</code>.
		/// <para />
		/// The base implementation of <code>Add()</code> invokes this method.
		/// The base implementation of <code>HandleStateChange()</code> invokes <code>ProcessStateChange()</code>.
		/// </remarks>
		/// <seealso cref="ProcessStateChange"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="HandleStateChange"/>
		protected abstract void AdjustInitialState( Object target, bool enabled );

		/// <summary>
		/// This method gets called on every state change asking for a state change of the "target" to the
		/// state specified by "enabled".
		/// This gives subclasses the possibility to intervene the processing of state changes and
		/// to adjust the behaviour of the adapter because we don't know the individual behaviour of
		/// target in advance.
		/// E. g. an <see cref="IAction"/> would need to use some method like 
		/// <code>AbstractAction.SetEnabled( bool )</code> whereas a Swing JTable e.g. would 
		/// need to use some method like <code>JTable.editable = true</code>
		/// <para />
		/// Please attention. This is a template method.
		/// </summary>
		/// <param name="target">The target to adjust the current state to.</param>
		/// <param name="enabled">The state to adjust the targets state to.</param>
		/// <remarks>
		/// To change the initial state use the method <code>AdjustInitialState</code>.
		/// <para />
		/// The base implementation of <code>Add()</code> invokes <code>AdjustInitialState()</code>.
		/// The base implementation of <code>HandleStateChange()</code> invokes this method.
		/// </remarks>
		/// <seealso cref="AdjustInitialState"/>
		/// <seealso cref="Add"/>
		/// <seealso cref="HandleStateChange"/>
		protected abstract void ProcessStateChange( Object target, bool enabled );

		#region Constructors
		/// <summary>
		/// Creates a new state adapter which manages an empty set of targets.
		/// </summary>
		protected AbstractStateAdapter() {
			//Use HybridDictionary because it is using ListDictionary for few entries and is using HashTable for more entries
			this._targets = new System.Collections.Specialized.HybridDictionary();
			this._state = null;
			this._name = "(unnamed)";
			this._eventHandler = new EventHandler( this.HandleStateChange );
		}

		/// <summary>
		/// Creates a new state adapter which manages the targets with the state "state".
		/// </summary>
		/// <param name="state">The state which the targets are initialized with.</param>
		protected AbstractStateAdapter( IState state ) : this() {
			this.State = state;
		}

		/// <summary>
		/// Creates a new state adapter which manages the targets with the state "state"
		/// and which has the name "name".
		/// </summary>
		/// <param name="state">The state which the targets are initialized with.</param>
		/// <param name="pName">The name of this adapter. The name of an adapter should be unique per <see cref="ActionManager"/>.</param>
		protected AbstractStateAdapter( IState state, string pName ) : this() {
			this.State = state;
			this.Name = pName;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets/sets the name of this adapter which should be unique per <see cref="ActionManager"/>.
		/// </summary>
		public virtual string Name {
			get { return _name; }
			set {
				if( value == null ) {
					throw new ArgumentNullException("__name");
				}
				_name = value;
			}
		}

		/// <summary>
		/// Sets the state to work on. Initially the state is <code>null</code>. If the
		/// state if set all targets are initialized with the proper state.
		/// </summary>
		/// <remarks>
		/// If a source was present before the state the source is removed before adding a new one.
		/// </remarks>
		public virtual IState State {
			set {
				//Unregister from old state
				if( _state != null ) {
					System.ComponentModel.TypeDescriptor.GetEvents(_state)["StateChanged"].RemoveEventHandler(_state, _eventHandler);
				}

				//Overwrite old state
				_state = value;

				//Add new state
				if( _state != null ) {
					//Register at new state
					System.ComponentModel.TypeDescriptor.GetEvents(_state)["StateChanged"].AddEventHandler(_state, _eventHandler);

					//Adjust all targets to the current state
					foreach( DictionaryEntry entry in _targets ) {
						object key = entry.Key;
						bool invert = (bool) entry.Value;

						//Get current state
						bool targetEnabled = invert ? ! _state.IsEnabled : _state.IsEnabled;                                           

						//Adjust the initial state of target to __enabled
						AdjustInitialState( key, targetEnabled );
					}
				}
			}
		}


		/// <summary>
		/// Returns a collection of all targets managed by this <see cref="IStateAdapter"/>. 
		/// </summary>
		public virtual ICollection Targets {
			get { return _targets.Keys; }
		}

		#endregion

		#region Methods
		/// <summary>
		/// Adds the specified target for the type. Add means, that it is initialized to the
		/// current state and updates get received.
		/// </summary>
		/// <remarks>
		/// The target has to be an <em>instance</em> and can't be a <code>System.Type</code>.
		/// </remarks>
		/// <param name="target">The target instance for the state change. Can't be null</param>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified target is null.</exception>
		public virtual void Add( Object target ) {
			this.Add( target, false );
		}

		/// <summary>
		/// Add the target for state inversion. The targets gets informed about
		/// a state which is the inverted current state.
		/// </summary>
		/// <param name="target">The target to add for state inversion (positive inversion).</param>
		public virtual void AddInvert( Object target ) {
			this.Add( target, true );
		}

		/// <summary>
		/// Adds the specified target for the type. Add means, that it is initialized to the
		/// current state processed together with the inverted state and receives updates on state changes.
		/// </summary>
		/// <remarks>
		/// The target has to be an <em>instance</em> and can't be a <code>System.Type</code>.
		/// </remarks>
		/// <param name="target">The target instance for the state change. Can't be null.</param>
		/// <param name="invert">Defines wether the state of the state change should be inverted or not.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if the specified target is null.</exception>
		public virtual void Add( Object target, Boolean invert ) {
			//Do all checks before modifying any state
			if( target == null ) {
				throw new ArgumentNullException("target");
			}
			//update the state if already assigned
			if( _state != null ) {
				bool enabled = invert ? !_state.IsEnabled : _state.IsEnabled;

				//Adjust the initial state of target to __enabled
				AdjustInitialState( target, enabled );
			}

			//Finally, install in target table
			this._targets[target] = invert;
		}

		/// <summary>
		/// Removes the target from this <see cref="IStateAdapter"/>.
		/// <para />
		/// Note that this is only an <em>instance</em> removal and not a type removal.
		/// </summary>
		/// <param name="target">The target to remove from the <see cref="IStateAdapter"/></param>
		public virtual void Remove( System.Object target ) {
			this._targets.Remove( target );
		}

		/// <summary>
		/// Template method which handles all state changes of the source state.
		/// Gets invoked by the runtime through delegation.
		/// <para />
		/// This method should <em>not</em> be overwritten without providing an
		/// appropriate implementation or without invoking the base implementation.
		/// <para />
		/// The base implementation invokes <see cref="ProcessStateChange"/> for all
		/// targets.
		/// </summary>
		/// <param name="source">The changing source state.</param>
		/// <param name="args">Ignored</param>
		protected virtual void HandleStateChange( Object source, EventArgs args ) {
			//Get current state
			bool enabled = this._state.IsEnabled;

			foreach( DictionaryEntry entry in _targets ) {
				object key = entry.Key;
				bool invert = (bool) entry.Value;

				//Apply inversion
				bool doAct = invert ? ! enabled : enabled;

				//Change the state of target to doAct
				ProcessStateChange( key, doAct );
			} //foreach key
		}
		#endregion
	}
}
