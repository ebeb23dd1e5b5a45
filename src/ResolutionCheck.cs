/*
 * Holds a label and a menu reference for an aspect-based check.
 */
using UnityEngine;

public class ResolutionCheck : MonoBehaviour 
{
	
	public UILabel resLabel;
	public MenuMain mainMenu;
	int emanCount;
	
	public void CheckResolution(float _aspect)
	{
	}
}
