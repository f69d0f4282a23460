/*
 * Turns its game object about the vertical axis every frame.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        // Multiplying by the frame time gives 50 degrees per second at any frame rate.
        gameObject.transform.Rotate(new Vector3(0,Time.deltaTime * 50,0));
    }
}
