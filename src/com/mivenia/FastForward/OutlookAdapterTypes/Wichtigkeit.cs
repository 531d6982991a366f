namespace com.mivenia.FastForward.OutlookAdapterTypes {
	public enum Wichtigkeit {
		Alle = 0, // Note: System.Windows.Forms.BindingSource.Find() funktioniert nicht korrekt wenn der erste Controlwert null ist
		Gering = 1,
		Normal = 2,
		Hoch = 3
	}
}
