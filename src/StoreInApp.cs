/// <summary>
/// Holds a static table of five in-app purchase entries as rows of ten strings, with no behaviour
/// of its own.
/// </summary>
public class StoreInApp {
	
	/// <summary>
	/// Column 0 repeats the row's position as text, and prices are display strings with a dollar
	/// sign. The coin amount in column 7 has no commas, unlike the description text. The Skeleton
	/// Key row has amount 0, and the last two columns are empty in every row.
	/// </summary>
	public static string[,] inAppItems = new string[,] {
		
		//START Currency Purchases////////////
		{"0","COINS","Buncha Coins","30,000 coins to bolster your bank roll!","$0.99","Ico_BunchaCoins","nnjhd.BunchaCoinsA","30000",string.Empty,string.Empty},
		{"1","COINS","Bucketa Coins","75,000 coins to bolster your bank roll!","$1.99","Ico_BucketaCoins","nnjhd.BucketaCoinsA","75000",string.Empty,string.Empty},
		{"2","COINS","Boxa Coins","100,000 coins to bolster your bank roll!","$2.99","Ico_BoxaCoins","nnjhd.BoxaCoinsA","100000",string.Empty,string.Empty},
		{"3","COINS","Truckloada Coins","200,000 coins to bolster your bank roll!","$4.99","Ico_TruckloadaCoins","nnjhd.TruckloadaCoinsA","200000",string.Empty,string.Empty},
		{"4","SKELETON","Skeleton Key","The mysterious Skeleton Key unlocks every item in the game!","$9.99","Ico_TruckCoins","nnjhd.SkeletonKeyA","0",string.Empty,string.Empty},
	};	
}
