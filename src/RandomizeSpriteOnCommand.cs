/*
 * randomize sets the sprite to a random mSprites entry. Because the top is excluded, mustEqSize
 * must not exceed the length of mSprites.
 */
using UnityEngine;

public class RandomizeSpriteOnCommand : MonoBehaviour
{
    public Sprite[] mSprites;
    public int mustEqSize;

    public void randomize()
    {
        int RandomChoice = Random.Range(0, mustEqSize);
        gameObject.GetComponent<SpriteRenderer>().sprite = mSprites[RandomChoice];
    }
}
