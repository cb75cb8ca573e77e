using System;
using UnityEngine;

/// <summary>
/// Water flags read by MainScript and WaterBreak: killGravity holds a fall at -0.75, killGravity2
/// at -0.1, and waterCount counts the water that is active.
/// </summary>
[Serializable]
public class WaterPhysics : MonoBehaviour
{
	[NonSerialized]
	public static bool killGravity;

	[NonSerialized]
	public static bool killGravity2;

	[NonSerialized]
	public static int waterCount;
}
