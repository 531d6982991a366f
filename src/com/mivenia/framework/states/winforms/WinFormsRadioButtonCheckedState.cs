/*
 * Tracks whether a RadioButton's Checked value matches a stored compare value, and is enabled when
 * the two are equal. The CheckedChanged handler, the CompareChecked setter and
 * UpdateCompareFromSource each call CheckStateChange so the base class can react to a new result,
 * while UpdateControlFromState pushes the compare value onto the button instead.
 */
using System;
using System.Windows.Forms;

namespace com.mivenia.framework.states.winforms {

  /// <summary>State indicating, whether a RadioButton is checked.</summary>
  public class WinFormsRadioButtonCheckedState : AbstractWinFormsChangeState {
    /// <summary>
    /// Compare value; the one-argument constructor passes true, so that state is enabled only while
    /// the button is checked.
    /// </summary>
    private Boolean _checked;
    private readonly RadioButton _radioButton;

    /// <summary>Create a new CheckedChange state, using the checked state as the compare value.</summary>
    /// <param name="radioButton">Assigned RadioButton.</param>
    public WinFormsRadioButtonCheckedState(RadioButton radioButton) : this(radioButton, true) {}
    public WinFormsRadioButtonCheckedState(RadioButton radioButton, bool compareChecked)
      : base(radioButton) {
      _radioButton = radioButton;
      _checked = compareChecked;
      // Seeds the base class with the starting result before any event arrives.
      IsEnabledInternal = InternalState;
      SubscribeToEvent(radioButton, "CheckedChanged", new EventHandler(HandleCheckedChanged));
    }

    public bool CompareChecked {
      set {
        _checked = value;
        CheckStateChange();
      }
    }

    public override void UpdateCompareFromSource() {
      // Copying the button's current value makes the comparison true until the button changes
      // again.
      _checked = _radioButton.Checked;
      CheckStateChange();
    }

    public override void UpdateControlFromState() {
      // Assigning Checked raises CheckedChanged when the value actually changes, and that handler
      // rechecks the state.
      _radioButton.Checked = _checked;
    }

    protected override bool InternalState {
      get {
        // Example: with compareChecked false, an unchecked button gives false == false, so the
        // state is enabled.
        return (_checked == _radioButton.Checked);
      }
    }

    protected override void SetReason() {
      ChangeReasonInternal = _radioButton;
    }

    /// <summary>Dispatch CheckedChanged event to stateAdapters.</summary>
    protected virtual void HandleCheckedChanged(object sender, EventArgs args) {
      CheckStateChange();
    }
  }
}
