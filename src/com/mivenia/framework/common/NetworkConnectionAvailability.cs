namespace com.mivenia.framework.common
{
	using System.Net.NetworkInformation;

	/// <summary>
	/// Tells whether a network is there; starts from the machine's network state and raises
	/// <see cref="OnlineStateChangedEvent"/> on every change.
	/// </summary>
	public class NetworkConnectionAvailability : INetworkConnectionAvailability
	{
		private bool _isOnline = NetworkInterface.GetIsNetworkAvailable();

		public event OnlineStateChanged OnlineStateChangedEvent;

		public NetworkConnectionAvailability()
		{
			NetworkChange.NetworkAvailabilityChanged += delegate(object sender, NetworkAvailabilityEventArgs e) { IsOnline = e.IsAvailable; };
		}

		public bool IsOnline
		{
			get { return _isOnline; }
			set
			{
				if (_isOnline != value)
				{
					_isOnline = value;
					if (OnlineStateChangedEvent != null)
					{
						OnlineStateChangedEvent(value);
					}
				}
			}
		}
	}
}
