/*
 * Names easing curve kinds, from an abrupt step through linear and sine to quintic.
 */
namespace Util
{
	public enum EasingType
	{
		Step,
		Linear,
		Sine,
		Quadratic,
		Cubic,
		Quartic,
		Quintic
	}
}
