/*
 * Eases the camera toward a point offset from the player's current planet, choosing the offset by
 * the PLANET_NAME saved at level selection. Neptune and Titan look 4 units up, and other names
 * look 8 units right. Haumea and Pluto change direction as particular planets are reached. The
 * camera stays put while the player has no parent, that is, while in flight.
 */
using UnityEngine;

public class LevelCamera : MonoBehaviour 
{
	public GameObject player;
	public GameObject planet1;
	public GameObject planet2;
	public GameObject planet3;
	public GameObject planet4;

	bool down;
	bool left;
	bool up;
	public GameObject text;
	void Update () 
	{
		if (player.transform.parent)
		{
			if (PlayerPrefs.GetString ("PLANET_NAME") == "Neptune") 
			{
				Vector3 newPosition = new Vector3 (player.transform.parent.position.x,player.transform.parent.position.y + 4,transform.position.z);
				// Each Lerp by 0.125 covers an eighth of the remaining gap per frame and keeps the
				// camera's own z.
				transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
			}
			else
				if (PlayerPrefs.GetString ("PLANET_NAME") == "Haumea") 
				{
					// The flags are only rewritten on planet1 to planet3, so after leaving one the
					// camera keeps its direction until another is reached; before any of them the
					// last branch aims 8 units right.
					if (player.transform.parent == planet1.transform)
					{
						down = true;
						left = false;
						up = false;
					}
					else
					if (player.transform.parent == planet2.transform)
					{
						left = true;
						down = false;
						up = false;
					}
					else
					if (player.transform.parent == planet3.transform)
					{
						up = true;
						left = false;
						down = false;
					}
					// planet1 looks 4 down, planet2 8 left, planet3 4 up.
					if(down)
					{
						Vector3 newPosition = new Vector3 (player.transform.parent.position.x ,player.transform.parent.position.y - 4,transform.position.z);
						transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
					}
					else
						if(left)
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x - 8,player.transform.parent.position.y,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
						else
							if(up)
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x,player.transform.parent.position.y + 4,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
						else
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x + 8,player.transform.parent.position.y,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
				}
				else
					if (PlayerPrefs.GetString ("PLANET_NAME") == "Pluto") 
					{
						// up latches true on planet4 and nothing here clears it, so from then on
						// the camera looks 8 units left.
						if (player.transform.parent == planet4.transform)
						{
							up = true;
						}
						if(up)
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x - 8 ,player.transform.parent.position.y,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
						else
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x + 8,player.transform.parent.position.y,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
					}
					else
						if (PlayerPrefs.GetString ("PLANET_NAME") == "Titan") 
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x ,player.transform.parent.position.y + 4,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
							// Titan also rewrites the hint text on every frame.
							text.GetComponent<TextMesh> ().text = "Go straight ahead";
						}
						else
						{
							Vector3 newPosition = new Vector3 (player.transform.parent.position.x + 8,player.transform.parent.position.y,transform.position.z);
							transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
						}
		}
	}
}
