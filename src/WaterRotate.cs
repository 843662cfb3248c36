/*
 * Spins the object around its local Z axis at one degree per second.
 */
using UnityEngine;

public class WaterRotate : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        transform.Rotate(0f, 0f, 1f * Time.deltaTime);
    }
}
