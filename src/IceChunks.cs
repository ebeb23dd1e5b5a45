/*
 * Animates a pooled group of ten ice chunks. The chunks shake in place until the avatar comes
 * within 300 units. They then fall down and to the right while each chunk tumbles. Once the group
 * drops below y = -2000, everything is reset and deactivated.
 */
using UnityEngine;

public class IceChunks : World

{
	float speed = 7f;
	
	int i;
	int j;

	Vector3 shakePos;
	Vector3 shakeRnd;
	/// <summary>
	/// Scales the unit-range smooth noise up to a jitter of up to 75 units per axis.
	/// </summary>
	Vector3 range = new Vector3(75,75,75);
	Vector3[] shakeArray = new Vector3[6];
	
	float intensity = 0.3f;
	
	Perlin noise;
	
	bool tumble;
	bool init;
	
	Vector3 newPos;
	Vector3 newRot;
	
	bool fall;
	float startFallTime;
	
	float t;
	
	Transform obj;
	
	float dTime;
	
	public override void ProcessInUpdate()
	{
		// Activates the whole hierarchy the first time it is processed after being assigned from
		// the pool.
		if(!init)
		{
			init = true;
			shake = true;
			fall = false;
			go.SetActiveRecursively(true);
		}
		
		dTime = Time.deltaTime;
		
		// Shaking stops once the fall begins, so the fall's start time is taken only once.
		if(shake)
			Shake();
	
		if(fall)
			Fall();
		
		if(tumble)
			Tumble();
		
		if(mTrans.position.y < -2000)
			ReturnToPool();
	}
	
	void Fall()
	{
		// t counts from the moment shaking stopped. The step below is added to the current
		// position each frame, so it grows with t squared: at t = 2 the group moves 50 right and
		// 100 down in that frame.
		t = Time.time - startFallTime;
		
		newPos = mTrans.position;
		
		newPos.x += 25 * t * t * 0.5f;
		newPos.y += -50 * t * t * 0.5f;
		
		mTrans.position = newPos;
	}
	
	void Tumble()
	{
		// Spins each of the ten chunks around x and z by its own random rate, scaled by frame
		// time.
		for (i = 0; i < 10; i++)
		{
			newRot = chunks[i].localEulerAngles;
			
			newRot.x += rndRot[i].x * dTime * 10;
			newRot.z += rndRot[i].z * dTime * 10;
			
			chunks[i].localEulerAngles = newRot;
		}
	}
	
	void Shake()
	{
		shakePos = Vector3.Scale(SmoothRandom.GetVector3(speed), range);
		
		// Builds six offsets by permuting the noise components, with y quartered so that vertical
		// shake is weaker. This keeps the chunks from moving in lockstep.
		shakeArray[0].x = shakePos.x;
		shakeArray[0].y = shakePos.y/4;
		shakeArray[0].z = shakePos.z;
			
		shakeArray[1].x = shakePos.x;
		shakeArray[1].y = shakePos.z/4;
		shakeArray[1].z = shakePos.y;
			
		shakeArray[2].x = shakePos.y;
		shakeArray[2].y = shakePos.z/4;
		shakeArray[2].z = shakePos.x;
			
		shakeArray[3].x = shakePos.y;
		shakeArray[3].y = shakePos.x/4;
		shakeArray[3].z = shakePos.z;
			
		shakeArray[4].x = shakePos.z;
		shakeArray[4].y = shakePos.x/4;
		shakeArray[4].z = shakePos.y;
			
		shakeArray[5].x = shakePos.z;
		shakeArray[5].y = shakePos.y/4;
		shakeArray[5].z = shakePos.x;
			
		
		chunks[0].localPosition = chunkPos[0] + shakeArray[0];
		chunks[1].localPosition = chunkPos[1] + shakeArray[1];
		chunks[2].localPosition = chunkPos[2] + shakeArray[2];
		chunks[3].localPosition = chunkPos[3] + shakeArray[3];
		chunks[4].localPosition = chunkPos[4] + shakeArray[4];
		chunks[5].localPosition = chunkPos[5] + shakeArray[5];
		
		// Chunks 6 to 9 reuse the first four offsets, since only six permutations are built.
		chunks[6].localPosition = chunkPos[6] + shakeArray[0];
		chunks[7].localPosition = chunkPos[7] + shakeArray[1];
		chunks[8].localPosition = chunkPos[8] + shakeArray[2];
		chunks[9].localPosition = chunkPos[9] + shakeArray[3];
		
		// Switches from shaking to falling when the group is less than 300 units ahead of the
		// avatar in x.
		if(mTrans.position.x - Globals.CurrentProfile.CurrentPlayer.Avatar.transform.position.x < 300)
		{
			shake = false;
			fall = true;
			tumble = true;
			
			startFallTime = Time.time;
		}
	}
	
	void ReturnToPool()
	{
		mTrans.position = startPos;
		shake = true;
		fall = false;
		tumble = false;
		
		init = false;
		
		assigned = false;
		
		for (i = 0; i < 10; i++)
		{
			// Restores every chunk's world rotation, undoing the tumble before the group is
			// reused.
			chunks[i].eulerAngles = chunkRot;
		}
		
		go.SetActiveRecursively(false);
	}
}
