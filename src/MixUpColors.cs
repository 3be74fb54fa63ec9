/*
 * After a 0.2 second delay and then every 0.05 seconds, retints the sprite with a random green of
 * 215 to 254 over 255 and a random alpha, keeping red and blue full.
 */
using UnityEngine;

public class MixUpColors : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("mixUp", 0.2f, 0.05f);
    }

    void mixUp() {
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, Random.Range(215, 255) / 255f, 1, Random.Range(200, 255) / 255f);
    }
}
