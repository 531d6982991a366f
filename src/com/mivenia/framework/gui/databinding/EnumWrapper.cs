using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using com.mivenia.framework.gui.ressource.interfaces;
using com.mivenia.framework.gui.ressource;
using com.mivenia.framework.gui.service;
using com.mivenia.framework.gui.databinding.interfaces;
namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// Abstract base class to use for adding types for having .NET 2 code make use of the GUI controls.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class EnumWrapper<T> : IEnumWrapper
	{
		protected static readonly bool IsRunningInDesigner =  System.Windows.Forms.Application.ExecutablePath.ToLower().IndexOf(Resources.BindingInterfacesResources.IsRunningInDesignerMode) >= 0;

		#region instance values

		protected Dictionary<T, String> _DisplayNames; // what is shown to the user  T -> TDisplay
		protected Dictionary<String, String> _EnumNames; // how it is known to .NET   TDisplay -> TName
		protected T _enumValue;

		#endregion

		protected EnumWrapper() : base()
		{
		}

		public String[] DisplayNames
		{
			get
			{
				FillDisplayNames();
				List<String> lstNames = new List<String>();
				foreach (String s in _DisplayNames.Values)				
				{
					lstNames.Add(s);
				}
				return lstNames.ToArray();
			}
		}

		public object EnumValue
		{
			get
			{
				return Value;
			}
			set
			{
				_enumValue = (T)value;
			}
		}

		/// <summary>
		/// The enum value as the type T that you inherited from
		/// </summary>
		public T Value
		{
			get
			{
				return _enumValue;
			}
			set
			{
				_enumValue = value;
			}
		}

		/// <summary>
		/// The current value in _enumValue as it is localized
		/// </summary>
		public String DisplayName
		{
			get
			{
				return EnumString2DisplayName(_enumValue.ToString());
			}
		}

		public String Text
		{
			get
			{
				return _enumValue.ToString();
			}
			set
			{
				if ((value != null) && (value.Length > 0))
				{
					FillDisplayNames();
					String s = value;
					if (!IsEnumNameFormat(s))
						s = DisplayName2EnumString(s);
				
					T t = (T)Enum.Parse(typeof(T), s);
					_enumValue = t;
				}
			}
		}
		#region Utility methods

		public void ChangeLanguage()
		{
			//Flush 'Cached' language values
			_DisplayNames = null;
			_EnumNames = null;
			FillDisplayNames(); // will do the rest for us...
		}

		//method for debugging purposes.
		public override string ToString()
		{
			return Text;
		}


		#region Converters

		public bool IsEnumNameFormat(String name)
		{
			FillDisplayNames();
			foreach (String s in _EnumNames.Values)
			{
				if (s.Equals(name))
					return true;
			}
			return false;
		}
		

		public String DisplayName2EnumString(String displayName)
		{
			//make sure internal dictionary is set up / up to date
			if (displayName == null || displayName.Length == 0)
				return Resources.BindingInterfacesResources.Empty;
			FillDisplayNames();
			return _EnumNames[displayName];
		}

		/// <summary>
		/// Returns the localized display name of the supplied enum <em>name</em>
		/// </summary>
		public String EnumString2DisplayName(String enumString)
		{
			if (enumString == null || enumString.Length == 0)
				return Resources.BindingInterfacesResources.Empty;
			FillDisplayNames();
			T t = (T)Enum.Parse(typeof(T), enumString);
			return _DisplayNames[t];

		}

		private void FillDisplayNames()
		{
			if (_DisplayNames == null)
			{
				_DisplayNames = new Dictionary<T, string>();
				_EnumNames = new Dictionary<string, string>();
				foreach (String sEnum in Enum.GetNames(typeof(T)))
				{
					T t = (T)Enum.Parse(typeof(T), sEnum);
					String sDisp = GetDisplayNameFromEnum(t);
					_DisplayNames[t] = sDisp;
					_EnumNames[sDisp] = sEnum;
				}
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Returns the Type of the Enum for our localized representation.
		/// </summary>
		public Type EnumType
		{
			get { return typeof(T); }
		}

		#region display names

		/// <summary>
		/// Returns a string that is used by the GUI to represent the given object.
		/// The returned string should be localized, thus e.g. be taken from a resource!
		/// </summary>
		public String GetDisplayNameFromEnum(T enumName)
		{
			//We just return the enum name in design mode to improve performance and
			//to support functionality when the framework is not referenced... #Issue158
			if (IsRunningInDesigner)
				return enumName.ToString();

			var resMgr = DialogManagerBase.Instanz.GetRootService<IResourceManager>();
			return resMgr.GetLabel(enumName.ToString());
		}

		#endregion
	}
}
