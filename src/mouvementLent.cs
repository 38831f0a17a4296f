/*
 * Scrolls this body horizontally at GameControl's scrollspeedSlow and zeroes its velocity every
 * frame once the bird is dead.
 */
using UnityEngine;

public class mouvementLent : MonoBehaviour
{
    private Rigidbody2D rb2d;
    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(GameControl.instance.scrollspeedSlow, 0);
    }
    void Update()
    {
        if(GameControl.instance.BirdDead)
        {
            rb2d.velocity = Vector2.zero;
        }
        
    }
}
