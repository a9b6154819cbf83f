/*
 * Eases the camera toward a point 8 units right of the player's planet, keeping its own depth; in
 * the World scene it holds still while PlayerController.boss is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraController : MonoBehaviour 
{
	public GameObject player;
	public Transform bossFighter;
	public GameObject bossField;
	void Update () 
	{
		if (player.transform.parent && player) 
		{
			if (SceneManager.GetActiveScene ().name == "World") 
			{
				if (!player.GetComponent<PlayerController> ().boss)
				{
					Vector3 newPosition = new Vector3 (player.transform.parent.position.x + 8,player.transform.parent.position.y,transform.position.z);
					// Lerp by a fixed 0.125 closes an eighth of the gap each frame: 8 units away
					// gives a 1 unit step.
					transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
				}
			}
			else 
			{
				
				Vector3 newPosition = new Vector3 (player.transform.parent.position.x + 8,player.transform.parent.position.y,transform.position.z);
				transform.position = Vector3.Lerp (transform.position,newPosition,0.125f);
			}
		}
	}
}
