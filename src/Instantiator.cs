/*
 * Spawns a copy of obj near this object, offset randomly on x and y within the scatter ranges, at
 * z 0 with no rotation.
 */
using UnityEngine;

public class Instantiator : MonoBehaviour
{
    public GameObject obj;
    public float scatterx1;
    public float scatterx2;
    public float scattery1;
    public float scattery2;

    public void Inst()
    {
        Instantiate(obj, new Vector3(transform.position.x + Random.Range(scatterx1, scatterx2), transform.position.y + Random.Range(scattery1, scattery2), 0), Quaternion.identity);
    }
}
