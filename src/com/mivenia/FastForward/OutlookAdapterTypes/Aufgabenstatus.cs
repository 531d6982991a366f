namespace com.mivenia.FastForward.OutlookAdapterTypes {
	public enum Aufgabenstatus {
		Alle = 0, // Note: System.Windows.Forms.BindingSource.Find() funktioniert nicht korrekt wenn der erste Controlwert null ist
		NichtGestartet = 1,
		Wartend = 2,
		InArbeit = 3,
		Abgeschlossen = 4,
		Abgebrochen = 5
	}
}
