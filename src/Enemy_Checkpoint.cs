using UnityEngine;

/// <summary>
/// A checkpoint. An extra checkpoint the profile does not own shows only its "Outline" and
/// saves nothing.
/// </summary>
public class Enemy_Checkpoint : EnemyBaseScript {
	
	bool owned = true;
	
	public void SetOutline(bool _owned)
	{
		owned = _owned;
		transform.Find("Outline").gameObject.SetActive(!_owned);
		collider.enabled = _owned;
	}
	
	public override void Reset(bool show)
	{
		base.Reset(show);
		collider.enabled = owned;
	}
}
