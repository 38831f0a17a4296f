/*
 * Shows the trophy panel. Start hides the cup, text and panel instantly, and FadeIn restarts the
 * timer and brings them to full alpha over 2 s with particles. Once compteur passes temps (10 by
 * default), Update fades them out and switches the particles off.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Apparition des trophées avec un fondu.
/// </summary>
class FadeInOut : MonoBehaviour {

    //Initialisations
    public GameObject particules;
    public Image CanvasPanneauTrophees;
    public Text Texte;
    public Image Coupe;

    public Image cpt;
    public Text txt;
    public Image cou;

    //Variables
    public float compteur;
    public float temps = 10f;
    public float speed = 1000f;

    // Use this for initialization
    void Start () {

        cou = Coupe.GetComponent<Image>();
        txt = Texte.GetComponent<Text>();
        cpt = CanvasPanneauTrophees.GetComponent<Image>();

        cou.CrossFadeAlpha(0, 0, false);
        txt.CrossFadeAlpha(0, 0, false);
        cpt.CrossFadeAlpha(0, 0, false);
    }
	
	// Update is called once per frame
	void Update () {

        compteur += Time.deltaTime;

        // After the limit, the fade-out is reissued every frame until FadeIn resets compteur. The
        // panel background fades over 2 s, the cup and text over 1 s.
        if (compteur > temps)
        {
            cou.CrossFadeAlpha(0, 1, false);
            txt.CrossFadeAlpha(0, 1, false);
            cpt.CrossFadeAlpha(0, 2, false);

            particules.SetActive(false);
        }
	}

    public void FadeIn()
    {
        compteur = 0;
        cou.CrossFadeAlpha(1, 2, false);
        txt.CrossFadeAlpha(1, 2, false);
        cpt.CrossFadeAlpha(1, 2, false);

        particules.SetActive(true);
    }
}
