// Stand-in for PathologicalGames' SpawnPool: spawns its registered prefabs by name, reusing despawned (inactive) instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public class SpawnPool : MonoBehaviour
	{
		/// <summary>The prefabs this pool can spawn, by name; the host registers them.</summary>
		public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

		Dictionary<string, List<Transform>> instances = new Dictionary<string, List<Transform>>();

		void Awake()
		{
			PoolManager.Pools[name] = this;
		}

		public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
		{
			List<Transform> list;
			if (!instances.TryGetValue(prefabName, out list))
			{
				list = new List<Transform>();
				instances[prefabName] = list;
			}
			Transform inst = list.Find(t => !t.gameObject.activeSelf);
			if (inst == null)
			{
				inst = ((GameObject)Instantiate(prefabs[prefabName].gameObject, pos, rot)).transform;
				inst.parent = transform;
				list.Add(inst);
			}
			inst.position = pos;
			inst.rotation = rot;
			// Only activates the instance, while PathologicalGames' SpawnPool also sends it an
			// OnSpawned message.
			inst.gameObject.SetActive(true);
			return inst;
		}

		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnAfter(instance, seconds));
		}

		IEnumerator DespawnAfter(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			// Only deactivates it, while the real pool also sends OnDespawned.
			instance.gameObject.SetActive(false);
		}
	}
}
