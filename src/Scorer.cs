/*
 * Scores when a Flan enters this trigger, reading the score after the call. If that score is a
 * multiple of ten, e.g. 10 or 20, Win10 plays instead of Win.
 */
using UnityEngine;

public class Scorer : MonoBehaviour
{
    private Sounds snd;
    private void Start()
    {
        GameObject gameControlObject = GameObject.FindGameObjectWithTag("GameControl");
        snd = gameControlObject.GetComponent<Sounds>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Flan>() != null)
        {
            GameControl.instance.Score();
            if (GameControl.instance.score % 10 == 0)
            {
                snd.Win10();
            }
            else
            {
                snd.Win();
            }
        }
    }
}
