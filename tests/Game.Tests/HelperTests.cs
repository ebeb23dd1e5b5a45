/*
 * Two Helpers-scene checks: the clock label is empty for the first second and shows a date and
 * 12-hour time by 1.3 s, and a profile file is deleted only when DELETE is not 1.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class HelperTests : Play
{
	[Fact]
	public void ClockLabelShowsTheTimeAfterSixtySteps()
	{
		Load("Helpers");
		UILabel clock = Find<UILabel>("ClockLabel");
		Wait(1.0f);
		Assert.True(string.IsNullOrEmpty(clock.text));
		Wait(0.3f);
		Assert.Matches(@"^\w{3}-\d{2} \d{2}:\d{2} (AM|PM)$", clock.text);
	}

	[Fact]
	public void ResetDeletesProfileFilesUnlessDeleteIsOne()
	{
		string file = Path.Combine(dataPath, "ProfilesProfile2.bytes");
		File.WriteAllText(file, "x");
		PlayerPrefs.SetInt("DELETE", 1);
		Load("Helpers");
		Wait(0.1f);
		Assert.True(File.Exists(file));

		PlayerPrefs.SetInt("DELETE", 0);
		Load("Helpers");
		Wait(0.1f);
		Assert.False(File.Exists(file));
	}
}
