using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms
{
    /// <summary>
    /// State manager monitoring changes in a <code>System.Windows.Forms.DateTimePicker</code> 
    /// or any derivative of the control.
    /// </summary>
    public class WinFormsDateTimePickerState : AbstractWinFormsChangeState
    {
        private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsDateTimePickerState));

        private System.DateTime _content;
        private readonly Control _control;

        /// <summary>
        /// Constructor passing System.DateTime.MinValue as the content to compare to.
        /// </summary>
        /// <param name="control">actual control tied to the state. Expeceted to be System.Windows.Forms.DateTimePicker</param>
        public WinFormsDateTimePickerState(Control control) : this(control, DateTimePicker.MinimumDateTime)
        {
        }


        /// <summary>
        /// Constructor defining this state to be of a date time picker with a state that explcidltly
        /// is the <code>content</code> parameter.
        /// </summary>
        /// <param name="control">actual control tied to the state. Expeceted to be System.Windows.Forms.DateTimePicker</param>
        /// <param name="content">Content we are comparing to - for instance dtpValidUntil.MinDate</param>
        public WinFormsDateTimePickerState(Control control, System.DateTime content) : base(control)
        {
            if (content == System.DateTime.MinValue)
            {
                throw new ArgumentNullException("content");
            }
            _control = control;
            _content = content;

            // inialize
            IsEnabledInternal = InternalState;

            // register change event in control
            SubscribeToEvent(control, "ValueChanged", new System.EventHandler(HandleTextChange));
        }

        /// <summary>
        /// Set the context for comparison for the datetimepicker comparison methods. Setting the
        /// value through this method does not yield any updates to the control itself but will
        /// result in a CheckStateChange().
        /// </summary>
        public System.DateTime CompareContent
        {
            set
            {
                if (value == System.DateTime.MinValue)
                {
                    throw new ArgumentNullException("value must not be MinValue");
                }
                _content = value;
                CheckStateChange();

            }
        }

        /// <summary>
        /// Update the compare content from the value presented by the graphical control. Using this method
        /// will indicate to this class that the control value has been updated but the control
        /// itself will not be manipulated. 
        /// see <code>UpdateControlFromState()</code> method if you are editing the underlying
        /// member variable _content.
        /// </summary>
        public override void UpdateCompareFromSource()
        {
            _content = GetDateTimeFromControl();
            CheckStateChange();
        }

        /// <summary>
        /// Set the value of the DateTimePicker control.
        /// </summary>
        public override void UpdateControlFromState()
        {
            ((DateTimePicker)_control).Value = _content;
        }

        /// <summary>
        /// The state is true when the value of the control equals the compare content.
        /// </summary>
        protected override bool InternalState
        {
            get
            {
                DateTime newContent = GetDateTimeFromControl();
                return _content.Equals(newContent);
            }
        }

        protected override void SetReason()
        {
            ChangeReasonInternal = _control;
        }

        /// <summary>
        /// Internal handler of Changed event. Notifies subscribers logic has chagned.
        /// </summary>
        protected virtual void HandleTextChange(object sender, EventArgs args)
        {
            CheckStateChange();
        }

        /// <summary>
        /// Get the value of the control, which must be a DateTimePicker.
        /// </summary>
        /// <returns>Value of the DateTimePicker</returns>
        protected DateTime GetDateTimeFromControl()
        {
            if (_control is DateTimePicker)
            {
                DateTimePicker dtp = ((DateTimePicker)_control);
                return dtp.Value;
            }
            throw new Exception("WinFormsDateTimePickerState requires a DateTimePicker control");
        }
    }
}
