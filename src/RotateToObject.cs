/*
 * Points the object's up axis at target each frame, then adds offset degrees around z.
 */
using UnityEngine;

public class RotateToObject : MonoBehaviour
{
    public GameObject target;
    public float offset;
    public bool byTagInstead;
    public string tagg;
    public bool withDeviation;
    public float deviation;
    void Start()
    {
        if (byTagInstead)
            target = GameObject.FindGameObjectWithTag(tagg);

        // deviation is replaced by a random value within plus or minus itself. With withDeviation
        // set, offset is then drawn from that narrower range and both are added each frame.
        deviation = Random.Range(-deviation, deviation);

        if (withDeviation)
            offset = Random.Range(-deviation, deviation);
    }

    void Update()
    {
        transform.rotation = Quaternion.LookRotation(Vector3.forward, target.transform.position - transform.position);
        transform.Rotate(new Vector3(0, 0, offset));

        if (withDeviation)
            gameObject.transform.Rotate(new Vector3(0, 0, deviation));
    }
}
