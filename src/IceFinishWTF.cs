/*
 * Writes a debug log message on any collision with this object.
 */
using UnityEngine;

public class IceFinishWTF : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		Globals.DebuggerLog("OK HERE WE ARE AT THE ICE FINISH SO WTF IS GOING ON HERE?!?!?!");
	}
}
