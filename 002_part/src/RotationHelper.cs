/*
 * Spins its object about local x at multiplier × 10 degrees per second.
 */
using UnityEngine;

public class RotationHelper : MonoBehaviour {

	public float multiplier = 1;

	void Update () {
		transform.Rotate(Vector3.right *( multiplier *  10) * Time.deltaTime);
	}
}
