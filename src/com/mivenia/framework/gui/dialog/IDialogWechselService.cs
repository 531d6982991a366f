using com.mivenia.framework.gui.service;

namespace com.mivenia.framework.gui.dialog {
	/// <summary>
	/// Schnittstellenbeschreibung für einen Dialogwechsel-Service im ApplicationManager.
	/// 
	/// Der Service wäre geeignet für die Bereitstellung im ApplicationManager, da ggf. mehrere Dialogboxen
	/// auf einen Dialogwechsel reagieren sollen bzw. dementsprechend handeln müssen. 
	/// 
	/// Wichtige Information:
	/// Für die Verwendung dieses Services müssen die DialogNamen von den Application- im Vorfeld bekannt gemacht werden.
	/// Die Zuordnung vom jeweiligen DialogName auf einen MDI-Child (Form) der Applikation übernimmt diese selbst. 
	/// Um diese Zuordnung sicherzustellen ist in der Form-Instanz des MDI-Childs jeweils die Property DialogName zu setzen.
	/// </summary>
	public interface IDialogWechselService: IApplicationService {
		/// <summary>
		/// Anfordern eines Dialogwechsels (zum dialogName)
		/// </summary>
		/// <param name="DialogName"></param>
		/// <returns></returns>
		bool Dialogwechsel(string DialogName);
		
		/// <summary>
		/// Anfordern eines Dialogwechsels zum dialogName
		/// mit Focus hinter Control controlToFocus (Name des controls).
		/// </summary>
		/// <param name="dialogName">das Ziel</param>
		/// <param name="controlToFocus">das control im Dialog</param>
		/// <returns></returns>
		bool Dialogwechsel(string dialogName, string controlToFocus);
	}
}
