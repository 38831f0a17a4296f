/*
 * Shows coin effects for a fixed time. PieceEclate turns its object on for 5 s and PiecePerte for
 * 1.5 s. Each resets a timer that Update checks every frame before switching the object off.
 */
using UnityEngine;

public class ParticuleSysteme : MonoBehaviour
{
    public GameObject PiecesEclate;
    public GameObject PiecesPerte;
    public GameObject PlusArgent;
    private float delaiPieces;
    private float compte = 5;
    private float delaiPerte;
    private float comptePerte = 1.5f;

    void Start()
    {
    }

    void Update()
    {
        delaiPieces += Time.deltaTime;
        delaiPerte += Time.deltaTime;

        if(delaiPieces >= compte)
        {
            PiecesEclate.SetActive(false);
        }
        if (delaiPerte >= comptePerte)
        {
            PiecesPerte.SetActive(false);
        }
    }

    public void PieceEclate()
    {
        delaiPieces = 0;
        PiecesEclate.SetActive(true);
    }
    public void PiecePerte()
    {
        delaiPerte = 0;
        PiecesPerte.SetActive(true);
    }
}
