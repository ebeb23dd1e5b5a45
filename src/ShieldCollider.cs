/*
 * Caches the parent transform and the player found by that parent's name, both looked up lazily.
 * When a collider enters the trigger, it switches that collider's isTrigger off so it collides
 * solidly from then on.
 */
using UnityEngine;

public class ShieldCollider : MonoBehaviour {	

    #region Simple Properties
	
	// Bots
	private Transform _parent_;
	private Transform myParent { 
		get { 
			if(_parent_ == null){
				_parent_ = gameObject.transform.parent;
			}
			return _parent_; 
		}
		// do not set
	}
	
	// Players
	private	GamePlayer _my_player_;
	private	GamePlayer myPlayer{
		
		get{ 
			if(_my_player_ == null){
				// The lookup is keyed on the parent object's name, so renaming the parent changes
				// which player is found.
				_my_player_ = Globals.CurrentProfile.GetPlayerFromTag( myParent.name );
			}
			return _my_player_; 
		}
	}

	#endregion
	
	#region Event Methods
	
	private void OnTriggerEnter (Collider _collider){
		
		_collider.isTrigger = false;
	}
	
	private void OnTriggerExit (Collider _collider){
		
	}
	
	#endregion
	
}
