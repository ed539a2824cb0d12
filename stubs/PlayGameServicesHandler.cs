// Stand-in for the game's sign-in service: nobody signs in here, so IsSignedIn is always false and
// the sign-in event is never raised.
using System;

public class PlayGameServicesHandler
{
	public static PlayGameServicesHandler Instance = new PlayGameServicesHandler();

	public static event Action<bool> PlayGamesSignInEvent;

	public bool IsSignedIn()
	{
		return false;
	}
}
