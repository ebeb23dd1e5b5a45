/*
 * Unless the "DELETE" pref is 1, deletes profile files 0–4 named after this object.
 */
using UnityEngine;
using System.IO;
using PathologicalGames;

public class RESET : MonoBehaviour 
{
	
	void Start () 
	{
		if(PlayerPrefs.GetInt("DELETE") != 1)
		{
			for(int i = 0; i < 5; i++)
			{
				string mPath = Application.persistentDataPath + "/" + gameObject.name + "Profile" + i.ToString() + ".bytes";
				File.Delete(mPath);
			}
		}
		
	}
}
