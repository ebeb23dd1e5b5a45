/*
 * Gives named access to the five eMan avatar part objects; every property read runs a fresh
 * GameObject.Find, which returns null if no active object has that name.
 */
using UnityEngine;

public class EmanAvatarParts {
	public EmanAvatarParts () {}
	public GameObject Head
	{
		get { return GameObject.Find("_eHead"); }
	}
	
	public GameObject Chest
	{
		get { return GameObject.Find("_eChest"); }
	}
	
	public GameObject Hands
	{
		get { return GameObject.Find("_eHands"); }
	}
	
	public GameObject Legs
	{
		get { return GameObject.Find("_eLegs"); }
	}
	
	public GameObject Feet
	{
		get { return GameObject.Find("_eFeet"); }
	}

}
