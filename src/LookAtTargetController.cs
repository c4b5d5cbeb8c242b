using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
	//The transform the arrow points at; GameManager sets it every frame
	public Transform Target;

	void Update ()
	{
		if (Target) {
			transform.LookAt (Target);
		}
	}
}
