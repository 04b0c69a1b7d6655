/*
 * Spins the object each frame at rotVector degrees per second.
 */
using UnityEngine;
public class Rotator : MonoBehaviour 
{
	[SerializeField] private Vector3 rotVector;

	private void Update() 
    {
		transform.Rotate (rotVector * Time.deltaTime);
	}
}
