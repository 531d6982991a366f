namespace com.mivenia.framework.gui.databinding.Resources
{
	/// <summary>
	/// Fixed strings of the enum binding controls.
	/// </summary>
	public static class BindingInterfacesResources
	{
		/// <summary>Part of the executable path when running in the Visual Studio designer.</summary>
		public const string IsRunningInDesignerMode = "devenv.exe";

		public const string Empty = "";

		/// <summary>Internal value of an enum radio group before its first value.</summary>
		public const string DefaultInternalValue = "";

		/// <summary>Argument name for the range check of the selected index.</summary>
		public const string SelectedIndex = "SelectedIndex";
	}
}
