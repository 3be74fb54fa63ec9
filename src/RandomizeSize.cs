/*
 * Scales the object uniformly by a random factor between min and max, and multiplies its
 * EnemyScript hp by three times that factor.
 */
using UnityEngine;

public class RandomizeSize : MonoBehaviour
{
    public float size;
    public float min = 0.8f,max = 1.25f;

    void Start()
    {
        float RandomSize = Random.Range(min, max);
        size = RandomSize;
        gameObject.transform.localScale = new Vector3(RandomSize, RandomSize, 1);

        // For example, a size of 0.8 multiplies hp by 2.4.
        gameObject.GetComponent<EnemyScript>().hp *= 3f * RandomSize;
        DebugConsole.Log(gameObject.GetComponent<EnemyScript>().hp.ToString() + ":HP");
    }
}
