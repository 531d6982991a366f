namespace com.mivenia.FastForward
{
	/// <summary>
	/// Label keys of the program's messages (each value is its member name).
	/// </summary>
	public static class ResourceLookup
	{
		public const string Common_DemoVersionTitle = "Common_DemoVersionTitle";
		public const string Common_DemoVersionLines1_2 = "Common_DemoVersionLines1_2";
		public const string Common_DemoVersionLines3 = "Common_DemoVersionLines3";
		public const string Common_DemoVersionLines4 = "Common_DemoVersionLines4";
		public const string Warning_WithoutLicence_Title = "Warning_WithoutLicence_Title";
		public const string Warning_WithoutLicence_Line1_2 = "Warning_WithoutLicence_Line1_2";
	}
}
