/*
 * Calls ExecuteDeath(2) on a player reaching the floor trigger, and resets avalanches and ice
 * balls that reach it.
 */
using UnityEngine;

public class WorldTriggerFloor : MonoBehaviour
{	
	void OnTriggerEnter (Collider other)
	{
		switch (other.tag) {
			case "Player":
				other.gameObject.GetComponent<GamePlayer>().ExecuteDeath(2);
				break;
				
			case "Avalanche":
				other.gameObject.GetComponent<Enemy_IceAvalanche>().Reset(false);
				break;
				
			case "IceBall":
				other.gameObject.GetComponent<Enemy_IceBall>().Reset(false);
				break;
		}
	}
}
