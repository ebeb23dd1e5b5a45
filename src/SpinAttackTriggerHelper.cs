using UnityEngine;

public class SpinAttackTriggerHelper : MonoBehaviour {
	//Mega Bot variable for <FUNCTIONS>MegaSpinAttack
	public Enemy_MegaBot mBot;

	void OnTriggerEnter(Collider other)
	{
		//Only allow Mega Spin attack only if player is not dead
		if(other.tag == "Player" && !Globals.CurrentProfile.CurrentPlayer.IsPlayerDead)
		{
			mBot.MegaSpinAttack();
			
		}
		
		
	}
}
