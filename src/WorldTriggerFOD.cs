/*
 * Trigger volume that hits whatever enters it. The current player dies only while the static
 * DeathBringer flag is set, and listed obstacles receive FogOfDeathHit after a short delay. Other
 * objects carrying BaseObjectScript are hit at once.
 */
using UnityEngine;
using System.Collections;

public class WorldTriggerFOD : MonoBehaviour
{
	public static bool DeathBringer = false;
	Vector3 playerOffset = new Vector3(-329, 0, -35);
	protected bool reseting = false;
	
	public bool Resetting {
		
		get {
			return reseting;
		}
		set {
			reseting = value;
			// Setting true moves this trigger and FOD_Helper to fixed start positions and cancels
			// pending delayed hits, so objects caught just before a reset are never hit.
			if (value) {
				transform.position = new Vector3(-338, -35, -396);
				GameObject.Find("FOD_Helper").transform.localPosition = new Vector3(-400, -5, 380);
				StopAllCoroutines();
			}
		}
	}
	
	void OnTriggerEnter(Collider _collider) {
		
		if (Resetting) { return; }
		
		switch (_collider.tag) {
			case "Player":
				// The name check skips player-tagged colliders other than the current player's.
				if ((Globals.CurrentProfile.CurrentPlayer != null) && (_collider.name == Globals.CurrentProfile.CurrentPlayer.PlayerSaveName)) {
					if (DeathBringer) {
						Globals.CurrentProfile.CurrentPlayer.ExecuteDeath(3);
						Globals.DebuggerLog("main player hit");
					}
				}
				break;

			case "CarniVine":
				break;

			case "CarniPlant":
				StartCoroutine(DelayedDisappear(_collider, 0.75f));
				break;
			case "ZombieArms":
			case "Tombstone":
			case "EnemyGrave":
			case "Fence":
			case "Tree":
			case "MiniBot":
			case "IceCluster":
				StartCoroutine(DelayedDisappear(_collider, 0.35f));
				break;
			default:
				if (_collider.gameObject.GetComponent<BaseObjectScript>() != null) {
					_collider.gameObject.GetComponent<BaseObjectScript>().FogOfDeathHit();
				}
				break;
		}
	}
	
	public IEnumerator DelayedDisappear(Collider _collider, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		_collider.gameObject.GetComponent<BaseObjectScript>().FogOfDeathHit();
	}
}
