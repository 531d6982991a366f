namespace com.mivenia.framework.gui.databinding
{
	/// <summary>
	/// This class is used as a default Type for binding since VS WinForms seems to 
	/// throw when the Type cannot be determined...
	/// </summary>
	public class DefaultEnumType : EnumWrapper<DefaultEnumType.DefaultEnum>
	{
		public enum DefaultEnum
		{
			EnumA,
			EnumB,
		}
		public DefaultEnumType()
		{
			Value = DefaultEnum.EnumA;
		}
	}
}
