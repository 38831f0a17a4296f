/*
 * Reuses five cloud instances. Start spawns them out of view at (-15, -25). Every
 * tempsApparitionMns seconds (15 by default), Update moves the next cloud in round-robin order to
 * x = 5 at a random height between the min and max. Unlike Nuage, it never checks BirdDead, so
 * placement never stops.
 */
using UnityEngine;

public class NuagesMansion : MonoBehaviour
{
    public GameObject[] nuagesMns;
    public GameObject nuageMns1;
    public GameObject nuageMns2;
    public GameObject nuageMns3;
    public GameObject nuageMns4;
    public GameObject nuageMns5;

    public float tempsApparitionMns = 15f;
    private float compteMns;
    public float yPositionMinMns = 2f;
    public float yPositionMaxMns = 3f;
    private float xPositionMns = 5f;

    private int nuageactuelMns = 0;
    void Start()
    {
        nuagesMns = new GameObject[5];
        nuagesMns[0] = Instantiate(nuageMns1, new Vector2(-15, -25), Quaternion.identity);
        nuagesMns[1] = Instantiate(nuageMns2, new Vector2(-15, -25), Quaternion.identity);
        nuagesMns[2] = Instantiate(nuageMns3, new Vector2(-15, -25), Quaternion.identity);
        nuagesMns[3] = Instantiate(nuageMns4, new Vector2(-15, -25), Quaternion.identity);
        nuagesMns[4] = Instantiate(nuageMns5, new Vector2(-15, -25), Quaternion.identity);
    }
    void Update()
    {
        compteMns += Time.deltaTime;
        if (compteMns >= tempsApparitionMns)
        {
            // Resetting to 0 drops the frame's overshoot. E.g. after placing at 15.02 s, the next
            // cloud comes 15 s after that frame.
            compteMns = 0;
            float nuageMnsyPosition = Random.Range(yPositionMinMns, yPositionMaxMns);

            nuagesMns[nuageactuelMns].transform.position = new Vector2(xPositionMns, nuageMnsyPosition);
            nuageactuelMns++;
            if (nuageactuelMns == nuagesMns.Length)
            {
                nuageactuelMns = 0;
            }
        }
    }
}
