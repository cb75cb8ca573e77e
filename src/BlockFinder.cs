using System;
using UnityEngine;

/// <summary>
/// One of the four trigger boxes under CHARA's colliderHolder: whichOne 1 right, 2 left, 3 up and
/// 4 down. It keeps the matching MainScript neighbour on the block it touches, and empties it
/// when that block leaves.
/// </summary>
[Serializable]
public class BlockFinder : MonoBehaviour
{
	public int whichOne;

	public virtual void OnTriggerStay(Collider collision)
	{
		// Triggers, blocks already gone (layer 11) and water or lava (layer 16) are no neighbours.
		if (!collision.isTrigger && collision.gameObject.layer != 11 && collision.gameObject.layer != 16)
		{
			SetBlock(collision.gameObject);
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		if (GetBlock() == collision.gameObject)
		{
			SetBlock(null);
		}
	}

	public virtual GameObject GetBlock()
	{
		return whichOne == 1 ? MainScript.rightBlock : whichOne == 2 ? MainScript.leftBlock : whichOne == 3 ? MainScript.upBlock : MainScript.downBlock;
	}

	public virtual void SetBlock(GameObject block)
	{
		if (whichOne == 1)
			MainScript.rightBlock = block;
		if (whichOne == 2)
			MainScript.leftBlock = block;
		if (whichOne == 3)
			MainScript.upBlock = block;
		if (whichOne == 4)
			MainScript.downBlock = block;
	}
}
