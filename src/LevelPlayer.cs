/*
 * Shoot launches the player unless the slider is full. A PLANET collision lands it and flags
 * collided for 0.1 s. An ENEMY hit or about a second in flight calls EndGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelPlayer : MonoBehaviour 
{
	/// <summary>
	/// Ticks down every 0.5 s in flight, so 2 allows about one second.
	/// </summary>
	int airTime = 2;
	bool endLevel;
	public GameObject image;
	public Slider slider;
	float x;
	bool inAir;
	[HideInInspector]
	public bool collided;
	bool shoot;

	void ReduceAirTime()
	{
		if(inAir)
		{
			airTime--;
		}
	}
	public void Shoot()
	{
		shoot = true;
	}
	void Update () 
	{
		Vector3 position = transform.position;
		position.z = 0;
		transform.position = position;
		// x is -20 in flight; LookAt aims forward at the planet on landing, so a negative z move
		// carries the player away from it.
		transform.Translate (0, 0, x * Time.deltaTime);
		if (shoot && slider.maxValue != slider.value) 
		{
			x = -20;
			transform.parent = null;
			// Off for 0.06 s so the launch does not hit the planet just left.
			GetComponent<CircleCollider2D> ().enabled = false;
			StartCoroutine (Delay ());
			inAir = true;
			shoot = false;
		}
		// endLevel keeps EndGame from running again on later frames.
		if (airTime == 0 && !endLevel) 
		{
			EndGame ();
		}
	}
	void Start()
	{
		InvokeRepeating ("ReduceAirTime", 0.5f, 0.5f);
	}
	void EndGame()
	{
		endLevel = true;
		image.SetActive (true);
		StartCoroutine (Delay3 ());
		// At 0.6 speed, Delay3's 1.3 s wait lasts about 2.2 real seconds.
		Time.timeScale = 0.6f;
		GetComponent<CircleCollider2D> ().enabled = false;
	}
	IEnumerator Delay3()
	{
		yield return new WaitForSeconds (1.3f);
		SceneManager.LoadScene (5);
		PlayerPrefs.SetInt ("Scene", 1);
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (0.06f);
		GetComponent<CircleCollider2D> ().enabled = true;
	}
	IEnumerator Delay2()
	{
		yield return new WaitForSeconds (0.1f);
		collided = false;
	}
	void OnCollisionEnter2D(Collision2D collision)
	{
		if (collision.transform.tag == "PLANET") 
		{
			transform.parent = collision.transform;
			x = 0;
			inAir = false;
			airTime = 2;
			collided = true;
			StartCoroutine (Delay2 ());
			transform.LookAt (transform.parent);
		}
		if (collision.transform.tag == "ENEMY") 
		{
			EndGame ();
			x = 0;
		}
	}
}
