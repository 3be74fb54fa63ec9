/*
 * Gives the object a random whole-degree z rotation, from 0 to 358, on start.
 */
using UnityEngine;

public class RandomRotationOnStart : MonoBehaviour
{
    void Start()
    {
        gameObject.transform.Rotate(new Vector3(0, 0, Random.Range(0, 359)));
    }
}
