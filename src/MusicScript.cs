/*
 * Fades the music in by 0.1 every 0.1 s, stopping for good once volume passes 0.9.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour 
{
	bool stopIncreasing = false;
	void Start () 
	{
		InvokeRepeating ("IncreaseVolume", 0.1f, 0.1f);
	}
	void IncreaseVolume()
	{
		if (GetComponent<AudioSource> ().volume > 0.9f) 
		{
			stopIncreasing = true;
		}
		if (!stopIncreasing) 
		{
			GetComponent<AudioSource> ().volume += 0.1f;
		}
	}
}
