/*
 * Inspector data for one store item. It holds a name, description, price, body category, icon and
 * mesh, and flags for which characters can use it.
 */
using UnityEngine;

public class ItemIcons : MonoBehaviour {
	
	public enum Category{ HEAD, SHOULDERS, CHEST, LEGS, HANDS, FEET };
	
	public string itemName;
	public string description;
	public int price = 0;
	public bool nick = false;
	public bool jane = false;
	public UISlicedSprite itemIcon;
	
	public Category category;
	
	public GameObject itemMesh;
}
