/*
 * Spins this object about its z axis at 100 degrees per second of scaled time.
 */
using UnityEngine;

public class BossRotation : MonoBehaviour 
{
	void Update() 
	{
		transform.Rotate (0, 0, 100 * Time.deltaTime); 
	}
}
