using System;
using UnityEngine;

/// <summary>
/// Counts the cakes placed in the special rows of a round; MainScript clears it at the start.
/// </summary>
[Serializable]
public class InsSpecialCubes : MonoBehaviour
{
	[NonSerialized]
	public static int cakeCount;
}
