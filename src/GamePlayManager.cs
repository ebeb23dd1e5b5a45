/// <summary>
/// Names for the play's worlds, as GameLevel.CurrentWorld gives them.
/// </summary>
public class GamePlayManager
{
	public class World
	{
		/// <summary>
		/// The graveyard, the first world: the one world that fights with fists but does not hide
		/// the gun when the characters are placed, so the avatar holsters it.
		/// </summary>
		public const int Nick = GameLevel.WorldTypes.GRAVE;
	}
}
