using UnityEngine;

/// <summary>
/// Pooled pickup; its flags say whether it bobs and spins.
/// </summary>
public class Collectible : World
{
	protected bool moveYFlag;
	protected bool rotYFlag;

	public void MoveYFlag(bool bFlag)
	{
		moveYFlag = bFlag;
	}

	public void RotateYFlag(bool bFlag)
	{
		rotYFlag = bFlag;
	}
}
