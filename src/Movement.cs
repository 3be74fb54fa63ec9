/*
 * Drifts the object along a wobbling path toward the FakeMouse position captured at Start. Once
 * there it switches sprite, drops behind other sprites and opens its Mines Pivot animation, red
 * for objects tagged Mine and blue otherwise. setOn freezes it, and die spawns the Instantiator's
 * object and then destroys this one.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    Vector3 moveto;
    public Sprite onSprite;
    public bool On;

    void Start()
    {
        moveto = GameObject.FindGameObjectWithTag("FakeMouse").transform.position;
    }

    public void setOn() {
        On = true;
    }

    void Update()
    {
        if (On == true)
            return;

        // Nothing returns here, so the sprite, order and trigger are reapplied every frame while
        // the object stays within 0.01 units.
        if (Vector3.Distance(transform.position, moveto) < 0.01f)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = onSprite;
            gameObject.GetComponent<SpriteRenderer>().sortingOrder = -100;

            if (gameObject.tag == "Mine")
                gameObject.transform.Find("Mines Pivot").GetComponent<Animator>().SetTrigger("openRed");
            else
                gameObject.transform.Find("Mines Pivot").GetComponent<Animator>().SetTrigger("openBlue");
        }

        Vector3 dist = new Vector3((moveto.x - gameObject.transform.position.x), (moveto.y - gameObject.transform.position.y), 0);
        Vector3 cross = Vector3.Cross(dist, Vector3.forward);

        // The distance-proportional step eases the approach, the fixed third keeps it moving when
        // close, and the sine term swings it sideways.
        transform.Translate(dist * Time.deltaTime);
        transform.Translate(dist.normalized * Time.deltaTime / 3);
        transform.Translate(cross.normalized * Time.deltaTime * Mathf.Sin(dist.magnitude) / 2);
    }

    public void die() {
        gameObject.GetComponent<Instantiator>().Inst();
        Destroy(gameObject);
    }
}
