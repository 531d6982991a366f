namespace com.mivenia.FastForward.Resources
{
	/// <summary>
	/// Label keys of the batch export's object selection (each value is its member name).
	/// </summary>
	public static class LanguageValues
	{
		public const string Lng_exportObjekte_groupObjects = "Lng_exportObjekte_groupObjects";
		public const string Lng_exportObjekte_aufgaben = "Lng_exportObjekte_aufgaben";
		public const string Lng_exportObjekte_emails = "Lng_exportObjekte_emails";
		public const string Lng_exportObjekte_kontakte = "Lng_exportObjekte_kontakte";
		public const string Lng_exportObjekte_notizen = "Lng_exportObjekte_notizen";
		public const string Lng_exportObjekte_termine_serien = "Lng_exportObjekte_termine_serien";
		public const string Lng_exportObjekte_termine = "Lng_exportObjekte_termine";
	}
}
