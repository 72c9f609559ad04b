/*
 * Runs the player each frame: Space jumps while grounded, an obstacle and a treat spawn at x = 10
 * after a random gap, and the heart images are redrawn from health. Trigger contacts with "side"
 * objects cost a heart, and contacts with "treat" objects add 10 points. Once health reaches zero,
 * the death menu replaces the hearts and the player object is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class player : MonoBehaviour
{    
    //jumping stuff
    public Rigidbody2D rb;
    /// <summary>
    /// Spawn pool; Update picks an index from 0 to 4 (the int upper bound is exclusive), so it
    /// needs at least five entries.
    /// </summary>
    public GameObject[] objects;
    private bool isJumping;   

    //randomizing stuff
    private float nextActionTime;
    /// <summary>
    /// Overwritten every frame with a random 0.5 to 4 second value, so the gap used is the one
    /// rolled on the frame a spawn happens.
    /// </summary>
    public float period;
    private GameObject clone;

    //Health stuff
    public int health;
    public int numOfHearts;
    public GameObject treat;
    public Image[] hearts;
    public Sprite FullHeart;
    public Sprite EmptyHeart;
    public GameObject DeathMenu;

    //score stuff
    public Text scoreText;
    public Text scoreText2;
    private int score = 0;

    //pause stuff
    public GameObject heartsUI;
    
     // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        period = Random.Range(0.5f, 4f);        
        clone = objects[Random.Range(0,5)];

                    // isJumping blocks a second jump in mid-air until a ground collision clears
                    // it.
                    if (!isJumping && Input.GetKeyDown(KeyCode.Space))
                {
                    isJumping = true;
                    rb.velocity = Vector2.up * 7;
                }       

                //random             
                                    if (Time.time > nextActionTime)
                                    {
                                        // Example: at Time.time 12.0 with period 2.3, the next
                                        // pair spawns once Time.time passes 14.3.
                                        nextActionTime = Time.time + period;                                  
                                        Instantiate(clone, new Vector3(10f, -2.75f, 0f), Quaternion.identity);
                                        Instantiate(treat, new Vector3(10f, Random.Range(-2.5f, 2f), 0f), Quaternion.identity);
                                    }

                //health
                                    if (health > numOfHearts)
                                    {
                                        // Keeps the full-heart count within the number of enabled
                                        // heart containers.
                                        health = numOfHearts;
                                    }
                                    // Example: with health 2, numOfHearts 3 and five images,
                                    // images 0 and 1 are full, image 2 is empty, and images 3 and
                                    // 4 are hidden.
                                    for (int i = 0; i < hearts.Length; i++)
                                    {
                                        if(i < health)
                                        {
                                            hearts[i].sprite = FullHeart;
                                        }
                                        else
                                        {
                                            hearts[i].sprite = EmptyHeart;
                                        }
                                        if (i < numOfHearts)
                                        {
                                            hearts[i].enabled = true;
                                        }
                                        else
                                        {
                                            hearts[i].enabled = false;
                                        }
                                    }
                                    // Destroying this object also stops these per-frame checks, so
                                    // the menu is shown only once.
                                    if (health == 0)
                                    {
                                        DeathMenu.SetActive(true);
                                        heartsUI.SetActive(false);
                                        Destroy(gameObject);            
                                    }

        //score
        scoreText.text = score.ToString();
        scoreText2.text = score.ToString();
    }

    // this is for using the Space Bar to jump
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "ground")
        {
            // Invoke looks the method up by name, so the string must match resetIsJumping exactly.
            Invoke("resetIsJumping", 0f);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "side")
        {
            // The clamp and the death check in Update act on this on the next frame.
            health--;
            Debug.Log("Hit!");
        }
        if (col.gameObject.tag == "treat")
        {
            Debug.Log ("Treat!");
            score += 10;
        }
    }

    void resetIsJumping()
    {
        isJumping = false;
    }
}
