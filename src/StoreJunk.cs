/*
 * Holds a fixed catalogue of thirty-one junk store items as one shared static table of strings,
 * with one row per item and one column per property. It has no methods, so callers index the table
 * directly with row and column numbers and must convert the numeric columns, such as price or item
 * ID, from text themselves. The field is static and not read-only, so the table and its cells
 * belong to the class itself. Any assignment to a cell, or to the field, is therefore seen by
 * every later reader in the same process.
 */
using UnityEngine;

/// <summary>
/// Each row's columns run from index 0 to 6 in the order of the existing comment, so
/// storeItems.GetLength(1) is 7 and storeItems.GetLength(0) is 31. For example, storeItems[6, 0] is
/// "Hacktion Comics #1" and storeItems[6, 2] is "500", its price, which int.Parse turns into 500.
/// The item IDs in column 6 rise by one per row from "900000", so row i carries the ID 900000 + i.
/// For instance, row 30 is "Spare Tire" with "900030", which lets a caller recover a row index from
/// an ID by subtracting 900000. Because it is a rectangular array, every row must keep exactly
/// seven entries for the initializer to compile, so adding an item means supplying all seven
/// strings in this order.
/// </summary>
public class StoreJunk {
	
	//Name, Description, Buy Price, Icon, Prefab, Quantity, "Item ID"
	
	public static string[,] storeItems = {
		{ "2 Cents", "How much is someone's opinion worth? I think there's a pretty clear consensus on the subject: roughly 2 cents.", "50", "Ico_Junk_2Cents", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_2Cents", "10", "900000" },
		{ "8 Ball", "All signs point to the end of the world.", "100", "Ico_Junk_8Ball", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_8Ball", "10", "900001" },
		{ "ABC Gum", "Already Been Chewed AND on the bottom of my shoe... ewww.", "50", "Ico_Junk_ABCGum", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_ABCGum", "10", "900002" },
		{ "Apple", "Hey, there's already a bite out of this! Gross...", "50", "Ico_Junk_Apple", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Apple", "10", "900003" },
		{ "Deflated Basketball", "What do you call a basketball that's completely flat? A deflated Basketball! What else would you call it?", "50", "Ico_Junk_Basketball", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Basketball", "10", "900004" },
		{ "Gas Station 'cheese' burger", "I can haz cheezeburger?", "50", "Ico_Junk_Cheeseburger", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Burger", "10", "900005" },
		{ "Hacktion Comics #1", "This rarest of comics would have been worth millions, had it not been forgotten under the couch to rot.", "500", "Ico_Junk_Comic", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Comic", "10", "900006" },
		{ "Dentures", "Hey! Hold on to these... They might come in handy someday!", "100", "Ico_Junk_Dentures", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Dentures", "10", "900007" },
		{ "Ducky", "You know, in some cultures, people are forbidden to bathe unless they have a fully functional rubber ducky in the tub with them. True story.", "50", "Ico_Junk_RubberDucky", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Duck", "10", "900008" },
		{ "Gnawed Fish Carcas", "Looks like kitteh left you a gift!", "100", "Ico_Junk_FishBones", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Fishbones", "10", "900009" },
		{ "Broken Light Bulb", "I guess it wasn't such a bright idea after all...", "50", "Ico_Junk_LightBulb", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_LightBulb", "10", "900010"},
		{ "Litter Box", "Oh look!  A bunch of little candy bars placed in a sterile packing material! Yum!", "50", "Ico_Junk_KittyLitter", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_LitterBox", "10", "900011" },
		{ "Milk?", "Got Milk..?  Or is it cottage cheese..?", "50", "Ico_Junk_Milk", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Milk", "10", "900012" },
        { "Oligopoly Card", "What's the difference between a 'Monopoly' and an 'Oligopoly'? While both are potentially lethal to an economy, Oligopolies are (for some reason) legal. WEEEEeeee!", "50", "Ico_Junk_ParkedPlace", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_ParkPlaceCard", "10", "900013" },
        { "Pencil", "Make sure to fill in the circles completely using a number 2 pencil, and NO CHEATING!", "50", "Ico_Junk_Pencil", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Pencil", "10", "900014" },
        { "Ancient Relic", "This thing vaguely resembles a phone, but with some strange tail-like appendage affixed to it.", "100", "Ico_Junk_Phone", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Phone", "10", "900015" },
        { "Prom Queen Sash", "If I can't be the Prom Queen, nobody can!", "100", "Ico_Junk_Sash", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_PromSash", "10", "900016" },
        { "Old Vinyl Record", "Get ready to... Drop the beet?", "500", "Ico_Junk_BeetlesRecord", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Record", "false", "900017" },
        { "Remote Control", "Finally! I've been looking for this everywhere! ...aaaaaaand OF COURSE the batteries are dead...", "50", "Ico_Junk_Remote", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Remote", "10", "900018" },
        { "Unlucky Scratcher", "Looks like your luck ran out, again...", "50", "Ico_Junk_Scratcher", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Scratcher", "10", "900019" },
        { "Dirty Old Sock", "All that time wasted trying to find this lost sock in the laundry, and it was right here the whole time!", "50", "Ico_Junk_Sock", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Sock", "10", "900020" },
        { "Spinach", "Lean, mean, green, and good for your spleen!", "100", "Ico_Junk_Spinach", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Spinach", "10", "900021" },
        { "Sponge", "If you have never affixed small square pants to a kitchen sponge, what are you doing with your life?", "200", "Ico_Junk_Sponge", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Sponge", "10", "900022" },
        { "Sickly Squid Eye", "Woe betide those who happen upon the baleful gaze of the Sickly Squid Eye!", "200", "Ico_Junk_SquidEye", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_SquidEye", "10", "900023" },
        { "'Terlet' Brush", "What better way to defy the end of the world than by keeping a tidy toilet?", "100", "Ico_Junk_ToiletBrush", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Toiletbrush", "10", "900024" },
        { "Toothpaste and Toothbrush", "Nothing says 'clean' like the freshly brushed decomposing teeth of a partially zombified mouth...", "50", "Ico_Junk_ToothBrushPaste", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_ToothBrushPaste", "10", "900025" },
        { "Turkey Leg", "A huge hunka turkey leg, fresh from the renaissance faire that you went to a year ago.", "50", "Ico_Junk_TurkeyLeg", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_TurkeyLeg", "10", "900026" },
        { "Lost Keys", "Yikes! Don't wanna lose these! They got the key to the BZW! (Big Zombie Wagon)", "200", "Ico_Junk_Keys", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Keys", "10", "900027" },
        { "Slice-o-Cake", "It's so delicious and moist! No lie!", "100", "Ico_Junk_Cake", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Cake", "10", "900028" },
        { "Lucky Rabbit Foot", "So, you have a Lucky Rabbit Foot! Tell me more about how an amputated foot from a furry woodland creature is going to bring you luck...", "100", "Ico_Junk_RabbitFoot", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_RabbitFoot", "10", "900029" },
        { "Spare Tire", "Dana told Sam it looked like he was getting a 'spare tire'. And he was... Out of the trunk of his car.", "100", "Ico_Junk_Tire", "_WorldPrefabs/_Shared/_CrateJunk/_Crate_Tire", "10", "900030" }

    };
}
