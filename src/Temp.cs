using UnityEngine;
using UnityEngine.UI;

public class Temp : MonoBehaviour
{
    float x = -13;
    float z;
    public Text text;
    // Update is called once per frame
    void Update()
    {
        // Turns 2° about X per rendered frame, so speed follows frame rate: 120° per second at 60
        // fps.
        transform.Rotate(2, 0, 0);
    }
}
