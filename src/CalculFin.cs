/*
 * Drives the end-of-run panel. Start copies the run score from the GameControl singleton and the
 * highscore and money from Sauvegarde, then schedules the three result lines to appear one after
 * another. It also picks a spoken reaction from how the score compares with the highscore. Because
 * the values are copied once, later changes are not reflected on this panel. Update only watches
 * the mansion flag and, once it is set, makes the mansion image and button visible and usable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script du calcul de fin.
/// </summary>
public class CalculFin : MonoBehaviour {

    //Initialisations

    public Text textFinScore;
    public Text textFinHighScore;
    public Text textFinMoney;
    public Text causerie;

    /// <summary>
    /// These snapshots are taken in Start; every displayed value and every reaction choice uses
    /// these copies.
    /// </summary>
    private int scoreCf;
    private int highscoreCf;
    private int moneyCf;

    public GameObject ScoreObj;
    public GameObject MoneyObj;
    public GameObject HighScoreObj;

    private Sauvegarde svg;
    private Sounds snd;

    /// <summary>
    /// Both images and the button are found by tag in Start. Update turns them fully opaque white
    /// and enables the button once the mansion is owned, and nothing here hides them again.
    /// </summary>
    private Image imgMansCar;
    private Image imgMans;

    private Button btnMans;

    //  V-V-V-Valal sons ! V-V-V-V

    public AudioClip flabyyyy;    // Highscore !
    public AudioClip flabam;

    public AudioClip flflibflib;
    public AudioClip flabyflab;
    public AudioClip flabflibflibbidy;
    public AudioClip flibidiflapflap;
    public AudioClip flabidiflibiflab;
    public AudioClip flabbiflabbenet;
    public AudioClip flafekele;
    public AudioClip flibehflibeh;

    public AudioClip fleh;
    public AudioClip fliflibflib;
    public AudioClip flebflabbidy;

    public AudioClip flobbaflobele;
    public AudioClip flobbafloketebele;
    public AudioClip flobfalabelef;
    public AudioClip flobbyflobbe;
    public AudioClip flakele;
    public AudioClip fliflaflebe;
    public AudioClip flabidiflovenere;

    public AudioClip flabyvenere;
    public AudioClip fliblvenr;    // Méééh
    public AudioClip flabidivnr;

    //Variables
    private AudioSource source;
    /// <summary>
    /// These bounds are passed to Random.Range in Causerie to pick the reaction volume.
    /// </summary>
    private float volLowMid = .5f;
    private float volHighMid = .7f;

    // Use this for initialization
    void Start () {

        // Requires an AudioSource on this object and objects tagged Mansion, MansionImage and
        // GameControl. GameControl.instance, which GameControl sets in Awake, must already exist.
        source = GetComponent<AudioSource>();

        GameObject obj = GameObject.FindGameObjectWithTag("Mansion");
        GameObject imgMansion = GameObject.FindGameObjectWithTag("MansionImage");
        GameObject gameControlObject = GameObject.FindGameObjectWithTag("GameControl");

        svg = gameControlObject.GetComponent<Sauvegarde>();
        snd = gameControlObject.GetComponent<Sounds>();

        imgMansCar = obj.GetComponent<Image>();
        imgMans = imgMansion.GetComponent<Image>();

        btnMans = obj.GetComponent<Button>();

        scoreCf = GameControl.instance.score;
        highscoreCf = svg.highscore;
        moneyCf = svg.money;

        // The result lines are revealed by timers, while the reaction text and sound start right
        // away.
        Affiche();
        Causerie();
    }
	
	// Update is called once per frame
	void Update () {
		if (svg.Mansion)
        {
            imgMansCar.color = new Color(1, 1, 1, 1);
            imgMans.color = new Color(1, 1, 1, 1);
            btnMans.enabled = true;
        }
	}

    void Affiche()
    {
        // Invoke finds the methods by name with delays of 0.4, 0.8 and 1.2 s, so score, money and
        // highscore pop in that order 0.4 s apart. Renaming those methods requires updating these
        // strings.
        Invoke("Score", 0.4f);
        Invoke("Money", 0.8f);
        Invoke("Highscore", 1.2f);
    }

    void Score()
    {
        snd.Pop();
        textFinScore.text = "Score : " + scoreCf.ToString();
        ScoreObj.SetActive(true);
    }

    void Money()
    {
        snd.Pop();
        textFinMoney.text =  " " + moneyCf.ToString();
        MoneyObj.SetActive(true);
    }

    void Highscore()
    {
        snd.Pop();
        textFinHighScore.text = "Highscore : " + highscoreCf.ToString();
        HighScoreObj.SetActive(true);
    }

    void Causerie()
    {
        // One volume is drawn per call and used by whichever clip is chosen below.
        float VolCpt = UnityEngine.Random.Range(volHighMid, volLowMid);

        // Causeries Flamby -------->

        // Highscore !
        if (scoreCf >= highscoreCf && scoreCf > 10)
        { 
            // This branch is taken when the run matches or beats the stored highscore and exceeds
            // 10. Random.Range with ints excludes the upper bound, so 1..3 yields 1 or 2 and both
            // cases are reachable; the later 1..8 ranges likewise yield 1 to 7.
            switch (UnityEngine.Random.Range(1, 3))
            {
                case 1:
                    causerie.text = "Flabyyyyyyyy !";
                    source.PlayOneShot(flabyyyy, VolCpt);
                    break;

                case 2:
                    causerie.text = "Flabaaaaaaamm!";
                    source.PlayOneShot(flabam, VolCpt);
                    break;
            }
        }

        // Faible score :
        else if (scoreCf < highscoreCf / 3 || scoreCf == 0)
        {
            // Low branch: the score is below a third of the highscore (integer division) or is
            // zero. With highscore 30 the limit is 10, so 9 lands here. With highscore 0, a score
            // of 0 also lands here through the zero test, because the first branch needs more than
            // 10.
            switch (UnityEngine.Random.Range(1, 8))
            {
                case 1:
                    causerie.text = "Flibl !";
                    source.PlayOneShot(fliblvenr, VolCpt);
                    break;

                case 2:
                    causerie.text = "Flobby flobbe...";
                    source.PlayOneShot(flobbyflobbe, VolCpt);
                    break;

                case 3:
                    causerie.text = "Flakele.";
                    source.PlayOneShot(flakele, VolCpt);
                    break;

                case 4:
                    causerie.text = "Flifla Flebeh :(";
                    source.PlayOneShot(fliflaflebe, VolCpt);
                    break;

                case 5:
                    causerie.text = "Flabidiflo.";
                    source.PlayOneShot(flabidiflovenere, VolCpt);
                    break;

                case 6:
                    causerie.text = "Flaby !";
                    source.PlayOneShot(flabyvenere, VolCpt);
                    break;

                case 7:
                    causerie.text = "Flabidi !";
                    source.PlayOneShot(flabidivnr, VolCpt);
                    break;
            }
        }

        // Presque highscore :
        else if (scoreCf >= highscoreCf / 3 && scoreCf < (highscoreCf - (highscoreCf / 5)))
        {
            // This branch takes scores from a third of the highscore up to, but not including, the
            // highscore minus a fifth of it; with highscore 30 that is 10 to 23.
            switch (UnityEngine.Random.Range(1, 8))
            {
                case 1:
                    causerie.text = "Fleh...";
                    source.PlayOneShot(fleh, VolCpt);
                    break;

                case 2:
                    causerie.text = "Fleh fli flib...";
                    source.PlayOneShot(fliflibflib, VolCpt);
                    break;

                case 3:
                    causerie.text = "Fleb flabbiddi :(";
                    source.PlayOneShot(flebflabbidy, VolCpt);
                    break;

                case 4:
                    causerie.text = "Floba flobele";
                    source.PlayOneShot(flobbaflobele, VolCpt);
                    break;

                case 5:
                    causerie.text = "Floba kete bele";
                    source.PlayOneShot(flobbafloketebele, VolCpt);
                    break;

                case 6:
                    causerie.text = "Flob fala beleffe";
                    source.PlayOneShot(flobfalabelef, VolCpt);
                    break;

                case 7:
                    causerie.text = "Flebeh Flebeh";
                    source.PlayOneShot(flibehflibeh, VolCpt);
                    break;
            }
        }

        // Moyen :
        else if ((scoreCf >= highscoreCf / 5 && scoreCf < highscoreCf)||(scoreCf >= highscoreCf && scoreCf < 10))
        {
            // Scores between four fifths of the highscore and the highscore fall here (24 to 29
            // for highscore 30). So does a score at or above the highscore that is below 10 and
            // not low, for example highscore 5 and score 7.
            switch (UnityEngine.Random.Range(1, 8))
            {
                case 1:
                    causerie.text = "Flab flibbb flibidi !";
                    source.PlayOneShot(flabflibflibbidy, VolCpt);
                    break;

                case 2:
                    causerie.text = "Flibbidy flab flap !";
                    source.PlayOneShot(flibidiflapflap, VolCpt);
                    break;

                case 3:
                    causerie.text = "Flabiddy flibbiflab ;)";
                    source.PlayOneShot(flabidiflibiflab, VolCpt);
                    break;

                case 4:
                    causerie.text = "Flabbi flaaaaaaab <3";
                    source.PlayOneShot(flabbiflabbenet, VolCpt);
                    break;

                case 5:
                    causerie.text = "Flabby flab !";
                    source.PlayOneShot(flabyflab, VolCpt);
                    break;

                case 6:
                    causerie.text = "Fl... Flib ? Flib !";
                    source.PlayOneShot(flflibflib, VolCpt);
                    break;

                case 7:
                    causerie.text = "Fla fekele...";
                    source.PlayOneShot(flafekele, VolCpt);
                    break;
            }
        } else {

            // Only a score of exactly 10 with a highscore of at most 10 reaches this branch. The
            // first branch needs more than 10 and the medium test needs less than 10, so with
            // highscore 8 and score 10 every earlier condition is false. This branch reuses the
            // near-highscore lines.
            switch (UnityEngine.Random.Range(1, 8))
            {
                case 1:
                    causerie.text = "Fleh...";
                    source.PlayOneShot(fleh, VolCpt);
                    break;

                case 2:
                    causerie.text = "Fleh fli flib...";
                    source.PlayOneShot(fliflibflib, VolCpt);
                    break;

                case 3:
                    causerie.text = "Fleb flabbiddi :(";
                    source.PlayOneShot(flebflabbidy, VolCpt);
                    break;

                case 4:
                    causerie.text = "Floba flobele";
                    source.PlayOneShot(flobbaflobele, VolCpt);
                    break;

                case 5:
                    causerie.text = "Floba kete bele";
                    source.PlayOneShot(flobbafloketebele, VolCpt);
                    break;

                case 6:
                    causerie.text = "Flob fala beleffe";
                    source.PlayOneShot(flobfalabelef, VolCpt);
                    break;

                case 7:
                    causerie.text = "Flebeh Flebeh";
                    source.PlayOneShot(flibehflibeh, VolCpt);
                    break;
            }
        }
    }
}
