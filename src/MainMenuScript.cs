/*
 * Start resets the RAPID, SHOWAD and Scene flags and posts HIGHSCORE to the leaderboard. Update
 * refreshes labels, spins the earth and slides the camera. Play and Rapid run Delay, then Delay2.
 * That chain loads the tutorial scene 2 on the first run and scene 1 after, and Rapid also sets
 * RAPID to 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class MainMenuScript : MonoBehaviour 
{
	public GameObject earth;
	public GameObject fadeImage;
	public Button rapid;
	public Text highScore;
	public GameObject cam;
	public GameObject text;
	bool settings;
	bool hideSettings;
	public Text rapidScore;
	public GameObject image;
	public GameObject music;
	public GameObject rapidText;
	public GameObject newThing;
	bool reduceVolume;
	bool reduceVolume2;
	public GameObject image2;
	public void OpenLevels()
	{
		StartCoroutine (Delay6 ());
		image2.SetActive (true);
		reduceVolume2 = true;
	}
	IEnumerator Delay6()
	{ 
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene (5);
	}
	void Start () 
	{
		PlayerPrefs.SetInt ("SHOWAD", 0);
		PlayerPrefs.SetInt ("RAPID", 0);
		PlayerPrefs.SetInt ("Scene", 0);
		if (Time.timeScale < 1) 
		{
			Time.timeScale = 1;
		}
		// Both timers run all along but only act once their flag is set: 0.1 every 0.1 s empties
		// full volume in about 1 s, 0.1 every 0.05 s in about 0.5 s, matching OpenLevels'
		// half-second wait.
		InvokeRepeating ("ReduceVolume", 0.1f, 0.1f);
		InvokeRepeating ("ReduceVolume2", 0.05f, 0.05f);
		if (PlayerPrefs.GetInt ("NEW") == 1) 
		{
			newThing.SetActive (true);
		}
		GooglePlayScript.instance.AddToLeaderboard("LEADERBOARD_ID", PlayerPrefs.GetInt ("HIGHSCORE"));
	}
	public void Tutorial()
	{
		SceneManager.LoadScene (2);
	}
	public void PlanetsMenu()
	{
		SceneManager.LoadScene (3);
	}
	public void Quit()
	{
		Application.Quit ();
	}
	void Update () 
	{
		if (PlayerPrefs.GetInt ("FIRST TIME") == 0) 
		{
			// Rapid stays locked until Delay2 stores FIRST TIME after the first Play.
			rapid.interactable = false;
		}
		rapidScore.text = "Rapid Death High Score: " + PlayerPrefs.GetInt ("RAPIDHIGH").ToString ();
		earth.transform.Rotate (new Vector3 (10, 10, 10) * Time.deltaTime);
		highScore.text = "High Score " + PlayerPrefs.GetInt ("HIGHSCORE");
		if (settings) 
		{
			// settings and hideSettings each hold for 0.5 s, letting the Lerp at 10 * deltaTime
			// bring the camera near y -12.79 or back to y 1.
			Vector3 pos = Vector3.Lerp (cam.transform.position, new Vector3 (0, -12.79f, -10), 10 * Time.deltaTime);
			cam.transform.position = pos;
		}
		if (hideSettings) 
		{
			Vector3 pos = Vector3.Lerp (cam.transform.position, new Vector3 (0, 1, -10), 10 * Time.deltaTime);
			cam.transform.position = pos;
		}
	}
	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Pelvivia+Belvaza");
	}
	public void Return()
	{
		hideSettings = true;
		StartCoroutine (Delay5 ());
	}
	IEnumerator Delay5()
	{
		yield return new WaitForSeconds (0.5f);
		hideSettings = false;
	}
	public void Play()
	{
		earth.GetComponent<Animator> ().Play ("EarthPlay", -1, 0f);
		text.GetComponent<Animator> ().Play ("SizeIncrease", -1, 0f);
		StartCoroutine (Delay ());
		reduceVolume = true;
	}
	void ReduceVolume()
	{
		if (reduceVolume) 
		{
			music.GetComponent<AudioSource> ().volume -= 0.1f;
		}
	}
	void ReduceVolume2()
	{
		if (reduceVolume2) 
		{
			music.GetComponent<AudioSource> ().volume -= 0.1f;
		}
	}
	public void Rapid()
	{
		earth.GetComponent<Animator> ().Play ("EarthPlay", -1, 0f);
		rapidText.GetComponent<Animator> ().Play ("SizeIncrease", -1, 0f);
		StartCoroutine (Delay ());
		PlayerPrefs.SetInt ("RAPID", 1);
		reduceVolume = true;
	}
	public void Settings()
	{
		settings = true;
		StartCoroutine (Delay4 ());
	}
	IEnumerator Delay4()
	{
		yield return new WaitForSeconds (0.5f);
		settings = false;
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (1);
		image.GetComponent<Animator> ().Play ("Reverse", -1, 0f);
		StartCoroutine (Delay2 ());
	}
	IEnumerator Delay2()
	{
		yield return new WaitForSeconds (2);
		if (PlayerPrefs.GetInt ("FIRST TIME") == 0) 
		{
			// The first play goes to the tutorial and records that it happened.
			PlayerPrefs.SetInt ("FIRST TIME", 1);
			SceneManager.LoadScene (2);
		}
		else
		SceneManager.LoadScene (1);
	}	
}
