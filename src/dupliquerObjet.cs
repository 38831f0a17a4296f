using UnityEngine;

/// <summary>
/// Permet de dupliquer le background (cloud)
/// </summary>
public class dupliquerObjet : MonoBehaviour {

    public static dupliquerObjet instance;
    
    // Use this for initialization
    void Start () {
    }

	
	// Update is called once per frame
	void Update () {
        //Si l'objet sort du champs de vision.
		if (transform.position.x < -21)
        {
            Bouge();
        }
	}

    void Bouge()
    {
        Vector2 NouvelleTransform = new Vector2(42, 0);
        transform.position = (Vector2)transform.position + NouvelleTransform;
    }
}
