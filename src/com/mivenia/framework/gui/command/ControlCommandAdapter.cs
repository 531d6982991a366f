using System.Windows.Forms;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Command adapter for controls (buttons etc.).
	/// </summary>
	public class ControlCommandAdapter : CommandAdapter {
		protected override void SetEnabled(bool enabled) {
			((Control)Invoker).Enabled = enabled;
		}

		protected override void SetVisible(bool visible) {
			((Control)Invoker).Visible = visible;
		}
	}
}
