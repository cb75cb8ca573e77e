// Stand-in for the Google Play sign-in service plug-in (GooglePlayConnection): connect signs the
// player in at once. No service is reached.
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED, STATE_CONNECTED
}

public class GooglePlayConnection
{
	public static GPConnectionState state;
	public static GooglePlayConnection instance { get; } = new GooglePlayConnection();

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Google Play: signed in");
	}
}
