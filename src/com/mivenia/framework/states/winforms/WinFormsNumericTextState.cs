using System;
using System.Windows.Forms;

namespace com.mivenia.framework.states.winforms {
  /// <summary>State indicating, whether the text proporty of a control contains a number.
  /// The state is enabled, if the text proporty of the control contains a number. It is disabled,
  /// otherwise: <code>isEnabled() = isNumeric(control.Text)</code></summary>
  public class WinFormsNumericTextState : AbstractWinFormsChangeState {
    private readonly Control _control;
    private readonly Boolean _onlyInt;

    /// <summary>Create a new visible state, using the content as the compare value.</summary>
    /// <param name="control">Assigned Control.</param>
    public WinFormsNumericTextState(Control control) : this(control, false) {
    }

    /// <summary>Create a new visible state, using the content as the compare value.</summary>
    /// <param name="control">Assigned Control.</param>
    public WinFormsNumericTextState(Control control, bool onlyInt) : base(control) {
      _control = control;
      _onlyInt = onlyInt;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(control, "TextChanged", new EventHandler(HandleTextChange));

    }

    public override void UpdateCompareFromSource() {
      //State don't have to be updated from source
    }

    public override void UpdateControlFromState() {
      //State don't have to be updated from state
    }

    protected override bool InternalState {
      get {
        if (_control.Text.Length == 0) {
          return true;
        }
        return isNumeric(_control.Text);
      }
    }

    private bool isNumeric(string pString) {
      bool result = true;
      char[] letters = pString.ToCharArray();
      foreach (Char letter in letters) {
        if (!Char.IsNumber(letter)) {
          result = false;
        }
      }
      if (result) {
        if (_onlyInt) {
          try {
            int.Parse(pString);
          } catch (Exception) {
            result = false;
          }
        }
      }
      return result;
    }

    protected override void SetReason() {
      ChangeReasonInternal = _control;
    }

    /// <summary>Handle the changing text of the watched control.</summary>
    protected virtual void HandleTextChange(object sender, EventArgs args) {
      CheckStateChange();
    }
  }
}
