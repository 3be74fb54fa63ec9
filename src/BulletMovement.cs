/*
 * Launches a projectile along the turret's current heading with a random spread and picks a random
 * sprite for it. It then flies straight at Speed units per second.
 */
using UnityEngine;

public class BulletMovement : MonoBehaviour
{
    public float Speed;
    public float deviation;

    void Start()
    {
        Vector3 theRotator = GameObject.FindGameObjectWithTag("Turret").transform.rotation.eulerAngles;
        // The spread is uniform within plus or minus deviation degrees around z.
        theRotator = new Vector3(theRotator.x, theRotator.y, theRotator.z + Random.Range(-deviation, deviation));
        gameObject.transform.rotation = Quaternion.Euler(theRotator);

        gameObject.GetComponent<RandomizeSpriteOnCommand>().randomize();
    }

    void Update()
    {
        gameObject.transform.position += transform.up * Time.deltaTime * Speed;
    }
}
