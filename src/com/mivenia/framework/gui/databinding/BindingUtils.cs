using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using com.mivenia.framework.gui.databinding.interfaces;
namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Some functions that may be useful when dealing with bindings
	/// </summary>
	public static class BindingUtils
	{
		static readonly Dictionary<Type, string> _defaultBindingProperties = new Dictionary<Type, string>();

		/// <summary>
		/// Checks wether a given Binding is the primary / default binding for the bound control
		/// </summary>
		/// <param name="binding"></param>
		/// <returns>True if this is the primary binding for the control</returns>
		public static bool IsPrimaryBinding(IDataBinding binding)
		{
			return IsPrimaryBinding(binding.Control, binding.ControlProperty);
		}

		public static bool IsPrimaryBinding(Binding binding)
		{
			return IsPrimaryBinding(binding.Control, binding.PropertyName);
		}

		/// <summary>
		/// Resolves the datasource for any nested BindingSource instance
		/// </summary>
		/// <param name="binding"></param>
		/// <returns></returns>
		/// <seealso cref="System.Windows.Forms.BindingSource.DataSource"/>
		public static object ResolvedDataSource(Binding binding)
		{
			var ds = binding.DataSource;
			while (ds != null && ds is BindingSource)
				ds = ((BindingSource)ds).DataSource;
			if (ds is Type)
				ds = null; // Types are not binding sources
			return ds;
		}

		/// <summary>
		/// Checks wether a given Binding is the primary / default binding for the bound control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="controlProperty"></param>
		/// <returns>True if this is the primary binding for the control</returns>
		public static bool IsPrimaryBinding(Control control, string controlProperty)
		{
			if (control == null)
				return false;
			if (control.DataBindings.Count == 1)
				return true;
			var propertyName = GetDefaultBindingProperty(control.GetType());
			return propertyName != null && propertyName == controlProperty;
		}

		static string GetDefaultBindingProperty(Type controlType)
		{
			string propertyName;
			if(!_defaultBindingProperties.TryGetValue(controlType, out propertyName))
			{
				propertyName = null;
				object[] attrs = controlType.GetCustomAttributes(typeof(DefaultBindingPropertyAttribute), true);
				if (attrs.Length > 0)
				{
					DefaultBindingPropertyAttribute defAttr = attrs[0] as DefaultBindingPropertyAttribute;
					if (defAttr != null)
						propertyName = defAttr.Name;
				}
				_defaultBindingProperties.Add(controlType, propertyName);
			}
			return propertyName;
		}
	}
}
