// Stand-in for NGUI's UIWidget: the shared base of the drawn widgets; only their alpha is kept.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1f;
}
