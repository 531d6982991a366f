/*
 * Declares two language-change delegates, an ISOCode enum of five language codes, and a resource
 * manager that maps resource keys to labels and back, converts between codes and strings, and
 * raises both events.
 */
namespace com.mivenia.framework.gui.ressource.interfaces {
	#region public delegates

	public delegate void LanguageChanged();
	public delegate void LanguageChangeFinished();

	#endregion

	/// <summary>
	/// en is 0, so en is the default ISOCode value.
	/// </summary>
	public enum ISOCode {
		en, de, es, fr, it
	}

	public interface IResourceManager  {
		string GetLabel(string resourceKey);

		string GetRessourceID(string label);

		ISOCode Language { get; set; }

		string ISOCode2String(ISOCode code);
		ISOCode String2ISOCode(string languageCode);

		event LanguageChanged LanguageChangedEvent;
		event LanguageChangeFinished LanguageChangeFinishedEvent;
	}
}
