using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {

  /// <summary>State indicating, whether a TextBox is read only.</summary>
  public class WinFormsTextBoxReadOnlyState : AbstractWinFormsState {
    private readonly TextBoxBase _textBox;

    /// <summary>Create a new read only state for a TextBox.</summary>
    /// <param name="textBox">Assigned TextBox.</param>
    public WinFormsTextBoxReadOnlyState(TextBoxBase textBox) : base(textBox) {
      _textBox = textBox;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(_textBox, "ReadOnlyChanged", new EventHandler(HandleReadOnlyChange));
    }


    protected override bool InternalState {
      get {
        return (_textBox.ReadOnly);
      }
    }

    protected override void SetReason() {
      ChangeReasonInternal = _textBox;
    }

    /// <summary>Dispatch ReadOnlyChanged event to stateAdapters.</summary>
    protected virtual void HandleReadOnlyChange(object sender, EventArgs args) {
      CheckStateChange();
    }
  }
}
