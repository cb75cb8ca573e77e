using System;
using UnityEngine;

/// <summary>
/// Settings shared between scenes: the music object, the ball the claw holds and whether the
/// claw is sliding.
/// </summary>
[Serializable]
public class Options : MonoBehaviour
{
	[NonSerialized]
	public static GameObject bgm;

	[NonSerialized]
	public static GameObject selectedBall;

	[NonSerialized]
	public static bool sliding;
}
