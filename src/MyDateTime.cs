/*
 * Every 60 fixed steps (1.2 s at Unity's default 0.02 s), writes the local weekday, day and
 * 12-hour time to lDate.
 */
using UnityEngine;

public class MyDateTime : MonoBehaviour {
	
	public UILabel lDate;
	
	private int ticker = 0;
	
	void FixedUpdate()
	{
		ticker++;
		
		if(ticker == 60)
		{
			ticker = 0;
			lDate.text = string.Format("{0:ddd-dd hh:mm tt}", System.DateTime.Now);
		}
	}
	
}
