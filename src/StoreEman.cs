// Used for NGUI Only
public class StoreEman {
	
	/// <summary>
	/// Each row is sixteen strings, so any numeric field must be parsed by whoever reads it. The
	/// first two columns repeat the body slot, and column 10 is a path under _Store/Eman. In the
	/// first five rows, columns 5 to 7 are empty and column 12 is "true". In the last five rows,
	/// column 6 holds a number such as "-50" or ".8", column 7 holds a lowercase key such as
	/// "zoomfactor", and column 12 is "2". Column 14 ids run 700001 to 700005, then 710001 to
	/// 710005, in slot order. Column 11 is "false" and column 15 is "100" in every row.
	/// </summary>
	public static string[,] storeItems = new string[,] {
		
		//First Five Scrapped eMan Items- should be seen/visible from the getgo
		{string.Empty,"HEAD","HEAD","Busted Head","This eMan Mark IV Command Module has clearly seen better days...",string.Empty,string.Empty,string.Empty,"30000","Ico_JunkMan_Head","_Store/Eman/eMan_Head_Junk","false","true","HEAD","700001","100"},
		{string.Empty,"CHEST","CHEST","Blasted Chest","It looks like this eMan Mark IV Thoracic Module has been blasted by a high powered laser.",string.Empty,string.Empty,string.Empty,"30000","Ico_JunkMan_Chest","_Store/Eman/eMan_Chest_Junk","false","true","CHEST","700002","100"},
		{string.Empty,"HANDS","HANDS","Junked Arms","One of these eMan Mark IV Environment Manipulation Modules appears to have been ripped apart by some great force.",string.Empty,string.Empty,string.Empty,"30000","Ico_JunkMan_Hands","_Store/Eman/eMan_Hands_Junk","false","true","HANDS","700003","100"},
		{string.Empty,"LEGS","LEGS","Rusted Legs","This eMan Mark IV Ambulation Module is almost rusted beyond repair.",string.Empty,string.Empty,string.Empty,"30000","Ico_JunkMan_Legs","_Store/Eman/eMan_Legs_Junk","false","true","LEGS","700004","100"},
		{string.Empty,"FEET","FEET","Corroded Feet","These eMan Mark IV Surface Treads appear to have been exposed to too much formaldehyde and have deteriorated badly.",string.Empty,string.Empty,string.Empty,"30000","Ico_JunkMan_Feet","_Store/Eman/eMan_Feet_Junk","false","true","LEGS","700005","100"},
		
		//X2 upgrades
		{string.Empty,"HEAD","HEAD","Cranial Upgrade Kit","The eMan Mark V Command Module Cranium Upgrade kit with Bonus Ocular Amplifier will afford you a greater view of your surroundings!",string.Empty,"-50","zoomfactor","30000","Ico_eMan_Head","_Store/Eman/Eman_Head_Level_2","false","2","HEAD","710001","100"},
		{string.Empty,"CHEST","CHEST","Thoracic Casing","The eMan Mark V Thoracic Casing also incudes a Mark V Rocket Pack which provides a permanent double jump!",string.Empty,"1","jumpcount","100000","Ico_eMan_Chest","_Store/Eman/Eman_Chest_Level_2","false","2","CHEST","710002","100"},
		{string.Empty,"HANDS","HANDS","Blast Manipulators","The eMan Mark V Blast Manipulator Modules provide advanced environment interaction, with lasers!",string.Empty,"1","punchstrength","100000","Ico_eMan_Hands","_Store/Eman/Eman_Hands_Level_2","false","2","HANDS","710003","100"},
		{string.Empty,"LEGS","LEGS","Motion Module ","Jump higher than ever with the eMan Mark V Motion Module!",string.Empty,".8","airtime","50000","Ico_eMan_Legs","_Store/Eman/Eman_Legs_Level_2","false","2","LEGS","710004","100"},
		{string.Empty,"FEET","FEET","Traction System","The eMan Mark V Traction System imparts serious terrain control, reducing the effects of obstacles that slow you down!",string.Empty,".8","recovery","20000","Ico_eMan_Feet","_Store/Eman/Eman_Feet_Level_2","false","2","LEGS","710005","100"},
	};
}
