/*
 * Each Timer call spends one TIME unit on 8 scaled seconds at 0.6 speed, locking the button
 * meanwhile. The count is saved only once PlayerController.endGame is set. A score of 100 or more
 * adds one unit, and once limits that to a single grant.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class StartSpaceTime : MonoBehaviour 
{
	int timeLeft;
	public Text text;
	public Button button;
	bool once = false;
	void Start () 
	{
		timeLeft = PlayerPrefs.GetInt ("TIME");
		Time.timeScale = 1;
	}
	public void Timer()
	{
		if (timeLeft <= 0)
			return;
		timeLeft--;
		Time.timeScale = 0.6f;
		StartCoroutine (Delay ());
		button.interactable = false;
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (8f);
		Time.timeScale = 1;
		button.interactable = true;
	}
	void Update () 
	{
		if (PlayerController.endGame) 
		{
			PlayerPrefs.SetInt ("TIME", timeLeft);
			if (PlayerController.points >= 100 && !once) 
			{
				timeLeft++;
				once = true;
				PlayerPrefs.SetInt ("TIME", timeLeft);
			}
		}
		text.text = timeLeft.ToString ();
	}
}
