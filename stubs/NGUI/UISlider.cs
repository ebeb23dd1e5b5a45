// Stand-in for NGUI's UISlider: a 0..1 value that sends "OnSliderChange" with the slider to its eventReceiver when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			if (mValue == value) return;
			mValue = value;
			if (eventReceiver != null) eventReceiver.SendMessage("OnSliderChange", this);
		}
	}
}
