using UnityEngine;
using UnityEngine.UI;

public class Vies : MonoBehaviour {

    public GameObject[] cuillers;
    public GameObject cuiller1, cuiller2, cuiller3;

    // Appele le script de sauvegarde
    private Sauvegarde svg;

    void Start() {
        // Appele le script de sauvegarde grace au component
        svg = GetComponent<Sauvegarde>();

        /* Creer un tableau de cuillere pour chaque position des cuillers car sinon les positions des cuillers se fixent selon la premère cuillere cree */
        cuillers = new GameObject[3];
        // Each spoon is a separate instance at a fixed world position, spaced 0.4 apart from x 1.9
        // leftwards to 1.1, all at y 3.8.
        cuillers[0] = Instantiate(cuiller1, new Vector2(1.9f, 3.8f), Quaternion.identity);
        cuillers[1] = Instantiate(cuiller2, new Vector2(1.5f, 3.8f), Quaternion.identity);
        cuillers[2] = Instantiate(cuiller3, new Vector2(1.1f, 3.8f), Quaternion.identity);
    }

     void Update() {
        // Fonction qui met en condition les apparitions des cuillers de vie en fonction des vies de sauvegarde
        switch(svg.vies) {
            case 0: // 0 vie aucune cuillere
             cuillers[0].SetActive(false); 
             cuillers[1].SetActive(false); 
             cuillers[2].SetActive(false); 
             break;

            case 1: // 1 vie et donc 1 cuillere 
             cuillers[0].SetActive(true); 
             cuillers[1].SetActive(false); 
             cuillers[2].SetActive(false); 
             break;

            case 2: // 2 vies et donc 2 cuilleres
             cuillers[0].SetActive(true); 
             cuillers[1].SetActive(true);
             cuillers[2].SetActive(false);
             break;

            case 3: // 3 vies et donc 3 cuilleres
             cuillers[0].SetActive(true); 
             cuillers[1].SetActive(true); 
             cuillers[2].SetActive(true); 
             break;

             default: break;
        }
    }
}
