using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>State indicating, whether the text proporty of a control equals a certain text.
  /// The state is enabled, if the text proporty of the control equals the compare value. It is disabled,
  /// otherwise: <code>isEnabled() = equals(compareValue, trim(control.Text))</code></summary>
  public class WinFormsTextState : AbstractWinFormsChangeState {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsTextState));

    /// <summary>Flags to indicate, which parts of the text proporty should be trimmed before a comparison.</summary>
    public enum Trimming { None = 0, Start = 1, End = 2, StartAndEnd = 3 }

    private String _content;
    private readonly Control _control;
    private Trimming _trim;

    /// <summary>Create a new Text state, using an empty string as the compare value.</summary>
    /// <param name="control">Assigned Control.</param>
    public WinFormsTextState(Control control) : this(control, "") {
    }

    /// <summary>Create a new Text state, using the content as the compare value.</summary>
    /// <param name="control">Assigned Control.</param>
    /// <param name="content">Compare string.</param>
    /// <exception cref="ArgumentNullException">If <code>content==null</code>.</exception>
    public WinFormsTextState(Control control, String content) : base(control) {
      if (content == null) {
        throw new ArgumentNullException("Content may not be null.");
      }
      _control = control;
      _content = content;
      IsEnabledInternal = InternalState;
      SubscribeToEvent(control, "TextChanged", new EventHandler(HandleTextChange));
    }

    /// <summary>Set the compare content to change state between enabled and disabled.</summary>
    /// <exception cref="ArgumentNullException">When set to null.</exception>
    public String CompareContent {
      set {
        if (value == null) {
          throw new ArgumentNullException("Content may not be null.");
        }
        _content = value;
        CheckStateChange();
      }
    }

    /// <summary>Get or set the trim mode to change the comparison between the compare view and the real view of the control.</summary>
    /// <seealso cref="WinFormsTextState.Trimming"/>    
    public Trimming TrimControlText {
      get { return _trim; }
      set { _trim = value; }
    }

    public override void UpdateCompareFromSource() {
      _content = GetTextFromControl();
      CheckStateChange();
    }

    public override void UpdateControlFromState() {
      if (_control is TextBox) {
        TextBox tb = (TextBox)_control;
        tb.Text = _content;
      } else {
        throw new Exception("Cannot set Text from state: " + _content + " - Not implemented for this Textbox");
      }
    } 

    protected override bool InternalState {
      get {
        String controlText = GetTextFromControl();
        if (_content.Length == 0) {
          return (controlText.Length == 0);
        }
        return _content.Equals(controlText);
      }
    }

    protected override void SetReason() {
      ChangeReasonInternal = _control;
    }

    /// <summary>Dispatch TextChanged event to stateAdapters.</summary>
    protected virtual void HandleTextChange(object sender, EventArgs args) {
      CheckStateChange();
    }

    /// <summary>Get the textproporty of the control as a trimmed string.</summary>
    protected virtual String GetTextFromControl() {
      String controlText = _control.Text;
      if (controlText == null || controlText.Length == 0) {
        return "";
      }
      switch (_trim) {
        case Trimming.None:
          return controlText;
        case Trimming.Start:
          return controlText.TrimStart();
        case Trimming.End:
          return controlText.TrimEnd();
        case Trimming.StartAndEnd:
          return controlText.Trim();
        default:
          // Won't ever happen.
          throw new InvalidOperationException();
      }
    }
  }
}
