/*
 * Shows one randomly chosen gameplay hint in the UILabel on this object. The choice is made once,
 * when the component starts. The text then stays fixed for the rest of the object's lifetime.
 */
using UnityEngine;

public class HintsAndTips : MonoBehaviour
{
	UILabel lblHints;
	string[] names = new string[] { "Alex", "Jordan", "Casey" };
	/// <summary>
	/// The hint pool that Start picks from. Adding or removing entries needs no other change,
	/// because the random index is bounded by hints.Length.
	/// </summary>
	string[] hints = new string[] { "Not only is she super smart, Jane can jump super high!",
		"Many years of playing Pee Wee football have made Nick incredibly strong!",
		"'eMan' can have a permanent double-jump, thanks to his trusty thrusty rocket-pack chest upgrade!",
		"Some levels play to the strengths of Nick, others to Jane!",
		"Each world has a special unlockable costume that's a total game-changer!",
		"Just can't get that last collectible? Grab the Bike Flag Belt in the store!",
		"'Like' us on Facebook to stay in the know for all things Nick and Jane!",
		"Have you followed Meldaro on twitter yet? All the COOL kids are doing it!",
		"Enjoying Nick and Jane? Tell your buddies!",
		"Collecting 100% of the goodies in a level will award you BIG BUCKS! AND it will reset the level, providing you with loads MORE goodies to collect!",
		"Keep missing those jumps? Look to the collectibles' patterns as clues!",
		"Megabots have a glaring weakness in their design- Headshots do MEGA-damage!",
		"Some of the costumes in the store have special abilities that affect gameplay! Others just have the special ability of making you look super cool!",
		"Wanna see more of the level? Grab those Brass Goggles from the store and ZOOOOOM OOOOUT!",
		"World-Costumes' special abilities only work once you've unlocked each piece of the 5-piece set.",
		"Crates contain some pretty cool things, so make sure you find all 5 on each level!",
		"eMan's upgraded hand-blasters make obstacles a breeze!",
		"eMan's upgraded Hydraulic Leg Boosters allow him to jump to a ridiculous height! RIDICULOUS!",
		"eMan's upgraded Cranial Enhancement allows you to see more of the world around you! Check it out!",
		"Do you think being partially-zombified is a blessing or a curse?"};

	// Use this for initialization
	void Start()
	{
		// Expects a UILabel on this same GameObject; if there is none, lblHints is null and the
		// next line throws.
		lblHints = transform.GetComponent<UILabel>();
		// The int overload of Random.Range excludes its upper bound, so with 20 hints the index
		// falls in 0..19 and each hint is equally likely.
		lblHints.text = hints[Random.Range(0,hints.Length)];
	}
}
