/*
 * Spins the object around z at speed degrees per second.
 */
using UnityEngine;

public class RotateSlowly : MonoBehaviour
{
    public float speed;
    void Update()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
    }
}
