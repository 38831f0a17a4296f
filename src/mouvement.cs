/*
 * Scrolls this body horizontally at GameControl's scrollspeed and zeroes its velocity every frame
 * once the bird is dead.
 */
using UnityEngine;

public class mouvement : MonoBehaviour
{
    private Rigidbody2D rb2d;
    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(GameControl.instance.scrollspeed, 0);
    }
    void Update()
    {
        if(GameControl.instance.BirdDead)
        {
            rb2d.velocity = Vector2.zero;
        }
        
    }
}
