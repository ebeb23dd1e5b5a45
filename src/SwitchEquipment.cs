/*
 * Dresses a character model with wearable meshes loaded from Resources. Each prefab is
 * instantiated, and every skinned renderer in it is copied onto a new child of this object, with
 * its bones re-bound by name to this character's skeleton; the instance is then destroyed. The
 * shared field bPart tells ProcessBonedObject which slot the new object fills, so callers set
 * bPart before every load. A slot holds one object, and filling it destroys the previous one.
 * AddEquipment falls back to per-character default gear when a store item has no prefab.
 */
using UnityEngine;
using System;

public class SwitchEquipment : MonoBehaviour {

	public bool gameChar = false;
	public GameObject objNew;
	public Character character = Character.NICK;
	/// <summary>
	/// The most recently created worn object, or null when the renderer passed in was null. It is
	/// handed to the slot named by bPart.
	/// </summary>
	private GameObject newObjectWorn;
	/// <summary>
	/// The slot the next ProcessBonedObject call files its object under. Callers set it, and
	/// DefaultGearPath also overwrites it as a side effect.
	/// </summary>
	public BodyPart bPart;
	public enum Character
	{
		NICK,
		JANE,
		EMAN,
	}
	public enum BodyPart
	{
		PERM,
		HEAD,
		HAIR,
		FACE,
		CHEST,
		HANDS,
		LEGS,
		FEET,
		GUN,
		MISC,
	}
	
	public GameObject headObj;
	private GameObject hairObj;
	private GameObject faceObj;
	private GameObject chestObj;
	private GameObject handsObj;
	private GameObject legsObj;
	private GameObject feetObj;
	
	public bool showGhost = false;
	
	
    // Use this for initialization
    void Awake () {
		// Eyes, and for gameChar the gun, are loaded under PERM and GUN. ProcessBonedObject stores
		// those in no slot, so ClearGear never removes them. EMAN gets ghost parts here only when
		// showGhost is set.
		switch(character)
		{
			case Character.NICK:
				bPart = BodyPart.PERM;
				AddDefaultEquipment("_Store/Nick/Nick_Eyes");
				
				if (gameChar)
				{
					bPart = BodyPart.GUN;
					AddDefaultEquipment("_Store/Nick/Nick_Gun");
				}
			break;

			case Character.JANE:
				bPart = BodyPart.PERM;
				AddDefaultEquipment("_Store/Jane/Jane_Eyes");
			
				if (gameChar)
				{
					bPart = BodyPart.GUN;
					AddDefaultEquipment("_Store/Jane/Jane_Gun");
				}
			break;
			
			case Character.EMAN:
				if (showGhost)
				{
					bPart = BodyPart.HEAD;
					AddDefaultEquipment("_Store/Eman/eMan_Head_Ghost");


					bPart = BodyPart.CHEST;
					AddDefaultEquipment("_Store/Eman/eMan_Chest_Ghost");
				
					bPart = BodyPart.HANDS;
					AddDefaultEquipment("_Store/Eman/eMan_Hands_Ghost");
				
					bPart = BodyPart.LEGS;
					AddDefaultEquipment("_Store/Eman/eMan_Legs_Ghost");
				
					bPart = BodyPart.FEET;
					AddDefaultEquipment("_Store/Eman/eMan_Feet_Ghost");
				}
			break;
		}
	}
	
	
	public void ParsePart(string bodyPart)
	{
	}
	
	public void AddDefaultEquipment(string path)
	{
		if (path != null && path != string.Empty)
		{
			objNew = Instantiate(Resources.Load(path)) as GameObject;
			
			SkinnedMeshRenderer[] rendererArray = objNew.GetComponentsInChildren<SkinnedMeshRenderer>();
			
			foreach(SkinnedMeshRenderer smr_ in rendererArray)
			{
				// Each renderer lands in the slot named by bPart. With several renderers, each one
				// replaces the object made for the one before.
				ProcessBonedObject(smr_, true, null);
			}
			// Destroying the loaded copy leaves the worn objects intact, because they refer only
			// to its shared mesh and materials and to this character's bones.
			Destroy(objNew);
		}
	}
	
	

	public void AddEquipment(StoreItem _item)
	{
		// Enum.Parse is case-sensitive and throws when the item's BodyPart text is not an enum
		// name; "HEAD" parses but "Hat" does not.
		bPart = (SwitchEquipment.BodyPart)Enum.Parse(typeof(SwitchEquipment.BodyPart),_item.BodyPart);
		
		string path = _item.Prefab;
		
		// MISC items change nothing on the model.
		if (bPart!=BodyPart.MISC) { 
			
		
		if (path != null && path != string.Empty)
		{
			objNew = Instantiate(Resources.Load(path)) as GameObject;
			
			SkinnedMeshRenderer[] rendererArray = objNew.GetComponentsInChildren<SkinnedMeshRenderer>();
			
			foreach(SkinnedMeshRenderer smr_ in rendererArray)
			{
				ProcessBonedObject(smr_, true, _item);
			}
			Destroy(objNew);
		}
		else {
				
			// With no prefab, the slot gets the character's default piece, e.g. NICK HAIR reloads
			// the bedhead hair. A slot with no default, such as NICK FACE, is emptied instead.
			string _path = DefaultGearPath(bPart);
			
			if(_path != string.Empty){
				AddDefaultEquipment(_path);
			}
			else
			{
				ClearGear(bPart);
			}			
		}
		
		}
	}
	
	/// <summary>
	/// Destroys the object in the given slot only. PERM, GUN and MISC have no slot and are ignored.
	/// </summary>
	public void ClearGear(BodyPart b_)
	{
		if ((headObj != null) && b_ == BodyPart.HEAD)
			Destroy (headObj);
		if ((hairObj != null) && b_ == BodyPart.HAIR)
			Destroy (hairObj);
		if ((faceObj != null) && b_ == BodyPart.FACE)
			Destroy (faceObj);
		if ((chestObj != null) && b_ == BodyPart.CHEST)
			Destroy (chestObj);
		if ((handsObj != null) && b_ == BodyPart.HANDS)
			Destroy (handsObj);
		if ((legsObj != null) && b_ == BodyPart.LEGS)
			Destroy (legsObj);
		if ((feetObj != null) && b_ == BodyPart.FEET)
			Destroy (feetObj);
	}
	
	/// <summary>
	/// Empties all seven slots. Pieces stored in no slot, such as eyes and gun, stay.
	/// </summary>
	public void ClearGear()
	{
		ClearGear(BodyPart.HEAD);
		ClearGear(BodyPart.HAIR);
		ClearGear(BodyPart.FACE);
		ClearGear(BodyPart.CHEST);
		ClearGear(BodyPart.HANDS);
		ClearGear(BodyPart.LEGS);
		ClearGear(BodyPart.FEET);
	}
	
	/// <summary>
	/// Returns the Resources path of a slot's default piece for the current character, or an empty
	/// string when there is none. For EMAN the junk part wins once the profile counts it as found,
	/// e.g. EmanHandsFound 1 gives eMan_Hands_Junk; otherwise the ghost part is returned.
	/// </summary>
	public string DefaultGearPath(BodyPart b_)
	{
		bPart = b_;
		switch(character)
		{
			case Character.NICK:
				if(b_ == BodyPart.HAIR)
					return "_Store/Nick/Nick_Hair_Bedhead";
				
				if(b_ == BodyPart.CHEST)
					return "_Store/Nick/Nick_Chest";
				
				if(b_ == BodyPart.LEGS)
					return "_Store/Nick/Nick_Legs_Jeans";
			break;
		
			
			
			case Character.JANE:
				if(b_ == BodyPart.HAIR)
					return "_Store/Jane/Jane_Hair_Pony";
				
				if(b_== BodyPart.CHEST)
					return "_Store/Jane/Jane_Chest_Shirt_Pink";
				
				if(b_ == BodyPart.LEGS)
					return "_Store/jane/Jane_Legs_Jeans";
			break;
		
			
			case Character.EMAN:
				if(b_== BodyPart.HEAD)
					return Globals.CurrentProfile.EmanHeadFound > 0 ? "_Store/Eman/eMan_Head_Junk" : "_Store/Eman/eMan_Head_Ghost";
				
				if(b_ == BodyPart.CHEST)
					return (Globals.CurrentProfile.EmanChestFound>0) ? "_Store/Eman/eMan_Chest_Junk" : "_Store/Eman/eMan_Chest_Ghost";
				
				if(b_ == BodyPart.HANDS)
					return (Globals.CurrentProfile.EmanHandsFound>0) ? "_Store/Eman/eMan_Hands_Junk" : "_Store/Eman/eMan_Hands_Ghost";
				
				if(b_ == BodyPart.LEGS)
					return (Globals.CurrentProfile.EmanLegsFound>0) ? "_Store/Eman/eMan_Legs_Junk" : "_Store/Eman/eMan_Legs_Ghost";
				
				if(b_ == BodyPart.FEET)
					return (Globals.CurrentProfile.EmanFeetFound>0) ? "_Store/Eman/eMan_Feet_Junk" : "_Store/Eman/eMan_Feet_Ghost";
			break;
		}
		return string.Empty;
	}
	
	/// <summary>
	/// Loads each default piece in turn. For EMAN all ghost parts go on first, then each found junk
	/// part loads into the same slot, destroying the ghost it replaces.
	/// </summary>
	public void DefaultGear()
	{		
		switch(character)
		{
			case Character.NICK:
				bPart = BodyPart.HAIR;
				AddDefaultEquipment("_Store/Nick/Nick_Hair_Bedhead");

				bPart = BodyPart.CHEST;
				AddDefaultEquipment("_Store/Nick/Nick_Chest");
		
				bPart = BodyPart.LEGS;
				AddDefaultEquipment("_Store/Nick/Nick_Legs_Jeans");
			break;

			case Character.JANE:
				bPart = BodyPart.HAIR;
				AddDefaultEquipment("_Store/Jane/Jane_Hair_Pony");
				
				bPart = BodyPart.CHEST;
				AddDefaultEquipment("_Store/Jane/Jane_Chest_Shirt_Pink");
			
				bPart = BodyPart.LEGS;
				AddDefaultEquipment("_Store/jane/Jane_Legs_Jeans");
				
			break;
			
			case Character.EMAN:
				bPart = BodyPart.HEAD;
				AddDefaultEquipment("_Store/Eman/eMan_Head_Ghost");

				bPart = BodyPart.CHEST;
				AddDefaultEquipment("_Store/Eman/eMan_Chest_Ghost");
				
				bPart = BodyPart.HANDS;
				AddDefaultEquipment("_Store/Eman/eMan_Hands_Ghost");
				
				bPart = BodyPart.LEGS;
				AddDefaultEquipment("_Store/Eman/eMan_Legs_Ghost");
				
				bPart = BodyPart.FEET;
				AddDefaultEquipment("_Store/Eman/eMan_Feet_Ghost");
				
				if(Globals.CurrentProfile.EmanHeadFound > 0)
				{
					bPart = BodyPart.HEAD;
					AddDefaultEquipment("_Store/Eman/eMan_Head_Junk");
				}
				
				if(Globals.CurrentProfile.EmanChestFound > 0)
				{
					bPart = BodyPart.CHEST;
					AddDefaultEquipment("_Store/Eman/eMan_Chest_Junk");
				}
				
				if(Globals.CurrentProfile.EmanHandsFound > 0)
				{
					bPart = BodyPart.HANDS;
					AddDefaultEquipment("_Store/Eman/eMan_Hands_Junk");
				}
				
				if(Globals.CurrentProfile.EmanLegsFound > 0)
				{
					bPart = BodyPart.LEGS;
					AddDefaultEquipment("_Store/Eman/eMan_Legs_Junk");
				}
				
				if(Globals.CurrentProfile.EmanFeetFound > 0)
				{
					bPart = BodyPart.FEET;
					AddDefaultEquipment("_Store/Eman/eMan_Feet_Junk");
				}
			break;
		}
	}
	
	/// <summary>
	/// Copies one skinned renderer onto a fresh child of this object. When _hasItem is set, it
	/// destroys what the slot named by bPart held and stores the new object there.
	/// </summary>
	void ProcessBonedObject(SkinnedMeshRenderer ThisRenderer, bool _hasItem, StoreItem _item)
	{
		if(ThisRenderer!=null)
		{
			
			newObjectWorn = new GameObject(ThisRenderer.gameObject.name);
			newObjectWorn.transform.parent = gameObject.transform;
		
			SkinnedMeshRenderer NewRenderer = newObjectWorn.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
			Transform[] newBoneObject = new Transform[ThisRenderer.bones.Length];
			
			// Each bone is matched by name within this object's hierarchy. A name the skeleton
			// lacks leaves that entry null.
			for(int i = 0; i < ThisRenderer.bones.Length; i++)
			{
				newBoneObject[i] = FindChildByName(ThisRenderer.bones[i].name, gameObject.transform);
			}
		
		
			NewRenderer.bones = newBoneObject;
			
			NewRenderer.sharedMesh = ThisRenderer.sharedMesh;
			
			NewRenderer.sharedMaterials = ThisRenderer.sharedMaterials;
			
			NewRenderer.updateWhenOffscreen = true;
		}
		else
		{
			// A null renderer still reaches the slot switch, so the slot's old object is destroyed
			// and the slot is set to null.
			newObjectWorn = null;
		}
		
		if(_hasItem)
		{
			switch(bPart)
			{
				// HEAD and HAIR clear each other, so loading a head piece removes any hair and
				// vice versa.
				case BodyPart.HEAD:
					if(headObj != null)
						Destroy(headObj);
					if(hairObj != null)
						Destroy(hairObj);
					
					headObj = newObjectWorn;
					break;
				
				case BodyPart.HAIR:
					if(hairObj != null)
						Destroy(hairObj);
					if(headObj != null)
						Destroy(headObj);
					
					hairObj = newObjectWorn;
					break;
				
				case BodyPart.FACE:
					if(faceObj != null)
						Destroy(faceObj);
					
					faceObj = newObjectWorn;
					break;
				
				case BodyPart.CHEST:
					if(chestObj != null)
						Destroy(chestObj);
					
					chestObj = newObjectWorn;
					break;
				
				case BodyPart.HANDS:
					if(handsObj != null)
						Destroy(handsObj);
					
					handsObj = newObjectWorn;
					break;
				
				case BodyPart.LEGS:
					if(legsObj != null)
						Destroy(legsObj);
					
					legsObj = newObjectWorn;
					break;
				
				case BodyPart.FEET:
					if(feetObj != null)
						Destroy(feetObj);
					
					feetObj = newObjectWorn;
					break;
			}
		}
	}
	
	/// <summary>
	/// Depth-first search that checks the node itself before its children. It returns the first
	/// match, or null when nothing in the subtree has the name.
	/// </summary>
	private Transform FindChildByName(string ThisName, Transform root) {
     if(root.name == ThisName) {
         return root;
     }
     
     foreach(Transform child in root) {
         Transform found = FindChildByName(ThisName, child);
         if(found != null) {
             return found;
         }
     }
     
     return null;
 }

}
