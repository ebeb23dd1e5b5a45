/*
 * Drives a portal effect from the playback time of this object's "Open" and "Close" animations,
 * scaling the transform pTrans each frame to match. When Open plays, pTrans gets gravity and grows
 * back to CharacterOriginalScale. When Close plays, it shrinks and is then parked with the portal
 * at the origin. Sound methods play their clips through a shared MenuPlay source.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Portals : MonoBehaviour 
{
	public Transform pTrans;
	public float ScaleFactor;
	
	public Vector3 CharacterOriginalScale;
	bool initPortal;
	
	public Transform snapTrans;
	public Vector3 offset;
	
	public AudioClip portalOpen;
	public AudioClip portalClose;
	public AudioSource mAudio;
	
	public void Start()
	{
	}

	void Update()
	{
		//close portal
		if(animation.IsPlaying("Close") && animation["Close"].time > 2.7f)
		{
			float localScaleY = pTrans.transform.localScale.y;
			// Shrinks all three axes by ScaleFactor per second, each clamped at 0.001. For
			// example, with ScaleFactor 2, y at 0.01 and a 0.02 s frame, 0.01 - 0.04 clamps to
			// 0.001.
			if(localScaleY > 0.001f)
			{
				Vector3 v3 = pTrans.localScale;
				v3.y = Mathf.Max(0.001f, v3.y - Time.deltaTime * ScaleFactor);
				v3.x = Mathf.Max(0.001f, v3.x - Time.deltaTime * ScaleFactor);
				v3.z = Mathf.Max(0.001f, v3.z - Time.deltaTime * ScaleFactor);
				pTrans.localScale = v3;
				
			}
			
			// Uses the scale read before this frame's shrink, so the parking step runs one frame
			// after the floor is reached. It repeats every frame while Close keeps playing.
			if(localScaleY <= 0.001f)
			{
				pTrans.rigidbody.useGravity = false;
				pTrans.GetComponent<CapsuleCollider>().enabled = false;
				pTrans.rigidbody.velocity = Vector3.zero;
				pTrans.transform.position = Vector3.zero;
				
				gameObject.transform.position = Vector3.zero;
			}
		}
		
		//open portal
		if(animation.IsPlaying("Open") && animation["Open"].time > 1.02f)
		{
			Vector3 v3 = pTrans.localScale;
			// Each axis is capped on its own at the original scale, so axes that start unequal
			// stop growing at different frames.
			v3.y = Mathf.Min(CharacterOriginalScale.y, v3.y + Time.deltaTime * ScaleFactor);
			v3.x = Mathf.Min(CharacterOriginalScale.x, v3.x + Time.deltaTime * ScaleFactor);
			v3.z = Mathf.Min(CharacterOriginalScale.z, v3.z + Time.deltaTime * ScaleFactor);
			pTrans.localScale = v3;
		}
		
		
		//gravity
		if(animation.IsPlaying("Open") && animation["Open"].time > 1.0f)
		{
			pTrans.rigidbody.useGravity = true;
			pTrans.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		}
	}
	
	public void DeactivateThisScript()
	{
		animation.Stop();
		// Disabling the component stops Update, so no further scaling happens even if the
		// animation is restarted elsewhere.
		transform.GetComponent<Portals>().enabled = false;
	}
	
	public void PortalOpenSound()
	{
		StartCoroutine(PlaySound(portalOpen, .1f));
	}
	
	public void PortalCloseSound()
	{
		StartCoroutine(PlaySound(portalClose, .1f));
	}
	
	IEnumerator PlaySound(AudioClip _sound, float _delay)
	{
		yield return new WaitForSeconds(_delay);
		// Plays at half the saved volume, then restores the full saved volume three seconds later.
		MenuPlay.SFX_Sounds_NoPitch3.volume = PlayerPrefs.GetFloat("SoundVolume", 1.0f) * .5f;
		MenuPlay.SFX_Sounds_NoPitch3.PlayOneShot(_sound);
		yield return new WaitForSeconds(3.0f);
		MenuPlay.SFX_Sounds_NoPitch3.volume = PlayerPrefs.GetFloat("SoundVolume", 1.0f);
		
	}
	
	
	public void Reset()
	{
	}
	public void AllowMenus()
	{
	}
	public void PlayerSnap()
	{
	}
	public void PortalComplete()
	{
	}
	public void ScaleIn()
	{
	}
	public void EnableColliders()
	{
	}
	public void ScalePlayer()
	{
	}
	public void DontAllowMenus()
	{
	}
	public void DisableColliders()
	{
	}
	public void ScalePlayerOut()
	{
	}
}
