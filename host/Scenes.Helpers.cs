// The bench scene "Helpers": the small helper scripts, each on its own object, as the editor's scenes would hold them.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A bench for the small helpers, each on its own object.</summary>
	static partial void Helpers()
	{
		Camera("Main Camera");
		UILabel clock = Add<UILabel>("ClockLabel", null);
		clock.gameObject.AddComponent<MyDateTime>().lDate = clock;
		Obj("Profiles", null, typeof(RESET));
	}

}
