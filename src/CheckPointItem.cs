/*
 * An item that carries a checkpoint's type, a bonus (default 200) and a time that code sets
 * instead of the Inspector.
 */
using UnityEngine;

public class CheckPointItem : ItemBase
{
	[HideInInspector]
	public float CheckpointTime;
    public float CheckpointBonus =200; 

    public CheckpointItemType ItemType = CheckpointItemType.Checkpoint;

}
