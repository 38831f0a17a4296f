/*
 * Gives this body a constant leftward drift of 0.5 units per second.
 */
using UnityEngine;

public class MouvementNuagesMansion : MonoBehaviour
{
    private Rigidbody2D rb2d;
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(-0.5f, 0);
    }
    void Update()
    {
    }
}
