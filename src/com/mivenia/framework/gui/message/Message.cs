using System.ComponentModel;

namespace com.mivenia.framework.gui.message{
	/// <summary>
	/// Definiert das Ergebnis nach Schliessen der MessageBox
	/// </summary>
	[TypeConverter( typeof( MessageResultTypeConverter ) )]
	public enum MessageResult{
		OK,Cancel,Yes,No
	};
	
  /// <summary>
	/// Unterstützte Typen der MessageBox:
	/// Meldung = Meldung, die nur zur Kenntnis genommen werden soll
	/// Frage = Entscheidung muss getroffen werden
	/// </summary>
	public enum MessageType{
		Message,Question
	};
}
