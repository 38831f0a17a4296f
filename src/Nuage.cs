/*
 * Reuses five cloud instances. Start creates them far out of view at (-15, -25). Every
 * tempsApparition seconds while the bird is alive, Update moves the next cloud in turn to x = 5 at
 * a random height between yPositionMin and yPositionMax.
 */
using UnityEngine;

public class Nuage : MonoBehaviour
{
    public GameObject[] nuages;
    public GameObject nuage1;
    public GameObject nuage2;
    public GameObject nuage3;
    public GameObject nuage4;
    public GameObject nuage5;

    public float tempsApparition = 15f;
    private float compte;
    public float yPositionMin = 2f;
    public float yPositionMax = 3f;
    private float xPosition = 5f;

    private int nuageactuel = 0;
    void Start()
    {
        nuages = new GameObject[5];
        nuages[0] = Instantiate(nuage1, new Vector2(-15, -25), Quaternion.identity);
        nuages[1] = Instantiate(nuage2, new Vector2(-15, -25), Quaternion.identity);
        nuages[2] = Instantiate(nuage3, new Vector2(-15, -25), Quaternion.identity);
        nuages[3] = Instantiate(nuage4, new Vector2(-15, -25), Quaternion.identity);
        nuages[4] = Instantiate(nuage5, new Vector2(-15, -25), Quaternion.identity);
    }
    void Update()
    {
        compte += Time.deltaTime;
        // Once BirdDead is set no cloud is placed, but compte keeps counting.
        if (!GameControl.instance.BirdDead && compte >= tempsApparition)
        {
            compte = 0;
            float nuageyPosition = Random.Range(yPositionMin, yPositionMax);

            nuages[nuageactuel].transform.position = new Vector2(xPosition, nuageyPosition);
            nuageactuel++;
            // Wraps the index so the clouds are reused in order 0 to 4 and then back to 0.
            if (nuageactuel == nuages.Length)
            {
                nuageactuel = 0;
            }
        }
    }
}
