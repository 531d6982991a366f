using System.Windows.Forms;

namespace com.mivenia.framework.gui.databinding.interfaces {
	public interface IDataBinding {
		Control Control { get; }
		string ControlProperty { get; }
		object DataSource { get; }
		string DataSourceProperty { get; }
	}
}
