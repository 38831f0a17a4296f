using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start requires Sauvegarde, ParticuleSysteme, FadeInOut and Sounds on the same GameObject, plus
/// an object tagged "GainTexte" that carries Gain.
/// </summary>
public class Trophees : MonoBehaviour {
    // Sauvegarde
    private Sauvegarde svg;
    // Particules de monaie
    private ParticuleSysteme part;

    // Animations Fade In
    private FadeInOut fio;

    // Apparition du gain
    private Gain gn;

    // Sons
    private Sounds snd;

    public GameObject TropheeShopping2, TropheeKing2, TropheeHouse2, Trophee10, Trophee30, Trophee50, Trophee100, Trophee300, Trophee500;

    void Start() {
        svg = GetComponent<Sauvegarde>();
        part = GetComponent<ParticuleSysteme>();
        fio = GetComponent<FadeInOut>();
        snd = GetComponent<Sounds>();

        // Recupère le script du gain pour les apparitions de texte mais avec FindGameObjetnWithTag car ce script est sur le canvas persistant
        GameObject objet = GameObject.FindGameObjectWithTag("GainTexte");
        gn = objet.GetComponent<Gain>();

        // Affiche les trophees sur le menu s'ils sont débloqués
        if(svg.Trophee10 == true) {
            Trophee10.SetActive(true);
        }
        if(svg.Trophee30 == true) {
            Trophee30.SetActive(true);
        }
        if(svg.Trophee50 == true) {
            Trophee50.SetActive(true);
        }
        if(svg.Trophee100 == true) {
            Trophee100.SetActive(true);
        }
        if(svg.Trophee300 == true) {
            Trophee300.SetActive(true);
        }
        if(svg.Trophee500 == true) {
            Trophee500.SetActive(true);
        }
        if(svg.TropheeShopping == true) {
            TropheeShopping2.SetActive(true);
        }
        if(svg.TropheeKing == true) {
            TropheeKing2.SetActive(true);
        }
        if(svg.TropheeHouse) {
            TropheeHouse2.SetActive(true);
        }
        
    }// FIN DU START    

    void Update () {

    }// FIN DEL'UPDATE



    // Repartition des trophée selon le nombre de points atteint en score
    public void Repartition(int nombre) {
        // Only the exact values 10, 30, 50, 100, 300 and 500 trigger a trophy; any other number
        // does nothing. The reward differs from the threshold: 30 points pays 50 coins, and 500
        // pays 5000.
        switch(nombre) {
            case 10 : 
                // Ramene le booléen par réference à la fonction trophee et bonus avec le nombre de point à attribuer
                Trophee(ref svg.Trophee10, 10, Trophee10);
                break;
            case 30 : 
                Trophee(ref svg.Trophee30, 50, Trophee30);
                break;
            case 50 : 
                Trophee(ref svg.Trophee50, 100, Trophee50);
                break;
            case 100 : 
                Trophee(ref svg.Trophee100, 500, Trophee100);
                break;
            case 300 : 
                Trophee(ref svg.Trophee300, 1000, Trophee300);
                break;
            case 500 : 
                Trophee(ref svg.Trophee500, 5000, Trophee500);
                break;
        }
    }
    
    /// <summary>
    /// Rewards are added directly to money and skip the multiplier. Flag changes reach disk only
    /// when Save runs.
    /// </summary>
    public void Trophee(ref bool trophee, int recompense, GameObject objet) {
        // If the trophy is already unlocked, every call pays the coins again, with particles and
        // sound but no fade or trophy fanfare.
        if(trophee) {
            svg.money += recompense;
            part.PieceEclate();
            snd.Gagne();

            gn.ApparitionTextVert(recompense);
        }

        else {
            snd.Trophee();
            svg.money += recompense;
            objet.SetActive(true);
            trophee = true;
            gn.ApparitionTextVert(recompense);
            fio.FadeIn();
            part.PieceEclate();
        }
    }


    // Les trophée sont effectués manuellement et n'ont pas de valeurs numériques à atteindre. Un trophée pour le premier habit, un pour tous les habits et un pour la maison
    public void TropheeShopping() {
        // This branch is empty, so once the trophy is unlocked nothing more happens. Owning any
        // single outfit unlocks it and pays 20 coins once.
        if(svg.TropheeShopping == true) {
        }

        else if(svg.lunettesJaunes == true || svg.lunettesRoses == true || svg.MoustachePic == true || svg.MoustacheDupont == true || svg.ChapeauHDF == true || svg.ChapeauChantilly == true || svg.NoeudPois == true || svg.NoeudClasse == true || svg.CoulisPistache == true || svg.CoulisFramboise == true) {
            snd.Trophee();
            svg.money += 20;
            TropheeShopping2.SetActive(true);
            gn.ApparitionTextVert(20);
            svg.TropheeShopping = true;
            part.PieceEclate();
            fio.FadeIn();
        }
    }

    public void TropheeKing() {
        // Requires all ten outfits to be owned, and pays 100 coins once.
        if(svg.TropheeKing == true) {
        }

        else if(svg.lunettesJaunes == true && svg.lunettesRoses == true && svg.MoustachePic == true && svg.MoustacheDupont == true && svg.ChapeauHDF == true && svg.ChapeauChantilly == true && svg.NoeudPois == true && svg.NoeudClasse == true && svg.CoulisPistache == true && svg.CoulisFramboise == true) {
            snd.Trophee();
            svg.money += 100;
            TropheeKing2.SetActive(true);
            gn.ApparitionTextVert(100);
            svg.TropheeKing = true;
            part.PieceEclate();
            fio.FadeIn();
        }
    }

    public void TropheeHouse() {
        // The flag is not checked here, so each call pays 100 coins again; the caller decides when
        // this fires.
        snd.Trophee();
        svg.money += 100;
        TropheeHouse2.SetActive(true);
        svg.TropheeHouse = true;
        gn.ApparitionTextVert(100);
        part.PieceEclate();
        fio.FadeIn();
    }


}// FIN DE LA CLASS
