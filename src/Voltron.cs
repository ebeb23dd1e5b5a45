/*
 * Plays the connect and blast sounds through the shared MenuPlay effects source and switches on
 * the blast effect object. SwapModels shows each separate part and hides the combined voltron
 * model.
 */
using UnityEngine;

public class Voltron : MonoBehaviour
{
	public GameObject[] eParts;
	public GameObject voltron;
	public AudioClip connectSound;
	public AudioClip megaBlastSound;
	public GameObject megaBlastGO;
	public ParticleSystem megaBlastParticles;
	
	public void ConnectSound()
	{
		MenuPlay.SFX_Sounds_NoPitch3.PlayOneShot(connectSound);
	}
	
	public void MegaBlastSound()
	{
		MenuPlay.SFX_Sounds_NoPitch3.PlayOneShot(megaBlastSound);
	}
	
	public void MegaBlastEffect()
	{
		megaBlastGO.SetActive(true);
	}
	
	public void SwapModels()
	{
		for (int i = 0; i < eParts.Length; i++) {
			eParts[i].SetActive(true);
		}
		voltron.SetActive(false);
	}
}
