using System;
using System.Windows.Forms;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.states.winforms {
  /// <summary>Adapter for exchanging the Visible proporty of WinForms Controls.  Accepts only
  /// <code>System.Boolean</code> as enabled state, accepts only instances of <code>System.Windows.Forms.Control</code>
  /// as target.</summary>
  public class WinFormsVisibleAdapter : AbstractStateAdapter {

    private static readonly ILog _logger = LogManager.GetLogger(typeof(WinFormsVisibleAdapter));

    /// <summary>Create a new WinFormsVisibleAdapter. The state is stored by a weak reference. All targets for state changes
    /// have to be added using the addTarget() method. The targets are also stored by weak references. After all, the
    /// adapter MUST be added to a state using State.Add( StateAdapter ), so it can receive State-Notifications.
    /// </summary>
    public WinFormsVisibleAdapter() { }

    public WinFormsVisibleAdapter(IState state) : base(state) { }

    /// <seealso cref="AbstractStateAdapter.AdjustInitialState"/>
    protected override void AdjustInitialState(Object target, Boolean enabled) {
      ProcessStateChange(target, enabled);
    }

    /// <seealso cref="AbstractStateAdapter.HandleStateChange"/>
    protected override void ProcessStateChange(Object target, Boolean visible) {
      if (!(target is Control)) {
        throw new ArgumentException("target must be an instance of System.Windows.Forms.Control: " + target, "target");
      }
      ((Control)target).Visible = visible;
    }
  }
}
