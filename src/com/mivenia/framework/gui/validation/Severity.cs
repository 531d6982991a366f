using System.ComponentModel;

namespace com.mivenia.framework.gui.validation {
	#region Severity-Auflistung und verwandtes

	/// <summary>
	/// Auflistung der Fehlerbloecke
	/// </summary>
	[TypeConverter(typeof(SeverityTypeConverter))]
	public enum Severity {
		None,
		/// <summary>Keine Konsequenzen, wird bei der Zaehlung der Hinweisprüfungen auf dem Dialog beruecksichtigt.</summary>
		Information,
		/// <summary>Unbeachtlich im Sinne von Konsequenzen fuer Vorgaenge.</summary>
		Warning,
		/// <summary>Akut, sofortige Abhilfe. Betreffende Vorgaenge werden sofort ausgesetzt und ggf. rueckabgewickelt.</summary>
		Error
	}

	#endregion Severity

}
