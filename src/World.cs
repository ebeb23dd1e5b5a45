/*
 * Base for pooled world objects. Once the camera is more than 800 units past an object, it is
 * deactivated, marked unassigned and parked at startPos; objects tagged Goal are exempt.
 */
using UnityEngine;

public class World : GoEx
{	 
	protected bool moveXFlag = false;
	public Vector3 pos = Vector3.zero;
	public Vector3 assignPos = Vector3.zero;
	public float assignTime = 0;
	public float vFactor = 0;
	public bool colCheck;
	public bool collectable;
	public float rotSpeed = 100.0f;
	public bool shake = false;
	protected Vector3 startPos = new Vector3(0,-5000f,0);
	
	public override void ProcessInUpdate()
	{
		// go back to pool
		if (Globals.cameraPosX - mTrans.position.x > 800.0f) {
			if (go.tag != "Goal") {
				ReturnToPool();
			}
		}		
	}
			
	/// <summary>
	/// This is private, so SwingVine's method of the same name is a separate method, not an
	/// override.
	/// </summary>
	void ColliderSwitch()
	{
		
	}
	
	public void MoveXFlag(bool bFlag)
	{
		moveXFlag = bFlag;
	}
	
	public void AssignedFlag(bool bFlag)
	{
		assigned = bFlag;
	}
	
	void ReturnToPool()
	{
		go.SetActiveRecursively(false);
		AssignedFlag(false);
		mTrans.position = startPos;
	}

}
