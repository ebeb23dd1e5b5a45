/*
 * Shows, hides and collects a floating power-up. GetPowerUp disables the trigger collider first so
 * the pickup cannot fire twice, then runs the collect sequence. That sequence hides the visuals,
 * plays a poof sound and particles, and after half a second moves the object far below the scene.
 * ShowerOfCoins pays out coins in 100 steps before running the same sequence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PowerUpFX : MonoBehaviour 
{
	
	public Renderer[] mRend;
	public ParticleSystem aura;
	public ParticleSystem mParticles;
	
	public Main main;
	public Camera UICamera;
	public Camera MainCamera;
	
	public void GetPowerUp()
	{
		collider.enabled = false;
		StartCoroutine(GetPowerUpSequence());
		
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "WorldTriggerRight")
		{
			aura.gameObject.SetActive(true);
			aura.Play();
		}
	}
	
	public void EnablePowerUp(bool _enable)
	{
		aura.gameObject.SetActive(_enable);
		collider.enabled = _enable;
		
		foreach(Renderer _rend in mRend)
		{
			_rend.enabled = _enable;
		}
	}
	
	public IEnumerator ShowerOfCoins(GameObject _powerup, AudioClip _coinSound, int _coin, int _offsetX, int _offsetY)
	{
		int c = 0;
		Vector3 textPos = Vector3.zero;
		Quaternion textRot = Quaternion.Euler(-90, 0, 0);
		
		// Runs exactly 100 times, adding 100 * _coin in total; for example, _coin 5 gives 500.
		// Each wait is 3.5 times the deltaTime read at that iteration, so the pace follows the
		// frame rate.
		do
		{
			
			yield return new WaitForSeconds(Time.deltaTime * 3.5f);
			MenuPlay.SFX_Sounds_NoPitch2.PlayOneShot(_coinSound);
			
			// Projects the power-up's world position through the main camera's viewport into the
			// UI camera's world space, so the coin text appears over it on the UI layer.
			textPos = UICamera.ViewportToWorldPoint(MainCamera.WorldToViewportPoint(_powerup.transform.position));
			textPos.x += _offsetX;
			textPos.y += _offsetY;
			
			Transform textTemp = PathologicalGames.PoolManager.Pools["CoinPool"].Spawn(_coin.ToString(), textPos, textRot);
			PathologicalGames.PoolManager.Pools["CoinPool"].Despawn(textTemp, 3.0f);
			
			Globals.CurrentProfile.TotalNumberOfCoins += _coin;
			main.UIUpdateCoinCount();
			
			c++;
			
			
		}while(c < 100);
		
		StartCoroutine(GetPowerUpSequence());
	}
	
	public IEnumerator GetPowerUpSequence()
	{
		aura.Stop();
		aura.Clear();
		
		aura.gameObject.SetActive(false);
		
		foreach(Renderer _rend in mRend)
		{
			_rend.enabled = false;
		}
		
		MenuPlay.SFX_Sounds_NoPitch.audio.PlayOneShot(Resources.Load("_Sounds/_Shared_Crate_Poof") as AudioClip);
		
		mParticles.Play();
		
		yield return new WaitForSeconds(0.5f);
		transform.position = new Vector3(0, -50000, 0);
		transform.GetComponent<FloatStuff>().startPos = Vector3.zero;
		// EnablePowerUp(false) turns the collider off again, so the collider ends disabled.
		collider.enabled = true;
		
		EnablePowerUp(false);
		
		mParticles.Stop();
		mParticles.Clear();
		
	}
}
