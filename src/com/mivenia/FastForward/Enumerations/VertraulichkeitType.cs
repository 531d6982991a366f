using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// The sensitivity of the items an export takes; Alle means no filter.
	/// </summary>
	public class VertraulichkeitType : EnumWrapper<VertraulichkeitType.Vertraulichkeit>
	{
		public enum Vertraulichkeit
		{
			Vertraulichkeit_Alle,
			Vertraulichkeit_Privat,
			Vertraulichkeit_Persoenlich,
			Vertraulichkeit_Vertraulich,
			Vertraulichkeit_Normal
		}

		public VertraulichkeitType()
		{
			Value = Vertraulichkeit.Vertraulichkeit_Alle;
		}
	}
}
