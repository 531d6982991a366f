using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
    /// <summary>
    /// State printing based on the content of a CheckBox.Checked property. The state 
    /// is a two bool state with parameter and is a subclass of 
    /// <code>AbstractWinFormsChangeState</code>
    /// </summary>
    public class WinFormsCheckBoxCheckedState : AbstractWinFormsChangeState
    {
        private bool _checked;
        private readonly CheckBox _checkBox;

        /// <summary>
        /// Constructor defining a check box whose Checked property is compared
        /// to true. Only the boolean property will be evaluated.
        /// </summary>
        /// <param name="checkBox">CheckBox that we are manipulating as input and maintaining as state</param>
        public WinFormsCheckBoxCheckedState(CheckBox checkBox)
            : this(checkBox, true)
        {
        }

        /// <summary>
        /// Constructor defining an explcit constant to compare to
        /// </summary>
        /// <param name="checkBox">CheckBox instance</param>
        /// <param name="compareChecked">Value the Checked property is compared to.</param>
        public WinFormsCheckBoxCheckedState(CheckBox checkBox, bool compareChecked)
            : base(checkBox)
        {
            _checkBox = checkBox;
            _checked = compareChecked;

            //inialize
            IsEnabledInternal = InternalState;

            //register checked state down to the box
            SubscribeToEvent(checkBox, "CheckedChanged", new EventHandler(HandleCheckedChanged));
        }

        /// <summary>
        /// The <code>CompareChecked</code> sets the bool value the presentation logic
        /// expects. This method is not performing any updates to the control but resets 
        /// the state of the control given the parameters provided.
        /// </summary>
        public bool CompareChecked
        {
            set
            {
                _checked = value;
                CheckStateChange();
            }
        }

        /// <summary>
        /// Update the presentation logic parameter from the datasource. This is an example
        /// on the <code>CompareXyz</code> pattern very much needed in FastForward to deal with 
        /// these two-directional states. Calling this method will NOT update the control
        /// but it will update the check state given the parameters found from the control. 
        /// Using this method is useful for instance when the data in the control is matching
        /// the data on the server so that the logic that made the control enabled/disabled
        /// now can use the enabled logic to perform some other operations since the user has
        /// acknowledged any questions that were associated with this control.
        /// </summary>
        public override void UpdateCompareFromSource()
        {
            _checked = _checkBox.Checked;

            CheckStateChange();
        }

        /// <summary>
        /// Update the control with whatever values are stored in the presentation logic.
        /// This scenario exist for instance when the application manipulates the server
        /// state for instance by reading the value from a server stored state.
        /// </summary>
        public override void UpdateControlFromState()
        {
            _checkBox.Checked = _checked;
        }

        protected override bool InternalState
        {
            get
            {
                return _checked == _checkBox.Checked;
            }
        }

        protected override void SetReason()
        {
            ChangeReasonInternal = _checkBox;
        }

        protected virtual void HandleCheckedChanged(object sender, System.EventArgs args)
        {
            CheckStateChange();
        }
    }
}
