/*
 * Drives the player's flan: the body stays out of physics while the instructions are up, each
 * click lifts it, and the run ends through GameControl.instance.Mort() when it drifts left of x =
 * -4 or takes a hit with no lives left. Lives are copied from the shared Sauvegarde at Start and
 * both copies drop together on each counted hit. A hit while lives remain makes the sprite blink
 * and opens a 1.5 s window in which collisions are ignored. The fatal hit shows the burst and
 * body-part objects, and isDead then stops input and collision handling.
 */
using UnityEngine;
using Pixelplacement;

[System.Serializable]
public class Flan : MonoBehaviour
{
    //déclaration idnispensables
    private Animator anim;
    public float upForce = 1000;
    private bool isDead;
    private Rigidbody2D rb2d;
    private Transform pos;
    private int viesFlan;

    //déclarations d'objets 
    public GameObject Eclatement;
    public GameObject BrasDroit;
    public GameObject BrasGauche;
    public GameObject OeilDroit;
    public GameObject OeilGauche;
    public GameObject instructions;


    //autres déclarations
    private float compteurMort = 2;
    private float tempsMort = 1.5f;
    private Sauvegarde svg;
    private float xPosition = -1.15f;
    public bool instruction = true;
    private SpriteRenderer spr;
    private PolygonCollider2D pc;
    private Renderer rend;

    //sons
    private Sounds snd;
    void Start()
    {
        GameObject gameControlObject = GameObject.FindGameObjectWithTag("GameControl");
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        pos = GetComponent<Transform>();
        pc = GetComponent<PolygonCollider2D>();
        spr = GetComponent<SpriteRenderer>();
        svg = gameControlObject.GetComponent<Sauvegarde>();
        snd = gameControlObject.GetComponent<Sounds>();
        rend = GetComponent<Renderer>();
        // Local copy of the saved lives, lowered together with svg.vies.
        viesFlan = svg.vies;
    }
    void Update()
    {
        xPosition = pos.transform.position.x;
        compteurMort += Time.deltaTime;
        if (!instruction)
        {
            instructions.SetActive(false);
            rb2d.simulated = true;
        }
        if(instruction)
        {
            anim.SetTrigger("Flap");
            // With the instructions showing, the flan hangs in place and keeps replaying the Flap
            // trigger.
            rb2d.simulated = false;
        }
        //s'assurer que le flan soit vivant 
        if (isDead == false)
        {
            //Flap code
                if (Input.GetMouseButtonDown(0))
                {
                instructions.SetActive(false);
                    instruction = false;
                    anim.SetTrigger("Flap");
                    snd.Flap();
                    // Zeroing velocity first makes every flap give the same lift however fast it
                    // was falling.
                    rb2d.velocity = Vector2.zero;
                    rb2d.AddForce(new Vector2(0, upForce));
                }
            // Drifting past x = -4 ends the run without any collision.
            if (xPosition < -4)
            {
                isDead = true;
                GameControl.instance.Mort();
            }
        }
    }
    private void OnCollisionEnter2D()
    {
        if (isDead)
        {
            return;
        }
        // With lives left but the window still open, neither branch runs. E.g. lives 2: a hit at
        // t=0 leaves 1, a hit at t=1 is ignored, and a hit at t=2 leaves 0.
        if(viesFlan > 0 && compteurMort > tempsMort)
        {
            // Ten 0.01 s colour tweens spaced 0.05 s apart flip alpha between 0 and 1, ending
            // opaque at 0.45 s.
            Tween.Color(rend, new Color(1f,1f,1f,0), 0.01f, 0f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 1), 0.01f, 0.05f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 0), 0.01f, 0.1f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 1), 0.01f, 0.15f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 0), 0.01f, 0.2f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 1), 0.01f, 0.25f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 0), 0.01f, 0.3f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 1), 0.01f, 0.35f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 0), 0.01f, 0.4f, default, Tween.LoopType.None, null, null, true);
            Tween.Color(rend, new Color(1f, 1f, 1f, 1), 0.01f, 0.45f, default, Tween.LoopType.None, null, null, true);
            viesFlan--;
            svg.vies--;
            compteurMort = 0;
        }
        else if (compteurMort > tempsMort)
        {
            // The burst is moved onto the flan and the collider is turned off before the pieces
            // are shown.
            Eclatement.transform.position = transform.position;
            spr.sortingLayerName = "Default";
            pc.enabled = false;
            Eclatement.SetActive(true);
            BrasDroit.SetActive(true);
            BrasGauche.SetActive(true);
            OeilDroit.SetActive(true);
            OeilGauche.SetActive(true);
            isDead = true;
            GameControl.instance.Mort();
            compteurMort = 0;

        }
    }
}
