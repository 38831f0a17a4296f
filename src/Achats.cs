/*
 * Runs the shop. Each public Achat method is a purchase entry point: it checks a cap or ownership
 * flag and the balance held in Sauvegarde, spends through Sauvegarde.Depense, shows the amount in
 * red through Gain, and plays a sound and coin particles. Cosmetic and mansion purchases also ask
 * Trophees to check awards. Start caches the components and writes prices on the buttons, so
 * purchases rely on Start having run. Update redraws every counter and owned label each frame
 * straight from Sauvegarde, so the labels follow saved state without the purchase methods touching
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script gérant tout les achats
/// </summary>
public class Achats : MonoBehaviour {

    /// <summary>
    /// These components are found on this same GameObject in Start; apt instead comes from the
    /// object tagged DepenseTexte.
    /// </summary>
    private Sauvegarde svg;
    private Trophees tro;
    private ParticuleSysteme part;
    private Gain apt;
    private Languages lng;
    private Sounds snd;

    //UI
    public Text limiteVies;
    public Text limiteMultiplier;
    public Text limiteMansion;

    public Text limiteLunettesJaunes;
    public Text limiteLunettesRoses;
    public Text limiteMoustachePic;
    public Text limiteMoustacheDupont;
    public Text limiteChapeauHDF;
    public Text limiteChapeauChantilly;
    public Text limiteNoeudPois;
    public Text limiteNoeudClasse;
    public Text limiteCoulisPistache;
    public Text limiteCoulisFramboise;

    /// <summary>
    /// These message slots are written only when a purchase is refused because the cap is reached
    /// or the mansion is already owned; a refusal for lack of money writes nothing.
    /// </summary>
    public Text limiteDepasseVies;
    public Text limiteDepasseMultiplier;
    public Text limiteDepasseMansion;
    
    public Text possedeDejaLJ;
    public Text possedeDejaLR;
    public Text possedeDejaMP;
    public Text possedeDejaMD;
    public Text possedeDejaCH;
    public Text possedeDejaCC;
    public Text possedeDejaNP;
    public Text possedeDejaNC;
    public Text possedeDejaCF;
    public Text possedeDejaCP;

    public Text prixVies;
    public Text prixMultiplier;
    public Text prixMansion;

    public Text prixLJ;
    public Text prixLR;
    public Text prixMP;
    public Text prixMD;
    public Text prixCH;
    public Text prixCC;
    public Text prixNP;
    public Text prixNC;
    public Text prixCF;
    public Text prixCP;

    public Text depense;
    public Text descriptionMultiplier;

    //Coûts
    private int coutVie = 30;
    /// <summary>
    /// Prices are in the same units as Sauvegarde.money. Start writes each one onto its button
    /// label, and each purchase compares it against the balance.
    /// </summary>
    private int coutMansion = 10000;
    private int coutMultiplier = 50;

    private int coutLunettesJaunes = 20;
    private int coutLunettesRoses = 40;
    private int coutMoustachePic = 30;
    private int coutMoustacheDupont = 40;
    private int coutChapeauHDF = 50;
    private int coutChapeauChantilly = 100;
    private int coutNoeudPois = 30;
    private int coutNoeudClasse = 50;
    private int coutCoulisPistache = 90;
    private int coutCoulisFramboise = 90;
    
    // Use this for initialization
    void Start () {
        // An object tagged DepenseTexte must exist in the scene; without it obj is null and
        // reading its Gain component throws.
        GameObject obj = GameObject.FindGameObjectWithTag("DepenseTexte");

        //Récupère les scripts des GameObjects nécessaires.
        svg = GetComponent<Sauvegarde>();
        tro = GetComponent<Trophees>();
        part = GetComponent<ParticuleSysteme>();
        apt = obj.GetComponent<Gain>();
        lng = GetComponent<Languages>();
        snd = GetComponent<Sounds>();

        //Affiche les prix sur les boutons
        prixVies.text = coutVie.ToString();
        prixMultiplier.text = coutMultiplier.ToString();
        prixMansion.text = coutMansion.ToString();

        prixLJ.text = coutLunettesJaunes.ToString();
        prixLR.text = coutLunettesRoses.ToString();
        prixMP.text = coutMoustachePic.ToString();
        prixMD.text = coutMoustacheDupont.ToString();
        prixCH.text = coutChapeauHDF.ToString();
        prixCC.text = coutChapeauChantilly.ToString();
        prixNP.text = coutNoeudPois.ToString();
        prixNC.text = coutNoeudClasse.ToString();
        prixCF.text = coutCoulisPistache.ToString();
        prixCP.text = coutCoulisFramboise.ToString();

    }
	
	// Update is called once per frame
	void Update () {
        //Met à jour les limites
        Limites(limiteVies, svg.vies, 3);
        // The displayed count is multiplier minus one, so a multiplier of 3 shows as 2/3 and the
        // cap of 4 shows as 3/3.
        Limites(limiteMultiplier ,svg.multiplier - 1, 3);
        // Owned labels are rewritten every frame: the localized owned text when the flag is set,
        // otherwise a single space.
        OwnedUn(svg.Mansion, limiteMansion);
        OwnedDeux(svg.lunettesJaunes, limiteLunettesJaunes, svg.lunettesRoses, limiteLunettesRoses);
        OwnedDeux(svg.MoustachePic, limiteMoustachePic , svg.MoustacheDupont, limiteMoustacheDupont);
        OwnedDeux(svg.ChapeauHDF, limiteChapeauHDF, svg.ChapeauChantilly, limiteChapeauChantilly);
        OwnedDeux(svg.NoeudPois, limiteNoeudPois, svg.NoeudClasse, limiteNoeudClasse);
        OwnedDeux(svg.CoulisPistache, limiteCoulisPistache, svg.CoulisFramboise, limiteCoulisFramboise);

        //Met à jour l'affichage du multiplicateur en fonction de sa limite.
        if (svg.multiplier == 1)
        {
            // Each multiplier level from 1 to 4 selects its own localized description; any other
            // value leaves the text as it was.
            lng.Multiplier1(descriptionMultiplier);
        }
        if (svg.multiplier == 2)
        {
            lng.Multiplier2(descriptionMultiplier);
        }
        if (svg.multiplier == 3)
        {
            lng.Multiplier3(descriptionMultiplier);
        }
        if (svg.multiplier == 4)
        {
            lng.Multiplier4(descriptionMultiplier);
        }
    }

    /// <summary>
    /// Shows the localized owned text when the flag is true and blanks the label with a space
    /// otherwise; OwnedDeux applies the same rule to two items at once.
    /// </summary>
    public void OwnedUn(bool objet1, Text limiteObjet1)
    {
        svg = GetComponent<Sauvegarde>();

        if (objet1)
        {
            lng.Owned(limiteObjet1);

        }
        else
        {
            limiteObjet1.text = " ";
        }
    }

    public void OwnedDeux(bool objet1, Text limiteObjet1, bool objet2, Text limiteObjet2)
    {
        svg = GetComponent<Sauvegarde>();

        if (objet1)
        {
            lng.Owned(limiteObjet1);

        }
        else
        {
            limiteObjet1.text = " ";
        }

        if (objet2)
        {
            lng.Owned(limiteObjet2);

        }
        else
        {
            limiteObjet2.text = " ";
        }
    }

    public void AchatVies()
    {
        // Lives can be bought only while at 2 or fewer, so one purchase at 2 reaches the cap of 3.
        // With fewer than 3 lives but too little money, neither branch runs and nothing is shown.
        if (svg.vies <= 2 && svg.money >= coutVie)
        {
            snd.Depense();

            svg.vies = svg.vies + 1;
            svg.Depense(coutVie);
            apt.ApparitionTextRouge(coutVie);
            part.PiecePerte();
        }
        else if (svg.vies >= 3)
        {
            lng.MaxItemreached(limiteDepasseVies);
        }

    }

    public void AchatMultiplier()
    {
        // The multiplier can be bought while it is at most 3, so a purchase at 3 brings it to 4,
        // the ceiling that the else branch reports.
        if (svg.multiplier <= 3 && svg.money >= coutMultiplier)
        {
            snd.Depense();

            svg.multiplier = svg.multiplier + 1;
            svg.Depense(coutMultiplier);
            apt.ApparitionTextRouge(coutMultiplier);
            part.PiecePerte();
        }
        else if (svg.multiplier >= 4)
        {
            lng.MaxItemreached(limiteDepasseMultiplier);
        }
    }

    public void AchatMansion()
    {
        // The mansion is a one-time purchase. The flag is set and the cost spent before the three
        // trophy checks are called.
        if (!svg.Mansion && svg.money >= coutMansion)
        {
            svg.Mansion = true;
            snd.Depense();
            svg.Depense(coutMansion);
            apt.ApparitionTextRouge(coutMansion);
            part.PiecePerte();
            tro.TropheeShopping();
            tro.TropheeKing();
            tro.TropheeHouse();
        }
        else if (svg.Mansion)
        {
            lng.AlreadyOwn(limiteDepasseMansion);
        }
    }

    /// <summary>
    /// Shared purchase for paired cosmetics. The ref arguments bind directly to Sauvegarde fields,
    /// so one call sets ownership, equips the item through objetUnActif and unequips its pair
    /// through objetDeuxActif. The calling wrapper decides which field fills each role. Only flags
    /// change here; GameControl.HabilleDeux reads them in its Awake to show the worn object.
    /// </summary>
    public void AchatObjet(ref bool objetUn, int coutObjetUn, ref bool objetUnActif, ref bool objetDeuxActif, Text possede)
    {
        if (!objetUn && svg.money >= coutObjetUn)
        {
            objetUn = true;
            objetUnActif = true;
            objetDeuxActif = false;
            snd.Depense();
            svg.Depense(coutObjetUn);
            apt.ApparitionTextRouge(coutObjetUn);
            part.PiecePerte();
            tro.TropheeShopping();
            tro.TropheeKing();
        }
        else if (objetUn)
        {
            lng.AlreadyOwn(possede);
        }
    }

    public void AchatLunettesJaunes()
    {
        AchatObjet(ref svg.lunettesJaunes, coutLunettesJaunes, ref svg.lunettesJaunesActive, ref svg.lunettesRosesActive, possedeDejaLJ);
    }

    public void AchatLunettesRoses()
    {
        // The last two active flags are swapped relative to AchatLunettesJaunes, so this purchase
        // equips lunettesRoses and clears lunettesJaunesActive.
        AchatObjet(ref svg.lunettesRoses, coutLunettesRoses, ref svg.lunettesRosesActive, ref svg.lunettesJaunesActive, possedeDejaLR);
    }

    public void AchatMoustachePic()
    {
        AchatObjet(ref svg.MoustachePic, coutMoustachePic, ref svg.MoustachePicActive, ref svg.MoustacheDupontActive, possedeDejaMP);
    }

    public void AchatMoustacheDupont()
    {
        AchatObjet(ref svg.MoustacheDupont, coutMoustacheDupont, ref svg.MoustacheDupontActive, ref svg.MoustachePicActive, possedeDejaMD);
    }

    public void AchatChapeauHDF()
    {
        AchatObjet(ref svg.ChapeauHDF, coutChapeauHDF, ref svg.ChapeauHDFActive, ref svg.ChapeauChantillyActive, possedeDejaCH);
    }

    public void AchatChapeauChantilly()
    {
        AchatObjet(ref svg.ChapeauChantilly, coutChapeauChantilly, ref svg.ChapeauChantillyActive, ref svg.ChapeauHDFActive, possedeDejaCC);
    }

    public void AchatNoeudPois()
    {
        AchatObjet(ref svg.NoeudPois, coutNoeudPois, ref svg.NoeudPoisActive, ref svg.NoeudClasseActive, possedeDejaNP);
    }

    public void AchatNoeudClasse()
    {
        AchatObjet(ref svg.NoeudClasse, coutNoeudClasse, ref svg.NoeudClasseActive, ref svg.NoeudPoisActive, possedeDejaNC);
    }

    public void AchatCoulisPistache()
    {
        AchatObjet(ref svg.CoulisPistache, coutCoulisPistache, ref svg.CoulisPistacheActive, ref svg.CoulisFramboiseActive, possedeDejaCP);
    }

    public void AchatCoulisFramboise()
    {
        AchatObjet(ref svg.CoulisFramboise, coutCoulisFramboise, ref svg.CoulisFramboiseActive, ref svg.CoulisPistacheActive, possedeDejaCF);
    }

    public void Limites(Text limiteX, int quantite, int nombre)
    {

        // Formats a count over its cap; for example, quantite 2 and nombre 3 give "2/3".
        limiteX.text = quantite + "/" + nombre;
    }
}
