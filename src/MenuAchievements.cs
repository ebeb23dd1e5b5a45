/*
 * Drives one achievement tile in the menu. Start reads the stored progress from PlayerPrefs under
 * the achievement key plus the profile ID, then shows the tile as locked, in progress with a
 * scaled bar, or awarded with a trophy chosen by difficulty. The tile hooks itself to
 * MenuMain.onSlotClicked, so each slot click reruns Start and registers the tile's details under
 * the profile ID plus the GameObject name. Globals.achieveTotal counts tiles until counting is
 * finished. When registrations reach that total, five fixed best-distance entries are added and
 * the shared list is cleared.
 */
using UnityEngine;

public class MenuAchievements : MonoBehaviour
{
		/// <summary>
		/// Stored progress read in Start; compared with achieveStart and achieveTarget to pick the
		/// display state.
		/// </summary>
		private int currentTotal;
		/// <summary>
		/// Width of the progress range, achieveTarget minus achieveStart, used as the denominator
		/// of the bar fraction.
		/// </summary>
		private int difference;
		private float percent;
		private Vector3 progressScale;
		private bool locked = false;
		/// <summary>
		/// Set once RegisterListeners has run, so later Start calls from slot clicks do not
		/// subscribe again.
		/// </summary>
		private bool listeners;
		private int[] achieveArray;

		public string achievement;
		public string title;
		public string description;
		public int achieveStart;
		public int achieveTarget;
		/// <summary>
		/// Picks the trophy in Award: 0 to 3 select trophy1 to trophy4, and any other value changes
		/// no trophy.
		/// </summary>
		public int difficult;
		public GameObject trophy1;
		public GameObject trophy2;
		public GameObject trophy3;
		public GameObject trophy4;
		public GameObject glimmer;
		public GameObject lockIcon;
		public GameObject goTitle;
		public GameObject goDescription;
		public UILabel lblTitle;
		public UILabel lblDesc;
		public GameObject backgroundNormal;
		public GameObject backgroundAwarded;
		public GameObject progressWindow;
		public Transform progressBar;
		public UILabel completed;
		private Vector3 iScale;

		/// <summary>
		/// Hides all trophies and progress UI and shows the lock icon; Start calls this first, so
		/// every tile begins here before its progress is applied.
		/// </summary>
		void LockAchievement ()
		{
				trophy1.active = false;
				trophy2.active = false;
				trophy3.active = false;
				trophy4.SetActiveRecursively (false);
				glimmer.GetComponent<ParticleSystem> ().Stop ();
				lockIcon.active = true;
				goTitle.active = true;
				goDescription.active = true;
				backgroundNormal.active = true;
				backgroundAwarded.active = false;
				progressWindow.SetActiveRecursively (false);
				progressBar.active = false;
				completed.enabled = false;
		}

		void InProgress ()
		{
				trophy1.active = false;
				trophy2.active = false;
				trophy3.active = false;
				trophy4.SetActiveRecursively (false);
				glimmer.GetComponent<ParticleSystem> ().Stop ();
				lockIcon.active = false;
				goTitle.active = true;
				goDescription.active = true;
				backgroundNormal.active = true;
				backgroundAwarded.active = false;
				progressWindow.SetActiveRecursively (true);
				progressBar.active = true;
				completed.enabled = true;
				progressWindow.SetActiveRecursively (true);
				// Start calls this only when achieveStart <= currentTotal < achieveTarget, so
				// difference is positive and percent lies in [0,1). Example: start 10, target 30,
				// current 25 gives "15/20", percent 0.75 and a bar x scale of 104.25.
				completed.text = (currentTotal - achieveStart).ToString () + "/" + difference.ToString ();
				percent = ((float)(currentTotal - achieveStart) / (float)difference);
				progressScale.x = percent * 139f;
				progressBar.localScale = progressScale;
		}

		/// <summary>
		/// Shows the awarded background and hides the lock and progress UI; the trophy shown
		/// depends on difficult.
		/// </summary>
		void Award ()
		{
				switch (difficult) {
				case 0:
						SetAch1 ();
						break;
				case 1:
						SetAch2 ();
						break;
				case 2:
						SetAch3 ();
						break;
				case 3:
						SetAch4 ();
						break;
				}
				lockIcon.active = false;
				goTitle.active = true;
				goDescription.active = true;
				backgroundNormal.active = false;
				backgroundAwarded.active = true;
				progressWindow.SetActiveRecursively (false);
				progressBar.active = false;
				completed.enabled = false;
		}
		
		void SetAch1 ()
		{
				trophy1.active = true;
				trophy2.active = false;
				trophy3.active = false;
				trophy4.SetActiveRecursively (false);
				glimmer.GetComponent<ParticleSystem> ().Stop ();
		}
		
		void SetAch2 ()
		{
				trophy1.active = false;
				trophy2.active = true;
				trophy3.active = false;
				trophy4.SetActiveRecursively (false);
				glimmer.GetComponent<ParticleSystem> ().Stop ();
		}
		
		void SetAch3 ()
		{
				trophy1.active = false;
				trophy2.active = false;
				trophy3.active = true;
				trophy4.SetActiveRecursively (false);
				glimmer.GetComponent<ParticleSystem> ().Stop ();
		}
		
		/// <summary>
		/// Only this level activates trophy4's children and plays the glimmer particles; the other
		/// three stop them.
		/// </summary>
		void SetAch4 ()
		{
				trophy1.active = false;
				trophy2.active = false;
				trophy3.active = false;
				trophy4.SetActiveRecursively (true);
				glimmer.GetComponent<ParticleSystem> ().Play ();
		}

		/// <summary>
		/// Also subscribed to MenuMain.onSlotClicked, so it reruns on each slot click and rereads
		/// progress for the current profile.
		/// </summary>
		void Start ()
		{
				LockAchievement ();
				// This guard keeps later Start calls from adding duplicate handlers.
				if (!listeners) {
						RegisterListeners ();
				}
				lblTitle.text = title;
				lblDesc.text = description;
				// A missing key reads as 0, which stays locked unless achieveStart is 0 or less.
				currentTotal = PlayerPrefs.GetInt (achievement + Globals.CurrentProfile.ProfileID, 0);
				difference = achieveTarget - achieveStart;
				// Keeps the bar's existing scale so InProgress only changes x.
				progressScale = progressBar.localScale;
				// The target is tested first, so a total at or past the target awards even though
				// it is also past the start; totals below achieveStart keep the locked view.
				if (currentTotal >= achieveTarget) {
						Award ();
				} else if (currentTotal >= achieveStart) {
						InProgress ();
				}
		}

		/// <summary>
		/// Adds five entries with IDs made of the profile ID followed by 10000 to 10004, each with
		/// difficulty 4 and start and target 0. Unlike RegisterAchievement, it writes these keys
		/// without checking whether they already exist.
		/// </summary>
		void AddBestInfinites ()
		{
				// The following will add 5 more awards to the total
				
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + "10000"));
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10000Title", "Best Graveyard Record!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10000Description", "You have beaten your personal best distance for the Infinite Graveyard level!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10000Achievement", "GraveDistance");
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10000Awarded", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10000Start", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10000Target", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10000Difficult", 4);
				
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + "10001"));
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10001Title", "Best Mech Record!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10001Description", "You have beaten your personal best distance for the Infinite Mech level!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10001Achievement", "MechDistance");
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10001Awarded", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10001Start", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10001Target", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10001Difficult", 4);
				
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + "10002"));
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10002Title", "Best Ice Record!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10002Description", "You have beaten your personal best distance for the Infinite Ice level!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10002Achievement", "IceDistance");
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10002Awarded", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10002Start", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10002Target", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10002Difficult", 4);
				
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + "10003"));
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10003Title", "Best Jungle Record!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10003Description", "You have beaten your personal best distance for the Infinite Jungle level!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10003Achievement", "JungleDistance");
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10003Awarded", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10003Start", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10003Target", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10003Difficult", 4);
				
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + "10004"));
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10004Title", "Best Lava Record!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10004Description", "You have beaten your personal best distance for the Infinite Lava level!");
				PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + "10004Achievement", "LavaDistance");
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10004Awarded", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10004Start", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10004Target", 0);
				PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + "10004Difficult", 4);
		}

		void RegisterAchievement ()
		{
				// The tile's ID is the profile ID followed by the GameObject name, so the joined
				// string must parse as an int for this to succeed.
				MenuMain.achieveList.Add (int.Parse (Globals.CurrentProfile.ProfileID + transform.name.ToString ()));
				Globals.achieveCount++;
				
				// Details are written only when the Title key is absent, so entries already saved
				// for this profile keep their values.
				if (!PlayerPrefs.HasKey (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Title")) {
						PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Title", title);
						PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Description", description);
						PlayerPrefs.SetString (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Achievement", achievement);
						PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Awarded", 0);
						PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Start", achieveStart);
						PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Target", achieveTarget);
						PlayerPrefs.SetInt (Globals.CurrentProfile.ProfileID + transform.name.ToString () + "Difficult", difficult);
				}
				
				// When every counted tile has registered, the array is sized for the tiles plus
				// the five extra entries. The list is then cleared, the count reset, and
				// achievesCounted set so RegisterListeners stops adding to achieveTotal.
				if (Globals.achieveCount == Globals.achieveTotal) {
						Globals.DebuggerLog ("Create Achieves Playerprefs");
						achieveArray = new int[Globals.achieveTotal + 5];
						AddBestInfinites ();
						MenuMain.achieveList.CopyTo (achieveArray);
            System.Array.Sort(achieveArray);
						achieveArray = null;
						MenuMain.achieveList.Clear ();
						Globals.achieveCount = 0;
						Globals.achievesCounted = true;
				}
		}

		/// <summary>
		/// Each tile adds one to achieveTotal until counting is finished; RegisterAchievement waits
		/// for that total.
		/// </summary>
		void RegisterListeners ()
		{
				listeners = true;
				if (!Globals.achievesCounted) {
						Globals.achieveTotal++;
				}
				// Start is subscribed before RegisterAchievement, so it runs first on each click.
				MenuMain.onSlotClicked += Start;
				MenuMain.onSlotClicked += RegisterAchievement;
		}

		/// <summary>
		/// Removes the same two handlers RegisterListeners adds.
		/// </summary>
		void ClearListeners ()
		{
				MenuMain.onSlotClicked -= Start;
				MenuMain.onSlotClicked -= RegisterAchievement;
		}

}
