/*
 * Lets the flan flap with no scoring or death. Each click plays the flap sound at a random low
 * volume, resets velocity and pushes the flan up and back toward x = 0. FlanScene loads the scene
 * named "flamby 1".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FlanMansion : MonoBehaviour
{
    //déclaration idnispensables
    private Animator anim;
    public float upForce = 1000;
    private Rigidbody2D rb2d;

    private float volLowBas = 0.1f;
    private float volHighBas = 0.2f;

    //sons
    public AudioClip flap;
    private AudioSource source;
    void Start()
    {
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
        source = GetComponent<AudioSource>();
    }
    void Update()
    {
        //Flap code
        if (Input.GetMouseButtonDown(0))
        {
            float vol = Random.Range(volHighBas, volLowBas);
            source.PlayOneShot(flap, vol);
            anim.SetTrigger("Flap");
            rb2d.velocity = Vector2.zero;
            // Net horizontal push: at x > 0 it is 100 - 500 = -400, at x < 0 it is 100 + 400 =
            // 500, and at exactly 0 it stays +100.
            rb2d.AddForce(new Vector2(100, upForce));
            Debug.Log(transform.position.x);
            if(transform.position.x > 0)
            {
                rb2d.AddForce(new Vector2(-500, 0));
            }
            else
            {
                if (transform.position.x < 0)
                {
                    rb2d.AddForce(new Vector2(400, 0));
                }
            }
        }

    }

    public void FlanScene()
    {
        SceneManager.LoadScene("flamby 1");
    }
}
