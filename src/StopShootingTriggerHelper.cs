using UnityEngine;

public class StopShootingTriggerHelper : MonoBehaviour {
	
	//Mega Bot variable for <FUNCTIONS>InterruptShooting, that's the only call it has
	public Enemy_MegaBot mBot;

	void OnTriggerEnter(Collider other)
	{
		//Only allow Mega Bot interruption only if player is not dead
		if(other.tag == "Player" && !Globals.CurrentProfile.CurrentPlayer.IsPlayerDead)
		{
			mBot.CancelInvoke("Shoot");
		}
	}	
}
