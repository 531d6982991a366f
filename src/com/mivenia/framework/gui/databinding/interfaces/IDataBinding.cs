using System;
using System.Windows.Forms;
namespace com.mivenia.framework.gui.databinding.interfaces
{
	/// <summary>
	/// ****Zitate -> System.Windows.Forms
	/// The Windows Forms data-binding architecture includes the following half-dozen core classes:
	///		Binding: A binding between a single property of a control, called the pro*erty, and a data source, such as a *****strong+(F+) DataSet, an IList implementation, or any class that has public properties.*****strong-(F+)
	///     BindingContext: A collection of Binding objects for a Windows Form or for a control on a Windows Form. Each Form object has a BindingContext object assigned to it by default, but you also can instantiate separate BindingContext objects for different controls on a form, and you can instantiate separate BindingContext objects for any objects that derive from the Control class.
	///     BindingManagerBase: A class that creates Binding objects for automatically binding a specified data source to a specified collection of Binding objects, and for managing currency among those bindings. The BindingManagerBase class is an abstract base class and must be inherited.
	///     *****strong+(F+) PropertyManager: A subclass of BindingManagerBase used to manage a simple binding, which is the binding of a single field in a single object. *****strong-(F+)
	///     CurrencyManager: A subclass of BindingManagerBase used to manage a list of objects, and that provides currency management for those lists. To most effectively manage currency, lists must implement the ICurrencyManagerProvider interface.
	///     CurrencyManagerProvider: A static class that provides a method for explicitly retrieving management services for a specified data source.
	/// 
	/// Data binding is accomplished by instantiating Binding objects for each data item to be presented and adding those objects to the Binding collection of a specified control. BindingContext objects track and manage the Binding objects added to the collection and also track and manage current position among the data items a bound control displays. CurrencyManager and PropertyManager objects associate Binding objects with the BindingContext object of the control to which the Binding objects have been added.
	/// 
	/// For details of how BindingContext, BindingManagerBase, and their associated classes work with single and complex data bindings, see the documentation for these classes.
	/// 
	/// If you are using a data binding mechanism in Visual C#, then you should examine the BindingNavigator class. The BindingNavigator class is compatible with BindingSource and Binding; provides navigational buttons; and has a user interface (UI) to this data binding with only a few lines of code.
	/// 
	/// It is possible to instantiate Binding objects outside of the Windows Forms data-binding architecture. You can subclass Binding to provide different formatting and parsing behaviors. Windows Forms provides a separate data-binding architecture for Web Forms.
	/// 
	/// ************
	/// the bemeening ones:
	///     - Binding is the join between *********the BindingSource (another element of windows forms)************ and the data
	///       it seems a Binding is created per control (i.e. per property of a control, like Text)
	///     - BindingSource is a wrapper to encapsulate BindingContext
	///     - PropertyManager is inferior to BindingSource and is thus NOT supported by this framework
	///     - CurrencyManager allows browsing in an object list (next/prev)
	///     
	/// ****************
	/// 
	/// Zitat...
	/// A Binding object has two ways to display data, formatted and unformatted. Formatting is enabled by default for simple Binding objects. The instructions in this section show you how to retrieve unformatted values, which are useful when debugging.
	///	
	/// ZB. http://msdn.microsoft.com/library/en-us/vbcon/html/vbconshowingdataexplicitlybinding.asp
	/// <OL>
	/// <LI> Add a text box to Form1.</LI>
	/// <LI> On the Debug menu, click Start to run the project.</LI>
	/// <LI> Press F11 to step into the project code.</LI>
	/// <LI> Click Text Box to collapse the nodes.</LI>
	/// <LI> Click the DataBindings (Custom) node to expand it.</LI>
	/// <LI> Double-click the Text node to view values.</LI>
	/// </OL>
	/// </summary>
	public interface IDataBinding
	{
		/// <summary>
		/// The actually bound Control
		/// </summary>
		Control Control { get; }

		/// <summary>
		/// The name of the bound property of the bound control.
		/// For example, "Text", "Checked"
		/// </summary>
		String ControlProperty { get; }

		/// <summary>
		/// The object holding the bound, for example, business object.
		/// </summary>
		object DataSource { get; }

		/// <summary>
		/// The name of the property of the DataSource which is bound, 
		/// for example, PensionContract.GrossAmount
		/// </summary>
		String DataSourceProperty { get; }
	}
}
