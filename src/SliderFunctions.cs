/*
 * After 0.1 s this slider's maxValue grows by one less than the visible planets, and each landing
 * adds one to value. From 0.3 s, CheckForCompletion runs every 0.1 s and ends the level when the
 * slider fills or the player sits on one of objects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SliderFunctions : MonoBehaviour
{
	public LevelPlayer player;
	bool stop;
	public GameObject[] objects;
	public GameObject image;
	void Start()
	{
		StartCoroutine (Delay2 ());
		InvokeRepeating ("CheckForCompletion", 0.3f, 0.1f);
	}
	void CheckForCompletion()
	{
		for (int i = 0; i < objects.Length; i++) 
		{
			if (player.transform.parent == objects [i].transform) 
			{
				LevelComplete ();
			}
		}
		if (GetComponent<Slider> ().maxValue == GetComponent<Slider> ().value) 
		{
			LevelComplete ();
		}
	}
	IEnumerator Delay2()
	{
		yield return new WaitForSeconds (0.1f);
		// With 5 planets whose MeshRenderer is on, maxValue rises by 5 then falls by 1, a net 4.
		for (int i = 0; i < GameObject.FindGameObjectsWithTag ("PLANET").Length; i++) 
		{
			if (GameObject.FindGameObjectsWithTag("PLANET")[i].GetComponent<MeshRenderer>().enabled == true) 
			{
				GetComponent<Slider> ().maxValue++;
			}
		}
		GetComponent<Slider> ().maxValue--;
	}
	void Update()
	{
		// stop lasts 0.1 s, like LevelPlayer's collided flag, so one landing counts once.
		if (player.collided && !stop) 
		{
			GetComponent<Slider> ().value++;
			stop = true;
			StartCoroutine (Delay ());
		}
	}
	void LevelComplete()
	{
		// The key is a PLANET object's material name, which InteractableButtons matches against
		// button names.
		PlayerPrefs.SetInt (GameObject.FindGameObjectWithTag ("PLANET").GetComponent<MeshRenderer> ().material.name, 1);
		print (GameObject.FindGameObjectWithTag ("PLANET").GetComponent<MeshRenderer> ().material.name);
		Time.timeScale = 0.4f;
		StartCoroutine (Delay3 ());
		image.SetActive (true);
		image.transform.GetChild (0).gameObject.SetActive (true);
	}
	IEnumerator Delay3()
	{
		yield return new WaitForSeconds (1.4f);
		SceneManager.LoadScene (5);
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (0.1f);
		stop = false;
	}
}
