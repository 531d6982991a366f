using System.Windows.Forms;
using com.mivenia.framework.gui.databinding.interfaces;
namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Wraps a given binding for access from outside, foremost during Validation
	/// </summary>
	internal class BindingInfo : IDataBinding
	{
		//======== private attributes ========//
		readonly Binding _orig;

		//======== ctors ========//
		public BindingInfo(Binding orig)
		{
			_orig = orig;
		}

		//======== properties ========//

		#region IDataBinding Members
		
		/// <summary>
		/// The actually bound Control
		/// </summary>
		public Control Control
		{
			get
			{
				return _orig.Control;
			}
		}

		/// <summary>
		/// The name of the bound property of the bound control.
		/// For example, "Text", "Checked"
		/// </summary>
		public string ControlProperty
		{
			get
			{
				return _orig.PropertyName;
			}
		}

		/// <summary>
		/// The object holding the bound, for example, business object.
		/// </summary>
		public object DataSource
		{
			get
			{
				return _orig.DataSource;
			}
		}

		/// <summary>
		/// The name of the property of the DataSource which is bound, 
		/// for example, PensionContract.GrossAmount
		/// </summary>
		public string DataSourceProperty
		{
			get
			{
				return _orig.BindingMemberInfo.BindingMember;
			}
		}

		#endregion
	}
}
