/*
 * Turns this object about its own up axis at speed degrees per second.
 */
using UnityEngine;

public class EarthSpinScript : MonoBehaviour 
{
	public float speed = 10;
	void Update () 
	{
		transform.Rotate (Vector3.up, speed * Time.deltaTime, Space.Self); 
	}
}
