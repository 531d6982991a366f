using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// Which changed Outlook items an export takes: all, or those changed in the chosen period.
	/// </summary>
	public class AenderungsZeitraumType : EnumWrapper<AenderungsZeitraumType.AenderungsZeitraum>
	{
		public enum AenderungsZeitraum
		{
			AenderungsZeitraum_Alle,
			AenderungsZeitraum_Objekte_von_Heute,
			AenderungsZeitraum_Objekte_aus_letzter_Woche,
			AenderungsZeitraum_Objekte_aus_letztem_Monat,
			AenderungsZeitraum_Objekte_seit_dem_letzten_Export
		}

		public AenderungsZeitraumType()
		{
			Value = AenderungsZeitraum.AenderungsZeitraum_Alle;
		}
	}
}
