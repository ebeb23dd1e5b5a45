/*
 * Each frame writes the sine and cosine of time·π; for example, time 0.5 gives 1 and about 0.
 */
using UnityEngine;

public class SineCosine : MonoBehaviour {

	public float time = 0;
	public float sinVal = 0;
	public float cosVal = 0;
	private float pi = Mathf.PI;
	
	void Update () {
		
		sinVal = Mathf.Sin (time * pi);
		cosVal = Mathf.Cos (time * pi);
	}
}
