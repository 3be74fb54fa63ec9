/*
 * Homes toward the player while swerving sideways. One of the three Transform methods must set the
 * forward multiplier, the swerve strength and the sine frequency first; otherwise all three stay 0
 * and the object does not move.
 */
using UnityEngine;

public class Movement3 : MonoBehaviour
{
    private GameObject target;
    public float speed;
    private float speedvar;
    private float speedvar2;
    private float sinvar;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
    }

    public void TransformDownAttackForce()
    {
        speedvar = Random.Range(5f, 5.1f);
        speedvar2 = Random.Range(6f, 8f);
        sinvar = Random.Range(1.5f, 2.5f);
    }

    public void TransformNormal()
    {
        // The integer overloads exclude the top, so speedvar is 1, speedvar2 is 5 to 14, and
        // sinvar is 1 or 2.
        speedvar = Random.Range(1, 2);
        speedvar2 = Random.Range(5, 15);
        sinvar = Random.Range(1, 3);
    }

    public void TransformSwervy()
    {
        speedvar = 0.5f;
        speedvar2 = Random.Range(10, 15);
        // This is the integer overload, so sinvar is always 1.
        sinvar = Random.Range(1, 2);
    }

    void Update()
    {
        Vector3 dist = new Vector3((target.transform.position.x - gameObject.transform.position.x), (target.transform.position.y - gameObject.transform.position.y), 0);
        Vector3 cross = Vector3.Cross(dist, Vector3.forward);

        transform.Translate(dist.normalized * Time.deltaTime * speed * speedvar);
        transform.Translate(cross.normalized * Time.deltaTime * Mathf.Sin(dist.magnitude * sinvar) * speedvar2);
    }
}
