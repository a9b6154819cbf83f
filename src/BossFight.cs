/*
 * Gives this mesh a random one of materials[0] through materials[12] at start, so the array needs
 * 13 or more entries.
 */
using UnityEngine;

public class BossFight : MonoBehaviour
{
    public Material[] materials;
    int r;
    void Start()
    {
		r = Random.Range (0, 13);
		GetComponent<MeshRenderer> ().material = materials [r];
    }
}
