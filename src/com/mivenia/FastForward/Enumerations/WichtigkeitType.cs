using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// The importance of the items an export takes; Alle means no filter.
	/// </summary>
	public class WichtigkeitType : EnumWrapper<WichtigkeitType.Wichtigkeit>
	{
		public enum Wichtigkeit
		{
			Wichtigkeit_Alle,
			Wichtigkeit_Gering,
			Wichtigkeit_Normal,
			Wichtigkeit_Hoch
		}

		public WichtigkeitType()
		{
			Value = Wichtigkeit.Wichtigkeit_Alle;
		}
	}
}
