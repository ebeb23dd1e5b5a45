/*
 * Each update pins this background to the camera's x and y and keeps it 680 units further along z.
 */
using UnityEngine;

public class IceBackground : World
{
	public static float posX;
	
	public override void ProcessInUpdate()
	{
		Background();
	}
	
	void Background()
	{
		pos = mTrans.position;
		// Read before the move below, so posX holds this object's x from the previous frame rather
		// than the current camera x.
		posX = mTrans.position.x;
		pos.z = Globals.cameraPosZ + 680; //680
		pos.x = Globals.cameraPosX;
		pos.y = Globals.cameraPosY;
		mTrans.position = pos;
	}
}
