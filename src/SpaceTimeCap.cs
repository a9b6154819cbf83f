/*
 * On the first run, marked by ONCE, grants 10 TIME units; the count is shown each frame.
 */
using UnityEngine.UI;
using UnityEngine;

public class SpaceTimeCap : MonoBehaviour 
{
	public Text timeCount;
	void Start () 
	{
		if (PlayerPrefs.GetInt ("ONCE") == 0) 
		{
			PlayerPrefs.SetInt ("ONCE", 1);
			PlayerPrefs.SetInt ("TIME", 10);
		}
	}
	void Update () 
	{
		timeCount.text = PlayerPrefs.GetInt ("TIME").ToString ();
	}
}
