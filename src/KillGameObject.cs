/*
 * Destroys its GameObject once five seconds have passed since Start.
 */
using UnityEngine;

public class KillGameObject : MonoBehaviour
{
	const float killTimer = 5; 
	
	float instantiateTime;
	
	void Start()
	{
		instantiateTime = Time.time;
	}
	
	void Update()
	{
		if(Time.time - instantiateTime >= killTimer)
			Destroy(gameObject);
	}
}
