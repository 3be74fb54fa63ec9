/*
 * Picks a random sprite once, then moves the object along its local up axis at Speed units per
 * second.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public float Speed;

    void Start()
    {
        gameObject.GetComponent<RandomizeSpriteOnCommand>().randomize();
    }

    void Update()
    {
        gameObject.transform.position += transform.up * Time.deltaTime * Speed;
    }
}
