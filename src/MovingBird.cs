/*
 * Each physics step moves x by horizontalSpeed and sets y to a sine wave around 0, so an amplitude
 * of 2 keeps y within -2 to 2 and the starting y is not kept.
 */
using UnityEngine;

public class MovingBird : MonoBehaviour
{
    public float horizontalSpeed;
    public float verticalSpeed;
    public float amplitude;

    private Vector3 tempPosition;

    void Start()
    {
        tempPosition = transform.position;
    }

    void FixedUpdate()
    {
        tempPosition.x += horizontalSpeed;
        tempPosition.y = Mathf.Sin(Time.realtimeSinceStartup * verticalSpeed) * amplitude;


        transform.position = tempPosition;
    }
}
