using System;
using log4net;

namespace com.mivenia.framework.gui.databinding.interfaces {
	public interface IEnumWrapper {
		Type EnumType {
			get;
		}

		object EnumValue {
			get;
			set;
		}

		string[] DisplayNames {
			get;
		}

		string Text {
			get;	
			set;
		}

		/// <summary>
		/// Interne Methode, die bei Sprachwechsel aufgerufen wird, damit soll die DisplayNames-Property geändert werden
		/// </summary>
		void ChangeLanguage ();

		/// <summary>
		/// Method that tests if <code>name</code> is actually a valid
		/// enumeration string, that is, "enum.xxx". Return true if it is. 
		/// </summary>
		/// <param name="name">name to test</param>
		bool IsEnumNameFormat (string name);

		/// <summary>
		/// Returns the internal enum name corresponding to the displayed
		/// enum value.
		/// </summary>
		string DisplayName2EnumString(string displayname);
	
		/// <summary>
		/// Returns the displayed name corresponding to the given enum internal name.
		/// </summary>
		string EnumString2DisplayName(string enumString);
	}
}
