/*
 * While PlayerController.points is 10, 11, 20, 21 and so on, each frame searches active PLANET
 * objects. Until a boss planet is chosen, it hides planets with two children. It takes the planet
 * with three children as bossPlanet and hides the two entries after it. It then detaches its
 * parent from the grandparent and glides toward the player's planet until Delay clears approaching
 * a second later.
 */
using UnityEngine;
using System.Collections;

public class BossScript : MonoBehaviour 
{
	bool approaching = true;
	bool boss = true;
	public Transform player;
	GameObject[] planets;
	GameObject bossPlanet;

	void Update () 
	{
		planets = GameObject.FindGameObjectsWithTag ("PLANET");
		// Once chosen, bossPlanet is switched back on each frame.
		if (bossPlanet) 
		{
			bossPlanet.SetActive (true);
		}
		if (PlayerController.points % 10 == 0 || PlayerController.points % 10 == 1) 
		{
			if (PlayerController.points != 0 && PlayerController.points != 1)
			{
				for (int i = 0; i < planets.Length; i++) 
				{
					if (planets [i].transform.childCount == 2) 
					{
						if (boss) 
						{
							planets [i].SetActive (false);
						}
					} 
					else 
					{
						if (planets [i].transform.childCount == 3) 
						{
							bossPlanet = planets [i];
							boss = false;	
							// The bounds check keeps i + 2 inside the array; a boss planet among
							// the last two entries hides nothing after it.
							if (i + 2 < planets.Length) 
							{
								planets [i + 1].SetActive (false);
								planets [i + 2].SetActive (false);
							}
						}
					}
				}
				transform.parent.parent = null;
				if (approaching && player.parent) 
				{
					// The target is 5 units left of and 5 above the player's planet.
					Vector3 newPosition = new Vector3 (player.parent.position.x - 5,player.parent.position.y + 5,player.parent.position.z);
					transform.position = Vector3.Lerp (transform.position, newPosition, 10 * Time.deltaTime);
					StartCoroutine (Delay ());
				}
			}
		}
	}
	IEnumerator Delay()
	{
		yield return new WaitForSeconds (1f);
		approaching = false;
	}
}
