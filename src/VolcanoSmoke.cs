using UnityEngine;

public class VolcanoSmoke : MonoBehaviour {
	
	Vector4 smokePos;
	Renderer smokeRend;
	Material smokeMat;

	// Use this for initialization
	void Start () {
		smokeRend = GetComponent<Renderer>();
		smokeMat = smokeRend.material;
		
		smokePos = Vector4.zero;
	}
	
	// Update is called once per frame
	void Update () {
		// The offset falls 0.1 per second, so one full 1-to-0 cycle takes ten seconds before it
		// wraps.
		smokePos.y -= 0.1f * Time.deltaTime;
		if (smokePos.y <= 0.0f) {
			smokePos.y = 1.0f;
		}
		smokeMat.SetVector("_echoScrollUV", smokePos);
	}
}
