using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
    /// <summary>
    /// <p>Abstract base class for all states that can update controls and state 
    /// from each other. Typically, this would apply to controls that have
    /// multiple properties that may change independantly. Implementations
    /// should provide methods that update the control from state (for example
    /// when application code synchronizes the data after a save). 
    /// The implementations should also provide to provide mechanism to listen
    /// to events in the control tpo enable update of state. For example a change 
    /// of actual date value in a WinFormsDateTimePickerState possibly 
    /// should trigger a change of the state independant from the check state.
    /// </p> 
    /// <p>This class is derived from <code>AbstractWinFormsState</code>,
    /// however it does nopt define an abstract property <code>IsInternalstate</code>.
    /// Implementors of this class should rather use the 
    /// <code>CompareXyz</code> pattern that will provide bidirectional 
    /// synchronization of state and control.
    /// </p>
    /// </summary>
    public abstract class AbstractWinFormsChangeState : AbstractWinFormsState, IWinFormsChangeState
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="control">a Control instance</param>
        protected AbstractWinFormsChangeState(Control control) : base(control)
        {
        }

        /// <summary>
        /// <p>Abstract method (must implemented by subclasses) that 
        /// takes the compare value from the control. It must use the 
        /// <code>CheckStateChange()</code> method to make sure that
        /// listeners will be properly notified to avoid inconsistent  states.
        /// </p>
        /// </summary>
        public abstract void UpdateCompareFromSource();

        /// <summary>
        /// Abstract method to update from state. This method typically would 
        /// be used to take information from the server to update the content
        /// in the control. Please note that updating the control itself typically 
        /// <b>WILL</b> trigger a state on that same control.
        /// </summary>
        public abstract void UpdateControlFromState();
    }
}
