/*
 * Random.Range with int bounds returns 0 to 3. A roll of 0 needs RAPIDHIGH above 50, and rolls of
 * 1 or 2 need it above 100. Otherwise the renderer keeps its existing material. For example,
 * RAPIDHIGH 60 with a roll of 1 changes nothing, while a roll of 3 always applies materials[3].
 */
using UnityEngine;

public class RandomTexture : MonoBehaviour
{
    public Material[] materials;
    private int random;
    // Start is called before the first frame update
    void Start()
    {
        random = Random.Range(0, 4);


        if (PlayerPrefs.GetInt("RAPIDHIGH") > 50 && random == 0)
            GetComponent<MeshRenderer>().material = materials[0];
        else if (PlayerPrefs.GetInt("RAPIDHIGH") > 100 && random == 1)
            GetComponent<MeshRenderer>().material = materials[1];
        else if (PlayerPrefs.GetInt("RAPIDHIGH") > 100 && random == 2)
            GetComponent<MeshRenderer>().material = materials[2];
        else if (random == 3)
            GetComponent<MeshRenderer>().material = materials[3];

    }
}
