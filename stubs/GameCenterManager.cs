// Stand-in for the Game Center plug-in (GameCenterManager): Init only logs that it started.
using UnityEngine;

public static class GameCenterManager
{
	public static void Init() => Debug.Log("Game Center: started");
}
