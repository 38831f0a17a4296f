using UnityEngine;

public class Scorer : MonoBehaviour
{
    private Sounds snd;
    private int score1;
    private void Start()
    {
        GameObject scoreObject = GameObject.FindGameObjectWithTag("GameControl");
        snd = scoreObject.GetComponent<Sounds>();
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponent<Flan>() != null)
        {
            GameControl.instance.Score();
            score1 = GameControl.instance.score;
            if (score1 % 10 == 0)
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
