// Stand-in for NGUI's UIDraggablePanel: the game only holds references to it.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
