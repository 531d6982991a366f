using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// The status of the tasks an export takes; Alle means no filter.
	/// </summary>
	public class AufgabenstatusType : EnumWrapper<AufgabenstatusType.Aufgabenstatus>
	{
		public enum Aufgabenstatus
		{
			Aufgabenstatus_Alle,
			Aufgabenstatus_NichtGestartet,
			Aufgabenstatus_Wartend,
			Aufgabenstatus_InArbeit,
			Aufgabenstatus_Abgeschlossen,
			Aufgabenstatus_Abgebrochen
		}

		public AufgabenstatusType()
		{
			Value = Aufgabenstatus.Aufgabenstatus_Alle;
		}
	}
}
