using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>State indicating, whether the selected value of a control is equal to a certain value.
  /// The state is enabled, if the selected value of the control equals the compare value. It is disabled,
  /// otherwise: <code>isEnabled() = (control.SelectedValue == compareValue)</code></summary>
  public class WinFormsSelectedValueState : AbstractWinFormsChangeState {
    private object _selectedValue;
    private readonly ListControl _listControl;

    /// <summary>Creates a new SelectedValue state for a listcontrol, using an empty value as the comparevalue.</summary>
    /// <param name="control">Assigned ListControl.</param>
    public WinFormsSelectedValueState(ListControl control) : this(control, null) {}

    /// <summary>Creates a new SelectedValue state for a listcontrol.</summary>
    /// <param name="control">Assigned ListControl.</param>
    /// <param name="selectedValue">Compare value.</param>
    public WinFormsSelectedValueState(ListControl control, object selectedValue) : base(control) {
      _listControl = control;
      _selectedValue = selectedValue;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(_listControl, "SelectedValueChanged", new EventHandler(HandleSelectedValueChange));
    }

    /// <summary>Set the compare value to change state between enabled and disabled.</summary>
    public object CompareContent {
      set {
        _selectedValue = value;
        CheckStateChange();
      }
    }

    public override void UpdateCompareFromSource() {
      _selectedValue = _listControl.SelectedValue;
      CheckStateChange();
    }

    public override void UpdateControlFromState() {
      _listControl.SelectedValue = _selectedValue;
    }

    protected override bool InternalState {
      get {
        return Equals(_selectedValue, _listControl.SelectedValue);
      }
    }

    protected override void SetReason() {
      ChangeReasonInternal = _listControl;
    }

    /// <summary>Handle changes of selected value.</summary>
    protected virtual void HandleSelectedValueChange(object sender, EventArgs args) {
      CheckStateChange();
    }
  }
}
