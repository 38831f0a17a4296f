/*
 * Flashes a signed amount near this object. Start records the resting position and hides the
 * CanvasGroup. Each ApparitionText call writes "+ n" or "- n" and runs tweens that fade the text
 * in, drift it, fade it out and return it.
 */
using UnityEngine;
using UnityEngine.UI;
using Pixelplacement;

public class Gain : MonoBehaviour {


    public Text gain;

    float positionX;
    float positionY;

    CanvasGroup cnv;

    // Use this for initialization
    void Start () {
        cnv = GetComponent<CanvasGroup>();

        Tween.CanvasGroupAlpha(cnv, 0, 0, 0, null, Tween.LoopType.None, null, null, true);

        positionX = gameObject.transform.position.x;
        positionY = gameObject.transform.position.y;

    }
	
	// Update is called once per frame
	void Update () {
	}

    public void ApparitionTextVert(int montant)
    {
        Apparition("+ " + montant.ToString());
    }

    // Le montant dépensé, en rouge sur l'objet DepenseTexte
    public void ApparitionTextRouge(int montant)
    {
        Apparition("- " + montant.ToString());
    }

    void Apparition(string texte)
    {
        gain.text = texte;

        // The two numbers are duration, then delay. The group snaps to transparent, fades in over
        // 0.3 s after 0.01 s, and fades out over 0.3 s starting at 0.9 s. Meanwhile the text moves
        // 20 left and 50 up over 1 s and jumps back to the recorded spot at 1 s.
        Tween.CanvasGroupAlpha(cnv, 0, 0, 0, null, Tween.LoopType.None, null, null, true);
        Tween.CanvasGroupAlpha(cnv, 1, 0.3f, .01f, null, Tween.LoopType.None, null, null, true);
        Tween.CanvasGroupAlpha(cnv, 0, 0.3f, .9f, null, Tween.LoopType.None, null, null, true);
        Tween.Position(transform, new Vector2(positionX - 20, positionY + 50), 1f, 0, null, Tween.LoopType.None, null, null, true);
        Tween.Position(transform, new Vector2(positionX, positionY), 0f, 1f, null, Tween.LoopType.None, null, null, true);
    }
}
