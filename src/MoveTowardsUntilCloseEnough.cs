/*
 * Slides the object horizontally toward the player's x until it is within closeEnough. From then
 * on it fires the Attack trigger on its Caterpillar child every frame instead of moving.
 */
using UnityEngine;

public class MoveTowardsUntilCloseEnough : MonoBehaviour
{
    private GameObject player;
    public float closeEnough;
    public float speed;
    public bool closeFrom3to7;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if(closeFrom3to7)
            closeEnough = Random.Range(4.5f,8f);
        // Overwrites any speed set in the inspector with a random value from 0.3 to 1 units per
        // second.
        speed = Random.Range(0.3f, 1f);
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (Vector3.Distance(player.transform.position, gameObject.transform.position) <= closeEnough)
        {
            gameObject.transform.Find("Caterpillar").GetComponent<Animator>().SetTrigger("Attack");
            return;
        }

        // Keeps its own y and forces z to 0, so only x approaches the player.
        transform.position = Vector3.MoveTowards(new Vector3(transform.position.x, transform.position.y, 0), new Vector3(player.transform.position.x, transform.position.y, 0), speed * Time.deltaTime);
    }
}
