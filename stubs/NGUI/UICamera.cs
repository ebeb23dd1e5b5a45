// Stand-in for NGUI's UICamera: the game only names the type; the host delivers the input.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
