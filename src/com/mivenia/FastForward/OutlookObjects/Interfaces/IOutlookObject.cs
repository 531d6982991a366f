namespace com.mivenia.FastForward.OutlookObjects.Interfaces {
	public interface IOutlookObject {
		/// <summary>
		/// Bestimmt, ob das angegebene Object gleich diesem Objekt ist.
		/// </summary>
		/// <param name="obj">Object</param>
		/// <returns>True, wenn das Object gleich dem Vergleichsobject ist.</returns>
		bool Equals(object obj);

		/// <summary>
		/// Methode zum Vergleich zwischen alt und neu. Es wird nur auf die geladenen Objekte, also nicht
		/// auf die Id der Objekte geprüft.
		/// </summary>
		/// <param name="t">Neues Objekt</param>
		/// <returns>True, wenn das neue Objekt eine Veränderung zur alten darstellt.</returns>
		bool IsUpdate(object t);

		/// <summary>
		/// Singular-Name des Objektes
		/// </summary>
		string Singular {get;}

		/// <summary>
		/// Plural-Name des objektes
		/// </summary>
		string Plural { get;}

		/// <summary>
		/// Methode, die die Spaltenüberschriften zusammensucht.
		/// </summary>
		/// <returns>Array voller Spaltenüberschriften</returns>
		string[] GibSpalten();

		/// <summary>
		/// Items Array mit allen Informationen des Objektes.
		/// </summary>
		object[] Zeile {
			get;
		}

		/// <summary>
		/// Clonemethode zur Erzeugung eines neuen Objektes mit der selben Klasse.
		/// </summary>
		/// <param name="itemArray">Array mit Werten, die in das neue Objekt geschrieben werden sollen.</param>
		/// <returns></returns>
		IOutlookObject CreateInstance(object[] itemArray);
	}
}
