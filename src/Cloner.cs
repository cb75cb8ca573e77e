using System;
using UnityEngine;

/// <summary>
/// Publishes the plain cube that WaterBreak puts in place of a water or lava block.
/// </summary>
[Serializable]
public class Cloner : MonoBehaviour
{
	public GameObject regularCube;

	[NonSerialized]
	public static GameObject regularCuber;

	public virtual void Start()
	{
		regularCuber = regularCube;
	}
}
