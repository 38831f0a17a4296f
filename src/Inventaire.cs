/*
 * Builds the customisation screen from the shared Sauvegarde. Owned item buttons are moved onto
 * the first free slots of a sixteen-slot grid. The flan preview shows at most one item from each
 * of five pairs, and Flabbyneed is shown only while nothing is worn. Every frame, Update places
 * buttons with Aligner, syncs the preview with HabilleDeuxIvt, then runs DesactFlabbyNeed. Each
 * public Activer method sets one item's Active flag and clears its partner's, and InvReset clears
 * all ten.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventaire : MonoBehaviour
{
    private Sauvegarde svg;
    public GameObject[] pouvoirs;
    public GameObject placeholder1;
    public GameObject placeholder2;
    public GameObject placeholder3;
    public GameObject placeholder4;
    public GameObject placeholder5;
    public GameObject placeholder6;
    public GameObject placeholder7;
    public GameObject placeholder8;
    public GameObject placeholder9;
    public GameObject placeholder10;
    public GameObject placeholder11;
    public GameObject placeholder12;
    public GameObject placeholder13;
    public GameObject placeholder14;
    public GameObject placeholder15;
    public GameObject placeholder16;
    /// <summary>
    /// Index of the next free placeholder. It only grows, one step per newly placed button, so the
    /// ten items stay within the sixteen slots.
    /// </summary>
    private int slotOccuppe = 0;
    //déclaration variables pour inventaire ivt
    public GameObject Flabbyneed;
    public GameObject LunettesJaunesivt;
    public GameObject LunettesRosesivt;
    public GameObject MoustachePicivt;
    public GameObject MoustacheDupontivt;
    public GameObject ChapeauHDFivt;
    public GameObject ChapeauChantillyivt;
    public GameObject NoeudPoisivt;
    public GameObject NoeudClasseivt;
    public GameObject CoulisPistacheivt;
    public GameObject CoulisFramboiseivt;
    /// <summary>
    /// Buttons already placed, so each moves only once even though Aligner runs every frame.
    /// </summary>
    private List<GameObject> objetsAjoutes = new List<GameObject>();

    void Start()
    {
        //Défini pouvoirs comme tout les placeholders
        GameObject gameControlObject = GameObject.FindGameObjectWithTag("GameControl");
        svg = gameControlObject.GetComponent<Sauvegarde>();
        // Replaces any array set in the Inspector with the sixteen placeholders in order, so slot
        // 0 is placeholder1.
        pouvoirs = new GameObject[16];
        pouvoirs[0] = placeholder1;
        pouvoirs[1] = placeholder2;
        pouvoirs[2] = placeholder3;
        pouvoirs[3] = placeholder4;
        pouvoirs[4] = placeholder5;
        pouvoirs[5] = placeholder6;
        pouvoirs[6] = placeholder7;
        pouvoirs[7] = placeholder8;
        pouvoirs[8] = placeholder9;
        pouvoirs[9] = placeholder10;
        pouvoirs[10] = placeholder11;
        pouvoirs[11] = placeholder12;
        pouvoirs[12] = placeholder13;
        pouvoirs[13] = placeholder14;
        pouvoirs[14] = placeholder15;
        pouvoirs[15] = placeholder16;
    }

    private void Update()
    {
        //défini si on a le pouvoir ou non (prend possede et objet (nom de l'objet) en paramètre puis appelle la function respective)
        Aligner(svg.lunettesJaunes, "ButtonLunettesJaunes");
        Aligner(svg.lunettesRoses, "ButtonLunettesRoses");
        Aligner(svg.MoustachePic, "ButtonMoustachePic");
        Aligner(svg.MoustacheDupont, "ButtonMoustacheDupont");
        Aligner(svg.ChapeauHDF, "ButtonChapeauHDFImage");
        Aligner(svg.ChapeauChantilly, "ButtonChapeauChantilly");
        Aligner(svg.NoeudPois, "ButtonNoeudPois");
        Aligner(svg.NoeudClasse, "ButtonNoeudClasse");
        Aligner(svg.CoulisPistache, "ButtonCoulisPistache");
        Aligner(svg.CoulisFramboise, "ButtonCoulisFraise");
        //gestion de comment le flan va être habillé (prend les deux objets correspondant puis les variables)
        HabilleDeuxIvt(LunettesJaunesivt, LunettesRosesivt, ref svg.lunettesJaunesActive, ref svg.lunettesRosesActive);
        HabilleDeuxIvt(MoustachePicivt, MoustacheDupontivt, ref svg.MoustachePicActive, ref svg.MoustacheDupontActive);
        HabilleDeuxIvt(ChapeauHDFivt, ChapeauChantillyivt, ref svg.ChapeauHDFActive, ref svg.ChapeauChantillyActive);
        HabilleDeuxIvt(NoeudPoisivt, NoeudClasseivt, ref svg.NoeudPoisActive, ref svg.NoeudClasseActive);
        HabilleDeuxIvt(CoulisPistacheivt, CoulisFramboiseivt, ref svg.CoulisPistacheActive, ref svg.CoulisFramboiseActive);
        DesactFlabbyNeed();
    }

    void Aligner(bool possede, string objet)
    {
        // On récup le pouvoir qu'on va op
        GameObject objetCourant = GameObject.Find(objet);
        // Assurer qu'on a pas déjà contrôlé l'objet
        if (objetsAjoutes.Contains(objetCourant)) {
            return;
        }

        // On déplace le pouvoir à l'endroit du placeholder LIBRE dans l'interface
        // só si on a l'objet and actif
        if (possede == true)
        {
            // The button takes the free placeholder's position and the placeholder is hidden, so
            // the button fills that grid cell.
            objetCourant.transform.position = pouvoirs[slotOccuppe].transform.position;
            pouvoirs[slotOccuppe].SetActive(false);
            // on marque zoone
            objetsAjoutes.Add(objetCourant);
            // Pour une fois qu'on a une bonne var on incrémente
            slotOccuppe++;
        }
    }
                /// <summary>
                /// Each Activer method selects one item and clears the other item of its pair,
                /// keeping the one-per-pair rule that HabilleDeuxIvt displays.
                /// </summary>
                public void ActiverLJ()
                {
                    svg.lunettesJaunesActive = true;
                    svg.lunettesRosesActive = false;
                }
                public void ActiverLR()
                {
                    svg.lunettesRosesActive = true;
                    svg.lunettesJaunesActive = false;
                }
                public void ActiverMP()
                {
                    svg.MoustachePicActive = true;
                    svg.MoustacheDupontActive = false;
                }
                public void ActiverMD()
                {
                    svg.MoustacheDupontActive = true;
                    svg.MoustachePicActive = false;
                }
                public void ActiverCH()
                {
                    svg.ChapeauHDFActive = true;
                    svg.ChapeauChantillyActive = false;
                }
                public void ActiverCC()
                {
                    svg.ChapeauChantillyActive = true;
                    svg.ChapeauHDFActive = false;
                }
                public void ActiverNP()
                {
                    svg.NoeudPoisActive = true;
                    svg.NoeudClasseActive = false;
                }
                public void ActiverNC()
                {
                    svg.NoeudClasseActive = true;
                    svg.NoeudPoisActive = false;
                }
                public void ActiverCP()
                {
                    svg.CoulisPistacheActive = true;
                    svg.CoulisFramboiseActive = false;
                }
                public void ActiverCF()
                {
                    svg.CoulisFramboiseActive = true;
                    svg.CoulisPistacheActive = false;
                }
                   /// <summary>
                   /// Shows the object whose flag is set, and Objet1 wins if both flags are true.
                   /// E.g. with Objet1Actif false and Objet2Actif true, the else-if shows Objet2
                   /// and hides Objet1.
                   /// </summary>
                   public void HabilleDeuxIvt(GameObject Objet1, GameObject Objet2, ref bool Objet1Actif, ref bool Objet2Actif) {
                       // on active au skin
                       if (Objet1Actif) {
                           Objet2.SetActive(false);
                           Objet1.SetActive(true);
                       } else if (Objet2Actif) {
                           Objet2.SetActive(true);
                           Objet1.SetActive(false);
                       }
                       // on desactive la fin si le skin lui correpsond pas
                       if (Objet1Actif == false) {
                           Objet1.SetActive(false);
                       }
                       if (Objet2Actif == false) {
                           Objet2.SetActive(false);
                       }
                   }
           /// <summary>
           /// Clears only the worn flags, not ownership or slot layout, so the preview empties and
           /// Flabbyneed reappears on the next frame.
           /// </summary>
           public void InvReset()
           {
               svg.lunettesJaunesActive = false;
               svg.lunettesRosesActive = false;
               svg.MoustachePicActive = false;
               svg.MoustacheDupontActive = false;
               svg.ChapeauHDFActive = false;
               svg.ChapeauChantillyActive = false;
               svg.NoeudPoisActive = false;
               svg.NoeudClasseActive = false;
               svg.CoulisPistacheActive = false;
               svg.CoulisFramboiseActive = false;
           }

    private void DesactFlabbyNeed()
    {
        // Flabbyneed is visible exactly when none of the ten Active flags is set, e.g. right after
        // InvReset.
        if (svg.lunettesJaunesActive == true || svg.lunettesRosesActive == true || svg.MoustachePicActive == true || svg.MoustacheDupontActive == true || svg.ChapeauHDFActive == true || svg.ChapeauChantillyActive == true || svg.NoeudPoisActive == true || svg.NoeudClasseActive == true || svg.CoulisPistacheActive == true || svg.CoulisFramboiseActive == true)
        {
            Flabbyneed.SetActive(false);
        }
        else
        {
            Flabbyneed.SetActive(true);
        }
    }
}
