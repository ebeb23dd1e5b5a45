/*
 * Holds a draggable panel reference and parking settings; Start is empty, so nothing here acts on
 * them.
 */
using UnityEngine;

public class InAppBarPark : MonoBehaviour
{
	public UIDraggablePanel iconBar;
	public bool parked = false;
	public float posDiff;
	
	public Vector3 newSpeed = Vector3.zero;
	private float threshold = 0.5f;
	
	void Start()
	{
	}
};
