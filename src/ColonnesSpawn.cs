/*
 * Recycles a fixed pool of columns. Start instantiates nombreObjets copies parked off-screen.
 * Every tempsApparition seconds, while the bird is alive and Flan.instruction is false, Update
 * moves the next column in round-robin order to xPosition at a random height between yPositionMin
 * and yPositionMax.
 */
using UnityEngine;

/// <summary>
/// Generateur des colonnes.
/// </summary>
public class ColonnesSpawn : MonoBehaviour {

    public GameObject[] colonne;
    public GameObject colonnePrefab;

    //Variables
    public int nombreObjets = 5;
    public float xPosition = 4f;
    public float yPositionMin = -2f;
    public float yPositionMax = 2f;
    public float tempsApparition = 1f;

    private float compte;
    private int colonneActuelle;


    private Flan fl;

    // Use this for initialization
    void Start () {

        GameObject obj = GameObject.FindGameObjectWithTag("Flamby");

        fl = obj.GetComponent<Flan>();
        colonne = new GameObject[nombreObjets];

        for (int i = 0; i < nombreObjets; i++)
        {
            colonne[i] = Instantiate(colonnePrefab, new Vector2(-15, -25), Quaternion.identity);
        }
    }
	
	// Update is called once per frame
	void Update () {
        compte += Time.deltaTime;

        // compte keeps growing while spawning is blocked, so the first column after the block
        // lifts appears on that same frame.
        if (!GameControl.instance.BirdDead && compte >= tempsApparition && !fl.instruction)
        {
            compte = 0;
            float yPosition = Random.Range(yPositionMin, yPositionMax);
            colonne[colonneActuelle].transform.position = new Vector2(xPosition, yPosition);
            colonneActuelle++;
            
            if (colonneActuelle >= colonne.Length)
            {
                colonneActuelle = 0;
            }
        }

    }
}
