using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>State indicating, whether the selected item of a control is equal to a certain item.
  /// The state is enabled, if the selected item of the control equals the compare value. It is disabled,
  /// otherwise: <code>isEnabled() = (control.SelectedItem == compareValue)</code></summary>
  public class WinFormsSelectedItemState : AbstractWinFormsChangeState {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsSelectedItemState));
    protected enum ControlType { COMBOBOX = 0, LISTBOX = 1 }

    private object _selectedItem;
    private readonly ListControl _listControl;
    private readonly WinFormsSelectedItemState.ControlType _controlType;

    /// <summary>Creates a new SelectedItem state for a combobox, using an empty item as the comparevalue.</summary>
    /// <param name="control">Assigned combobox.</param>
    public WinFormsSelectedItemState(ComboBox control) : this(control, null) {
      _controlType = ControlType.COMBOBOX;
    }

    /// <summary>Creates a new SelectedItem state for a combobox, using the item as the comparevalue.</summary>
    /// <param name="control">Assigned combobox.</param>
    public WinFormsSelectedItemState(ComboBox control, object selectedItem)
      : this((ListControl)control, selectedItem, ControlType.COMBOBOX) { }

    /// <summary>Creates a new SelectedItem state for a listbox, using an empty item as the comparevalue.</summary>
    /// <param name="control">Assigned listBox.</param>
    public WinFormsSelectedItemState(ListBox control) : this(control, null) {
      _controlType = ControlType.LISTBOX;
    }

    /// <summary>Creates a new SelectedItem state for a listbox, using the item as the comparevalue.</summary>
    /// <param name="control">Assigned listBox.</param>
    public WinFormsSelectedItemState(ListBox control, object selectedItem)
      : this((ListControl)control, selectedItem, ControlType.LISTBOX) {
    }

    /// <summary>Creates a new SelectedItem state for a listcontrol.</summary>
    /// <param name="control">Assigned ListControl.</param>
    /// <param name="selectedItem">Compare value.</param>
    protected WinFormsSelectedItemState(ListControl control, object selectedItem, ControlType t) : base(control) {
      _controlType = t;
      _listControl = control;
      _selectedItem = selectedItem;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(control, "SelectedIndexChanged", new EventHandler(HandleSelectedIndexChange));
    }

    /// <summary>Set the compare value to change state between enabled and disabled.</summary>
    public object CompareContent {
      set {
        _selectedItem = value;
        CheckStateChange();
      }
    }

    public override void UpdateCompareFromSource() {
      switch (_controlType) {
        case ControlType.COMBOBOX:
          _selectedItem = ((ComboBox)_listControl).SelectedItem;
          break;
        case ControlType.LISTBOX:
          _selectedItem = ((ListBox)_listControl).SelectedItem;
          break;
        default :
          break;
      }
      CheckStateChange();
    }

    public override void UpdateControlFromState() {
      switch (_controlType) {
        case ControlType.COMBOBOX:
          ((ComboBox)_listControl).SelectedItem = _selectedItem;
          break;
        case ControlType.LISTBOX:
          ((ListBox)_listControl).SelectedItem = _selectedItem;
          break;
        default:
          break;
      }
    }

    protected override bool InternalState {
      get {
        switch (_controlType) {
          case ControlType.COMBOBOX:
            return object.Equals(_selectedItem, ((ComboBox)_listControl).SelectedItem);
          case ControlType.LISTBOX:
            return ((ListBox)_listControl).SelectedItems.Contains(_selectedItem);
          default:
            throw new InvalidOperationException("WinFormsSelectedItemState has incorrect value for ControlType!");
        }
      }
    }

    protected override void SetReason() {
      ChangeReasonInternal = _listControl;
    }

    /// <summary>Handle changes of selected index.</summary>
    protected virtual void HandleSelectedIndexChange(object sender, EventArgs args) {
      CheckStateChange();
    }
  }
}
