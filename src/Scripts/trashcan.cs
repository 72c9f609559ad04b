using UnityEngine;

public class trashcan : MonoBehaviour
{
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {        
    }

    void FixedUpdate()
    {
        rb.velocity = Vector2.left * 3f;        
    }

    /// <summary>
    /// Spawned clones are removed once off screen, so they don't pile up.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
