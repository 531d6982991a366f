using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// Where an export goes: only shown, or stored in the export folder.
	/// </summary>
	public class DateiablageType : EnumWrapper<DateiablageType.Dateiablage>
	{
		public enum Dateiablage
		{
			Dateiablage_Nur_Anzeigen,
			Dateiablage_Ordner
		}

		public DateiablageType()
		{
			Value = Dateiablage.Dateiablage_Nur_Anzeigen;
		}
	}
}
