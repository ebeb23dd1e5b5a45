/*
 * Trigger at the level's left edge that handles objects passing it. Ice balls tumble and gators
 * start swimming, while collectibles and checkpoints disappear. Crates are deactivated, and
 * chickens and CarniPlant objects are reset. Player and the listed tags are ignored, and other
 * objects carrying BaseObjectScript disappear.
 */
using UnityEngine;
using System.Collections;

public class WorldTriggerLeft : MonoBehaviour
{
	protected bool reseting = false;
	
	public bool Resetting {
		
		get {
			return reseting;
		}
		set {
			reseting = value;
			// Setting true moves the trigger back to its starting x and stops every coroutine this
			// component started.
			if (value) {
				SetPosition();
				StopAllCoroutines();
			}
		}
	}
	

	public void SetPosition()
	{
		Vector3 vAux = this.gameObject.transform.localPosition;
		// Only x changes; y and z keep their current local values.
		vAux.x = Globals.CurrentProfile.CurrentLevelPlaying.LeftWorldTriggerOriginalOffset;
		this.gameObject.transform.localPosition = vAux;
	}
	
	void OnTriggerEnter(Collider _collider) {
		
		if (Resetting) { return; }
		
		switch(_collider.tag) {
			
		case "Player":
			break;
			
		case "IceBall":
			_collider.gameObject.GetComponent<Enemy_IceBall>().BeginTumble();
			break;
			
		case "GatorLG":
			_collider.gameObject.GetComponent<Enemy_LavaGator>().BeginSwimming();
			break;
			
		case "GatorMED":
			_collider.gameObject.GetComponent<Enemy_LavaGatorMED>().BeginSwimming();
			break;
			
		case "GatorSM":
			_collider.gameObject.GetComponent<Enemy_LavaGatorSM>().BeginSwimming();
			break;
			
		case "Checkpoint":
			_collider.gameObject.GetComponent<BaseObjectScript>().Disappear();
			break;
			
		case "CarniPlant":
			_collider.gameObject.GetComponent<Enemy_CarniPlant>().Reset(false);
			break;
			
		case "ChickenLarge":
		case "ChickenSmall":
			_collider.gameObject.GetComponent<Collectible_Chicken>().Reset(false);
			break;
			
		case "FireflyLarge":
		case "FireflySmall":
		case "RubyLarge":
		case "RubySmall":
		case "CrystalLarge":
		case "CrystalSmall":
		case "GearLarge":
		case "GearSmall":
			_collider.gameObject.GetComponent<BaseObjectScript>().Disappear();
			break;
						
		case "SwingVine":
			// The coroutine runs on this component, not the vine, so it stops if this object is
			// deactivated or Resetting is set.
			StartCoroutine(_collider.gameObject.GetComponent<Enemy_SwingVineHelper>().swingVine.Disappear());
			break;
			
		case "Crate":
			_collider.gameObject.SetActive(false);
			break;
			
		case "MiniBot":
			// Disappear is called one second later unless a reset cancels it first.
			StartCoroutine(DelayedDisappear(_collider, 1.0f));
			break;
			
		case "Avalanche":
		case "EnemyGrave":
		case "DestroyFX":
		case "RotatePlayer":
		case "Drift":
		case "Tombstone":
		case "ZombieArms":
		case "CarniVine":
			break;
			
		default:
			if (_collider.gameObject.GetComponent<BaseObjectScript>() != null) {
				_collider.gameObject.GetComponent<BaseObjectScript>().Disappear();
			}
			break;
		}
	}
	
	public IEnumerator DelayedDisappear(Collider _collider, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		_collider.gameObject.GetComponent<BaseObjectScript>().Disappear();
	}
}
