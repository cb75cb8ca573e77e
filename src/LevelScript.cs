using System;
using UnityEngine;

/// <summary>
/// Holds the best score of the round, handed on by MainScript.
/// </summary>
[Serializable]
public class LevelScript : MonoBehaviour
{
	[NonSerialized]
	public static int passedScore;
}
