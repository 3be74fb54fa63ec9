/*
 * Homes toward target at speed units per second while swerving sideways by the sine of the
 * remaining distance.
 */
using UnityEngine;

public class Movement2 : MonoBehaviour
{
    public GameObject target;
    public float speed;

    void Update()
    {
        Vector3 dist = new Vector3((target.transform.position.x - gameObject.transform.position.x), (target.transform.position.y - gameObject.transform.position.y), 0);
        Vector3 cross = Vector3.Cross(dist, Vector3.forward);

        transform.Translate(dist.normalized * Time.deltaTime * speed);
        // The integer Random.Range gives 1, 2 or 3 each frame, so the swerve jitters.
        transform.Translate(cross.normalized * Time.deltaTime * Mathf.Sin(dist.magnitude) * speed * Random.Range(1, 4));
    }
}
