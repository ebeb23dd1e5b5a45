// Stand-in for the engine sample scripts' SmoothRandom: a vector that drifts smoothly about -1..1 over time.
using UnityEngine;

public class SmoothRandom
{
	/// <summary>Each axis is a sum of sines of Time.time * speed at unrelated frequencies and phases.</summary>
	public static Vector3 GetVector3(float speed)
	{
		float t = Time.time * speed;
		return new Vector3(Wave(t, 0f), Wave(t, 11.3f), Wave(t, 27.9f));
	}

	static float Wave(float t, float phase)
	{
		return (Mathf.Sin(t * 1.13f + phase) + 0.5f * Mathf.Sin(t * 2.71f + phase * 1.7f) + 0.25f * Mathf.Sin(t * 5.23f + phase * 2.3f)) / 1.75f;
	}
}
