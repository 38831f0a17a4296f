using UnityEngine;

/// <summary>
/// Script pour détruire l'objet qui lui est attribué.
/// </summary>
public class DestroyObjet : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Destroy(gameObject, 15);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
