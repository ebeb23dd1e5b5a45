// Stand-in for NGUI's UIPanel: the game only switches it on and off (Behaviour.enabled).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
}
