using System.Windows.Forms;

namespace com.mivenia.framework.gui.command {
	/// <summary>
	/// Command adapter for tool strip and menu items.
	/// </summary>
	public class ToolStripItemCommandAdapter : CommandAdapter {
		protected override void SetEnabled(bool enabled) {
			((ToolStripItem)Invoker).Enabled = enabled;
		}

		protected override void SetVisible(bool visible) {
			((ToolStripItem)Invoker).Visible = visible;
		}
	}
}
