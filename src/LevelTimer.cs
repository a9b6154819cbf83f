/*
 * Each SlowTime call spends and saves one TIME unit, running at 0.6 speed for the 8 s scaled wait,
 * about 13.3 real seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LevelTimer : MonoBehaviour 
{
	public Text text;
	int timeLeft;
	void Start () 
	{
		Time.timeScale = 1;
		timeLeft = PlayerPrefs.GetInt ("TIME");
	}
	void Update()
	{
		text.text = timeLeft.ToString ();
	}
	public void SlowTime()
	{
		if (timeLeft <= 0)
			return;
		Time.timeScale = 0.6f;
		StartCoroutine (Delay ());
		timeLeft--;
		PlayerPrefs.SetInt ("TIME", timeLeft);
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (8f);
		Time.timeScale = 1;
	}
}
