/*
 * Flings one shard of the shattered screen. On Start it caches its transform and rigidbody,
 * records its starting local position and rotation, and sets a random velocity and spin once,
 * leaving all later motion to physics.
 */
using UnityEngine;

public class ScreenShatterShard : MonoBehaviour {
	
	Transform shardTrans;
	Rigidbody shardRigid;
	Vector3 startPos, startRot;
	Vector3 linearVelocity, angularVelocity;
	// Use this for initialization
	void Start () {
		shardTrans = transform;
		shardRigid = rigidbody;
		startPos = shardTrans.localPosition;
		startRot = shardTrans.localEulerAngles;
		
		linearVelocity = Vector3.zero;
		linearVelocity.x = Random.Range ( -500, 500 );
		linearVelocity.y = Random.Range ( -500, 500 );
		// The z component lies between -3000 and -2000, so it is always negative.
		linearVelocity.z = Random.Range ( -2000, -3000 );

		angularVelocity = Vector3.zero;
		angularVelocity.x = Random.Range ( -5, 5 );
		angularVelocity.y = Random.Range ( -5, 5 );
		angularVelocity.z = Random.Range ( -5, 5 );



		shardRigid.velocity = linearVelocity;
		shardRigid.angularVelocity = angularVelocity;

	}
	
	void Reset () {
		
	}
}
