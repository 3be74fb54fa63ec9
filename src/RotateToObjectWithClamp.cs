/*
 * Turns the object's up axis toward target each frame, then limits its z angle to between minAngle
 * and maxAngle, measured from 0 in the -180 to 180 range.
 */
using UnityEngine;

public class RotateToObjectWithClamp : MonoBehaviour
{
    public GameObject target;
    public float minAngle;
    public float maxAngle;

    void Update()
    {
        transform.rotation = Quaternion.LookRotation(Vector3.forward, target.transform.position - transform.position);
        ClampRotation();
    }
    void ClampRotation(float clampAroundAngle = 0)
    {
        clampAroundAngle += 180;

        // For example, z of 90 with limits of -45 to 45: 90 minus 180 wraps to 270, minus 180
        // gives 90, which clamps to 45, and the result of 405 is 45 degrees.
        float angle = transform.rotation.eulerAngles.z - clampAroundAngle;
        angle = WrapAngle(angle);
        angle -= 180;
        angle = Mathf.Clamp(angle, minAngle, maxAngle);
        angle += 180;

        transform.rotation = Quaternion.Euler(
            transform.rotation.eulerAngles.x,
            transform.rotation.eulerAngles.y,
            angle + clampAroundAngle);
    }

    float WrapAngle(float angle)
    {
        while (angle < 0f)
            angle += 360f;

        return Mathf.Repeat(angle, 360f);
    }
}
