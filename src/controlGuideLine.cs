/*
 * Logs a message on every collision, and a second one when the other object's name equals one
 * fixed hierarchy path.
 */
using UnityEngine;

public class controlGuideLine : MonoBehaviour
{
	private GameObject leftBoardRef;

	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnCollisionEnter(Collision col)
	{
		UnityEngine.Debug.Log("guidelineenter1...");
		if (col.gameObject.name == "GameHolder/ProgrammingReferences/BoardLeftBottom/Collider")
		{
			UnityEngine.Debug.Log("guidelineenter...");
		}
	}
}
