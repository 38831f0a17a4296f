/*
 * Holds the per-run state for the game scene as a singleton reached through GameControl.instance:
 * the score, the BirdDead flag that other scripts check, and the link to Sauvegarde. Awake loads
 * the save before showing the worn cosmetics from their active flags. Each frame, Update refreshes
 * the money text, settles and applies the language, and fires trophy checks when the score hits
 * fixed milestones. Mort ends the run and opens the game-over panel after a delay; Restart and
 * Mansion save before loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControl : MonoBehaviour {
	
	public static GameControl instance;

    //Initialisations

    //General

    public GameObject GameOver;

    //Objets

    public GameObject LunettesJaunes;
    public GameObject LunettesRoses;
    public GameObject MoustachePic;
    public GameObject MoustacheDupont;
    public GameObject ChapeauHDF;
    public GameObject ChapeauChantilly;
    public GameObject NoeudPois;
    public GameObject NoeudClasse;
    public GameObject CoulisPistache;
    public GameObject CoulisFramboise;

    /// <summary>
    /// Mort sets this flag. Score, Restart and ColonnesSpawn read it, so after death no points are
    /// added and no columns are placed.
    /// </summary>
    public bool BirdDead;
    public Text scoreText;
    public Text moneyText;

    public int score;

    private Sauvegarde svg;
    private Trophees tro;
    private Sounds snd;
    private AdmobScript pub;

    public float scrollspeed = -2;
    public float scrollspeedSlow = -1;
    public float scrollspeedFlan = 0.1f;
    
    /// <summary>
    /// These are one-shot guards for the trophy milestones; as instance fields, they start at true
    /// with each new GameControl.
    /// </summary>
    bool appel10 = true;
    bool appel30 = true;
    bool appel50 = true;
    bool appel100 = true;
    bool appel300 = true;
    bool appel500 = true;

    // Use this for initialization
    void Awake () {

        //Make sure only one instance of game control
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        svg = GetComponent<Sauvegarde>();
        tro = GetComponent<Trophees>();
        snd = GetComponent<Sounds>();
        pub = GetComponent<AdmobScript>();

        Application.targetFrameRate = 60; // Framerate à 60 dans les projets mobiles
        // Load must run before HabilleDeux, which reads the active flags that the save restores.
        svg.Load(); //Charge les sauvegardes
        HabilleDeux(LunettesJaunes, LunettesRoses, ref svg.lunettesJaunesActive, ref svg.lunettesRosesActive);
        HabilleDeux(MoustachePic, MoustacheDupont, ref svg.MoustachePicActive, ref svg.MoustacheDupontActive);
        HabilleDeux(ChapeauHDF, ChapeauChantilly, ref svg.ChapeauHDFActive, ref svg.ChapeauChantillyActive);
        HabilleDeux(NoeudPois, NoeudClasse, ref svg.NoeudPoisActive, ref svg.NoeudClasseActive);
        HabilleDeux(CoulisPistache, CoulisFramboise, ref svg.CoulisPistacheActive, ref svg.CoulisFramboiseActive);
    }
	
	// Update is called once per frame
	void Update () {
        
        moneyText.text = svg.money.ToString();

        // An unrecognised stored code is replaced by the device language when it is French,
        // English or Spanish, and by EN otherwise, so the block below always finds one of the
        // three codes.
        if (svg.Langue != "EN" && svg.Langue != "FR" && svg.Langue != "ES"){
            // Langue système, si aucune détecté dans la sauvegarde

            if (Application.systemLanguage == SystemLanguage.French)
            {
                svg.Langue = "FR";
            } else if (Application.systemLanguage == SystemLanguage.English){
                svg.Langue = "EN";
            } else if (Application.systemLanguage == SystemLanguage.Spanish){
                svg.Langue = "ES";
            } else{
                svg.Langue = "EN";
            }
        }

        // Lance la langue selon la sauvegarde  (FR/EN/ES)

        if (svg.Langue == "EN" || svg.Langue == "FR" || svg.Langue == "ES"){
            // The chosen language is pushed to Jun_MultiLanguage on every frame, not only when it
            // changes.
            switch (svg.Langue){
                case "EN":
                    Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.English);
                    break;

                case "FR":
                    Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.French);
                    break;

                case "ES":
                    Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.Spanish);
                    break;
            }
        }

        //Permet de détecter quand appeler la méthode "Repartition" du script Trophees.cs
        switch (score)
        {
            // Milestones match exact scores. Score adds one point at a time, so every value is
            // passed through, and the matching flag limits each Repartition call to once per
            // GameControl instance.
            case 10:
                if (appel10)
                {
                    tro.Repartition(10);
                    appel10 = false;
                }
                break;

            case 30:
                if (appel30)
                {
                    tro.Repartition(30);
                    appel30 = false;
                }
                break;

            case 50:
                if (appel50)
                {
                    tro.Repartition(50);
                    appel50 = false;
                }
                break;

            case 100:
                if (appel100)
                {
                    tro.Repartition(100);
                    appel100 = false;
                }
                break;

            case 300:
                if (appel300)
                {
                    tro.Repartition(300);
                    appel300 = false;
                }
                break;

            case 500:
                if (appel500)
                {
                    tro.Repartition(500);
                    appel500 = false;
                }
                break;
        }
    }

    public void Score()
    {
        // Points after death are ignored, so svg.Money is not called for them either.
        if (BirdDead)
        {
            return;
        }

        score++;
        svg.Money();
        scoreText.text = "Score : " + score.ToString();
    }

    public void Mort()
    {
        snd.Splursh();
        // BirdDead is set in this same call, so scoring stops at once, while the panel appears 2 s
        // later through an Invoke by method name.
        Invoke("PanneauFin",2f);
        BirdDead = true;
    }

    public void PanneauFin()
    {
        GameOver.SetActive(true);
        pub.RequestBanner();
    }

    public int ScoreFin()
    {
        return score;
    }

    public void Restart() //Relance la scène au clic du bouton restart.
    {
        // Restart does nothing while the bird is alive. After death the save is written before the
        // reload, because the reload discards this instance's state.
        if (BirdDead)
        {
            svg.Save();
            pub.BannerHide();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    public void Mansion()
    {
        // Saves before switching scenes, as Restart does.
        svg.Save();
        SceneManager.LoadScene("mansion", LoadSceneMode.Single);
    }

    public void LangueFR()
    {
        Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.French);
        // Storing the code keeps Update from overriding the choice on the next frame.
        svg.Langue = "FR";
    }

    public void LangueEN()
    {
        Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.English);
        svg.Langue = "EN";
    }

    public void LangueES()
    {
        Jun_MultiLanguage.SetSystemLanguage(SystemLanguage.Spanish);
        svg.Langue = "ES";
    }

    /// <summary>
    /// Shows whichever of the pair is active, with the first winning if both flags are set; with
    /// neither set, both objects keep their scene state. The ref parameters are only read here.
    /// </summary>
    public void HabilleDeux(GameObject Objet1, GameObject Objet2, ref bool Objet1Actif, ref bool Objet2Actif)
    {
        if (Objet1Actif)
        {
            Objet2.SetActive(false);
            Objet1.SetActive(true);
        } else if(Objet2Actif)
        {
            Objet2.SetActive(true);
            Objet1.SetActive(false);
        }
    }
}
