using UnityEngine;

public class treats : MonoBehaviour
{
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves left at 3 units per second, the same speed as trashcan.
        rb.velocity = Vector2.left * 3f;   
    }

    // this is to detect if the treat has collided with a "Player", "side" or "ground" objects
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            Destroy(gameObject);
        }

        if (col.gameObject.tag == "ground")
        {
            // Hitting ground or an obstacle picks a new height in the spawn range, keeping x, so
            // the treat stays reachable.
            transform.position = new Vector3 (transform.position.x , Random.Range(-2.5f, 2f), 0f);
        }

        if (col.gameObject.tag == "side")
        {
            transform.position = new Vector3 (transform.position.x , Random.Range(-2.5f, 2f), 0f);
        }
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
