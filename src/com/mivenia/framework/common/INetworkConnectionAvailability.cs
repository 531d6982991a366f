namespace com.mivenia.framework.common {
	#region Public Events

	public delegate void OnlineStateChanged(bool bIsOnline);

	#endregion

	/// <summary>
	/// Dieses Interface ist fuer das Service NetworkConnectionAvailability des ApplicationManager gedacht
	/// Objekte aus der Anwendung, die auf online/offline-Zustaende reagieren sollen, können dieses Interface implementieren
	/// und bei Statusaenderungen von diesem Service benachrichtigt werden.
	/// Voraussetzung dafuer ist, dass dieses Objekt sich per ApplicationManager-Service 'NetworkConnectionAvailability' anmelden muß.
	/// Nach dem Anmelden wird der aktuelle Onlinestatus uebergeben, danach erfolgt bei jeder Aenderung ein Event.
	/// </summary>
	public interface INetworkConnectionAvailability {
		/// <summary>
		/// Aktueller Onlinestatus
		/// </summary>
		bool IsOnline {
			get;
			set;
		}

		/// <summary>
		/// Ereignis, das bei Statusaenderungen geschossen wird
		/// </summary>
		event OnlineStateChanged OnlineStateChangedEvent;
	}
}
