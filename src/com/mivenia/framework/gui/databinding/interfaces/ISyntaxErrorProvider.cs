namespace com.mivenia.framework.gui.databinding.interfaces {
	/// <summary>
	/// Syntax Error Provider ist wichtig, falls eine Datenbindung syntaktische Fehler hat. Diese sind noch nicht allgemein
	/// valResource.ResourceErrorMessages geworden, da eine Fehlerkonstantenkonventionsdefinition fehlt, die von den Standardfehler ParseError
	/// etc. unterschieden wird.
	/// </summary>
	public interface ISyntaxErrorProvider {
		bool HasSyntaxError {
			get;
		}

		string SyntaxErrorMessage {
			get;
		}

		void ResetSyntaxError();
	}
}
