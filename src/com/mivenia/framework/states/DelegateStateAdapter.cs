using System;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states {

	/// <summary>
	/// This class is used to manage the state of delegates.
	/// The target of this <see cref="IStateAdapter"/> can only be instances of type <see cref="ProcessStateChangeDelegate"/>.
	/// If a target of another type is added a <see cref="ArgumentException"/> will be thrown on the invokation
	/// of the state change.
	/// </summary>
	public class DelegateStateAdapter : AbstractStateAdapter {

		/// <summary>
		/// The delegate type managed by this <see cref="DelegateStateAdapter"/>.
		/// </summary>
		public delegate void ProcessStateChangeDelegate( Object source, bool enabled );

		//We try to prevent excess object creation which makes the garbage collection work harder than needed.
		//logger can be static because we can share it and its not really state related but a helper object for diagnostic output per class.
		//Attention: Try to avoid static fields if at all possible and only in context of factory methods and
		//passing in parameter which are not state related e.g. a logger or a parameter which does not change over time.
		private static readonly ILog _logger = LogManager.GetLogger( typeof( DelegateStateAdapter ) );

		/// <summary>
		/// Creates a new adapter withtout managed targets.
		/// </summary>
		public DelegateStateAdapter() {
		}

		/// <summary>
		/// Creates a new adapter with an empty set of managed target delegates
		/// and the state "state".
		/// </summary>
		/// <param name="state">Defines the current state after construction</param>
		public DelegateStateAdapter( IState state ) : base( state ) {
		}

		/// <summary>
		/// Implementation of template method <see cref="AbstractStateAdapter.AdjustInitialState"/>.
		/// This method invokes <see cref="DelegateStateAdapter.ProcessStateChange"/> because 
		/// adjusting the initial state to a delegate invokes the same delegate.
		/// </summary>
		/// <param name="target">The target delegate.</param>
		/// <param name="enabled">The target state of the passed in delegate.</param>
		protected override void AdjustInitialState( Object target, bool enabled ) {
			// In this adapter the target and target state are the same.
			ProcessStateChange( target, enabled );
		}


		/// <summary>
		/// The only significant implementation of template method <see cref="AbstractStateAdapter.ProcessStateChange"/>.
		/// This method performs a state change by performing a type cast from <code>System.Object</code> to <code>ProcessStateChangeDelegate</code>
		/// and performs a state change by invoking the delegate with the state <code>enabled</code>.
		/// </summary>
		/// <param name="target">The target delegate.</param>
		/// <param name="enabled">The target state.</param>
		/// <exception cref="System.ArgumentException">
		/// If the type of <code>target</code> is neither of type <code>ProcessStateChangeDelegate</code>
		/// nor derived from this type then a state change can't be performed ane this exception is thrown.
		/// </exception>
		protected override void ProcessStateChange( Object target, bool enabled ) {
			//Type cast
			ProcessStateChangeDelegate del = target as ProcessStateChangeDelegate;

			//Check for type cast success
			if( del == null ) {
				throw new ArgumentException( "Target is no delegate of type ProcessStateChangeDelegate but of type: " + target
					, "target" );
			}

			//Do the work
			del( this, enabled );
		}
	}
}
