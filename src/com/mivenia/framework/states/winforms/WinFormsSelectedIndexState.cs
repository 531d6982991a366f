using System;
using System.ComponentModel;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>State indicating, whether the selected index of a control is equal to a certain index.
  /// The state is enabled, if the selected index of the control equals the compare value. It is disabled,
  /// otherwise: <code>isEnabled() = (control.SelectedIndex == compareValue)</code></summary>
  public class WinFormsSelectedIndexState : AbstractWinFormsChangeState {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsSelectedIndexState));
    public const int NO_SELECTION = -1;
    protected enum ControlType { COMBOBOX = 0, LISTBOX = 1, DATAGRID = 2 }

    private Int32 _selectedIndex;
    private readonly ListControl _listControl;
    private readonly DataGrid _gridControl;
    private readonly WinFormsSelectedIndexState.ControlType _controlType;
    private BindingManagerBase _bindingManager;

    /// <summary>Creates a new SelectedIndex state for a combobox, using the comparevalue <code>NO_SELECTION</code>.</summary>
    /// <param name="comboBox">Assigned combobox.</param>
    public WinFormsSelectedIndexState(ComboBox control) : this(control, NO_SELECTION) {
    }

    /// <summary>Creates a new SelectedIndex state for a combobox, using the comparevalue <code>index</code>.</summary>
    /// <param name="comboBox">Assigned combobox.</param>
    /// <param name="index">Compare value.</param>
    /// <exception cref="ArgumentException">If <code>index &lt; -1</code></exception>
    public WinFormsSelectedIndexState(ComboBox control, int index) : this((ListControl)control, index) {
      _controlType = ControlType.COMBOBOX;
    }

    /// <summary>Creates a new SelectedIndex state for a listbox, using the comparevalue <code>NO_SELECTION</code>.</summary>
    /// <param name="listbox">Assigned listBox.</param>
    public WinFormsSelectedIndexState(ListBox control) : this(control, NO_SELECTION) {
    }

    /// <summary>Creates a new SelectedIndex state for a listbox, using the comparevalue <code>index</code>.</summary>
    /// <param name="listbox">Assigned listBox.</param>
    /// <param name="index">Compare value.</param>
    /// <exception cref="ArgumentException">If <code>index &lt; -1</code></exception>
    public WinFormsSelectedIndexState(ListBox control, int index) : this((ListControl)control, index) {
      _controlType = ControlType.LISTBOX;
    }

    /// <summary>Creates a new SelectedIndex state for a datagrid, using the comparevalue <code>NO_SELECTION</code>.</summary>
    /// <param name="listbox">Assigned DataGrid.</param>
    public WinFormsSelectedIndexState(DataGrid control) : this(control, NO_SELECTION) {
    }

    /// <summary>Creates a new SelectedIndex state for a datagrid, using the comparevalue <code>index</code>.</summary>
    /// <param name="listbox">Assigned DataGrid.</param>
    /// <param name="index">Compare value.</param>
    /// <exception cref="ArgumentException">If <code>index &lt; -1</code></exception>
    public WinFormsSelectedIndexState(DataGrid control, int index) : base(control) {
      CheckIndex(index);
      _selectedIndex = index;
      _gridControl = control;
      _controlType = ControlType.DATAGRID;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(control, "DataSourceChanged", new EventHandler(HandleDataSourceChangedDG));
      UpdateBindingManager();
    }

    /// <summary>Creates a new SelectedIndex state for a ListControl, using the comparevalue <code>index</code>.</summary>
    /// <param name="listControl">Assigned ListControl.</param>
    /// <param name="index">Compare value.</param>
    protected WinFormsSelectedIndexState(ListControl control, int index) : base(control) {
      CheckIndex(index);
      _listControl = control;
      _selectedIndex = index;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(control, "SelectedIndexChanged", new EventHandler(HandleSelectedIndexChange));
    }

    /// <summary>Set the compare value to change state between enabled and disabled.</summary>
    /// <param name="index">The index to compare against the current selected index.</param>
    /// <exception cref="ArgumentException">If <code>index &lt; -1</code></exception>
    public int CompareContent {
      set {
        CheckIndex(value);
        _selectedIndex = value;
        CheckStateChange();
      }
    }

    public override void UpdateCompareFromSource() {
      _selectedIndex = _listControl.SelectedIndex;
      CheckStateChange();
    }

    public override void UpdateControlFromState() {
      _listControl.SelectedIndex = _selectedIndex;
    }

    protected override bool InternalState {
      get {
        switch (_controlType) {
          case ControlType.COMBOBOX:
            return (_selectedIndex == _listControl.SelectedIndex);
          case ControlType.LISTBOX:
            return ((ListBox)_listControl).SelectedIndices.Contains(_selectedIndex);
          case ControlType.DATAGRID:
            return (_selectedIndex == _gridControl.CurrentRowIndex);
          default:
            throw new InvalidOperationException();
        }
      }
    }

    protected override void SetReason() {
      if (_controlType == ControlType.DATAGRID) {
        ChangeReasonInternal = _gridControl;
      } else {
        ChangeReasonInternal = _listControl;
      }
    }

    /// <summary>Handle changes of selected index.</summary>
    protected virtual void HandleSelectedIndexChange(object sender, EventArgs args) {
      CheckStateChange();
    }

    /// <summary>Update BindingManager, recheck linkage to position change event. /// </summary>
    protected virtual void UpdateBindingManager() {
      BindingContext context = _gridControl.BindingContext;
      BindingManagerBase tmpBindingManager = null;
      if (context != null && _gridControl.DataSource != null) {
        tmpBindingManager = context[_gridControl.DataSource, _gridControl.DataMember];
      }
      if (!ReferenceEquals(_bindingManager, tmpBindingManager)) {
        if (_bindingManager != null) {
          TypeDescriptor.GetEvents(_bindingManager)["PositionChanged"].RemoveEventHandler(_bindingManager, new EventHandler(HandlePositionChanged));
        }
        if (tmpBindingManager != null) {
          TypeDescriptor.GetEvents(tmpBindingManager)["PositionChanged"].AddEventHandler(tmpBindingManager, new EventHandler(HandlePositionChanged));
        }
        _bindingManager = tmpBindingManager;
      }
    }

    /// <summary>Handle changes in the datasource to maintain linkage to dg position.</summary>
    protected virtual void HandleDataSourceChangedDG(object sender, EventArgs args) {
      CheckStateChange();
      UpdateBindingManager();
    }

    /// <summary>Dispatch PositionChanged events to stateAdapters.</summary>
    protected virtual void HandlePositionChanged(object sender, EventArgs args) {
      CheckStateChange();
    }

    protected void CheckIndex(int index) {
      if (index < NO_SELECTION) {
        throw new ArgumentException("Value for index smaller than " + NO_SELECTION);
      }
    }
  }
}
