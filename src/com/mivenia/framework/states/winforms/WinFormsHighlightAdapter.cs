/*
 * Sets a WinForms control's ForeColor from a boolean state, using the highlight color when the
 * state is enabled and the default color otherwise. The base adapter supplies the state, and
 * changing either color hands control back to it through HandleStateChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>Adapter for exchanging the ForeColor of WinForms Controls.</summary>
  public class WinFormsHighlightAdapter : AbstractStateAdapter {
    private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsHighlightAdapter));

    private Color _defaultColor;
    private Color _highlightColor;

    public WinFormsHighlightAdapter(IState state, Color defaultCol, Color highlightCol)
      : base(state) {
      _defaultColor = defaultCol;
      _highlightColor = highlightCol;
    }

    /// <summary>
    /// Passes a null state to the base and uses black and red as the colors.
    /// </summary>
    public WinFormsHighlightAdapter() :
    this(null, Color.Black, Color.Red) {
    }

    public WinFormsHighlightAdapter(IState state) :
    this(state, Color.Black, Color.Red) {
    }

    /// <summary>Get or set color, if state is enabled.</summary>
    public Color DefaultColor {
      get { return _defaultColor; }
      set {
        _defaultColor = value;
        // Null sender and arguments are passed so the base handler can reapply colors after a
        // change.
        HandleStateChange(null, null);
      }
    }

    /// <summary>Get or set alternate color.</summary>
    public Color HighlightColor {
      get { return _highlightColor; }
      set {
        _highlightColor = value;
        HandleStateChange(null, null);
      }
    }

    /// <summary>
    /// Initial setup reuses the same color mapping as later state changes.
    /// </summary>
    protected override void AdjustInitialState(object target, bool enabled) {
      ProcessStateChange(target, enabled);
    }

    protected override void ProcessStateChange(object target, bool enabled) {
      // Any non-Control target, including null, raises ArgumentException.
      if (target is Control) {
        Control ctl = (Control)target;
        if (enabled) {
          ctl.ForeColor = _highlightColor;
        } else {
          ctl.ForeColor = _defaultColor;
        }
      } else {
        throw new ArgumentException("target must be an instance of System.Windows.Forms.Control: " + target, "target");
      }
    }
  }
}
