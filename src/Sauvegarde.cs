/*
 * Keeps the player's lasting state (scores, coins, lives, language, owned and equipped clothing,
 * trophies) as public fields that other scripts read and change directly, and writes it to or
 * reads it from one binary file. Each frame Update copies the game score, raises the best score
 * when it is beaten, and leaves at most one item of each clothing pair equipped. Save and Load
 * copy every field through the serializable PlayerData class, and Load reads through
 * PlayerDataBinder so the file can only produce that type. HardReset clears the fields in memory
 * only, so Save must follow to make the reset last.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Sauvegarde : MonoBehaviour {
    // Appele le script sur le canvas
    private Gain gn;

    // Valeurs d'argent, du highscore, etc
    public int highscore, money, stars, vies;
    
    /// <summary>
    /// Language setting, saved and loaded but not cleared by HardReset.
    /// </summary>
    public string Langue;

    // Variables du shop (habits)
    public bool lunettesJaunes, lunettesRoses, MoustachePic, MoustacheDupont, ChapeauHDF, ChapeauChantilly, NoeudPois, NoeudClasse, CoulisPistache, CoulisFramboise;

    // Variable pour le multiplicateur 
    public int multiplier = 1;

    // Savoir si la map à été acheté
    public bool Mansion;

    // Savoir quel habit est activé
    public bool lunettesJaunesActive, lunettesRosesActive, MoustachePicActive, MoustacheDupontActive, ChapeauHDFActive, ChapeauChantillyActive, NoeudPoisActive, NoeudClasseActive, CoulisPistacheActive, CoulisFramboiseActive;

    // Savoir quels trophee sont debloqué
    public bool TropheeShopping;
    public bool TropheeKing;
    public bool TropheeHouse;
    public bool Trophee10, Trophee30, Trophee50, Trophee100, Trophee300, Trophee500;

    /// <summary>
    /// Copy of GameControl.instance.score taken each frame; Highscore compares against this copy
    /// instead of reading the game score itself.
    /// </summary>
    private int scoreSvg;

    
    void Start() {
        // Recupere le script gain sur le canvas (où l'on amasse les pieces)
        GameObject objet = GameObject.FindGameObjectWithTag("GainTexte");
        // Needs an object tagged GainTexte to exist when Start runs, since without it this line
        // throws and gn stays unset for Money.
        gn = objet.GetComponent<Gain>();
    }

    void Update() {
            scoreSvg = GameControl.instance.score;

            Highscore();

        // Desactive automatiquement le deuxieme habit quand on equipe le premier de la même catégorie
        DesactiverAutoDeux(ref lunettesJaunesActive, ref lunettesRosesActive);
        // Each call keeps the first item of a pair and unequips the second when both are set, so
        // the argument order decides which item wins.
        DesactiverAutoDeux(ref MoustachePicActive, ref MoustacheDupontActive);
        DesactiverAutoDeux(ref ChapeauHDFActive, ref ChapeauChantillyActive);
        DesactiverAutoDeux(ref NoeudPoisActive, ref NoeudClasseActive);
        DesactiverAutoDeux(ref CoulisPistacheActive, ref CoulisFramboiseActive);

    }

    // Enregistre le meilleur score
    public int Highscore() {
        // The comparison is strict, so equalling the best score changes nothing: with highscore
        // 12, scoreSvg 15 sets and returns 15, while scoreSvg 12 returns 12 unchanged.
        if(scoreSvg > highscore) {
            return highscore = scoreSvg;
        }
        return highscore;
    }

    // Ajoute de l'argent egale au point multiplié + la fonction d'apparition automatique de gain
    public void Money() {
        // Each call adds one multiplier's worth of coins: with multiplier 3 and money 10, money
        // becomes 13 and the gain text shows 3.
        money += multiplier;
        gn.ApparitionTextVert(multiplier);
    }

    // Retire l'argent depense
    public int Depense(int argent) {
        // Returns the balance after subtracting, e.g. money 50 and Depense(20) leaves and returns
        // 30; the amount is not compared with money here.
        return money -= argent;
    }

    // Fonction qui desactive automatiquement le deuxieme habit de la même catégorie afin de ne pas creer de bug au niveau de l'animation des habits
    public void DesactiverAutoDeux(ref bool obj1, ref bool obj2) {
        // The first flag has priority: when both are true, obj2 becomes false, and in every other
        // case the pair ends as it came in.
        if(obj1 == true) {
            obj2 = false;
        }
        else if(obj2 == true) {
            obj1 = false;
        }
    }

    // Redemarre totalement le jeu
    public void HardReset() {
        // Clears owned items, counters, the map purchase, equipped items and trophies; nothing is
        // written to disk until Save runs.
        lunettesJaunes = false;
        lunettesRoses = false;
        MoustachePic = false;
        MoustacheDupont = false;
        ChapeauHDF = false;
        ChapeauChantilly = false;
        NoeudPois = false;
        NoeudClasse = false;
        CoulisPistache = false;
        CoulisFramboise = false;
        
        highscore = 0;
        money = 0;
        stars = 0;
        vies = 0;
        // Set back to 1 rather than 0, since Money adds multiplier and a zero would make every
        // coin gain vanish.
        multiplier = 1;
        Mansion = false;

        lunettesJaunesActive = false;
        lunettesRosesActive = false;
        MoustachePicActive = false;
        MoustacheDupontActive = false;
        ChapeauHDFActive = false;
        ChapeauChantillyActive = false;
        NoeudPoisActive = false;
        NoeudClasseActive = false;
        CoulisPistacheActive = false;
        CoulisFramboiseActive = false;

        TropheeShopping = false;
        TropheeKing = false;
        TropheeHouse = false;

        Trophee10 = false;
        Trophee30 = false;
        Trophee50 = false;
        Trophee100 = false;
        Trophee300 = false;
        Trophee500 = false;
    }

    public void Save() {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create overwrites any existing playerInfo.dat in the persistent data folder, so
        // each save replaces the previous one entirely.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

        // Each field copied here has a matching read in Load; a Sauvegarde field left out of
        // either method is not kept between sessions.
        PlayerData data = new PlayerData();

        data.Langue = Langue;

        data.highscore = highscore;
        data.money = money;
        data.multiplier = multiplier;
        data.vies = vies;
        data.stars = stars;

        data.Mansion = Mansion;

        data.lunettesJaunes = lunettesJaunes;
        data.lunettesJaunesActive = lunettesJaunesActive;
        data.lunettesRoses = lunettesRoses;
        data.lunettesRosesActive = lunettesRosesActive;

        data.MoustachePic = MoustachePic;
        data.MoustachePicActive = MoustachePicActive;
        data.MoustacheDupont = MoustacheDupont;
        data.MoustacheDupontActive = MoustacheDupontActive;

        data.ChapeauHDF = ChapeauHDF;
        data.ChapeauHDFActive = ChapeauHDFActive;
        data.ChapeauChantilly = ChapeauChantilly;
        data.ChapeauChantillyActive = ChapeauChantillyActive;

        data.NoeudPois = NoeudPois;
        data.NoeudPoisActive = NoeudPoisActive;
        data.NoeudClasse = NoeudClasse;
        data.NoeudClasseActive = NoeudClasseActive;

        data.CoulisPistache = CoulisPistache;
        data.CoulisPistacheActive = CoulisPistacheActive;
        data.CoulisFramboise = CoulisFramboise;
        data.CoulisFramboiseActive = CoulisFramboiseActive;

        data.TropheeShopping = TropheeShopping;
        data.TropheeKing = TropheeKing;
        data.TropheeHouse = TropheeHouse;

        data.Trophee10 = Trophee10;
        data.Trophee30 = Trophee30;
        data.Trophee50 = Trophee50;
        data.Trophee100 = Trophee100;
        data.Trophee300 = Trophee300;
        data.Trophee500 = Trophee500;

        // Closing the stream flushes the serialized bytes to the file.
        bf.Serialize(file, data);
        file.Close();
    }

    public void Load() {
        // With no save file, Load does nothing and every field keeps the value it already had.
        if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")) {
            BinaryFormatter bf = new BinaryFormatter();
            // N'accepte que le type de sauvegarde lors de la lecture
            bf.Binder = new PlayerDataBinder();
            using FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            // The binder checks the stored type name; any name other than PlayerData's full name
            // makes this throw SerializationException, which Load does not catch.
            PlayerData data = (PlayerData)bf.Deserialize(file);
            file.Close();

            // All fields are assigned only after the cast succeeds, so a failed read leaves every
            // field unchanged.
            Langue = data.Langue;

            highscore = data.highscore;
            money = data.money;
            multiplier = data.multiplier;
            vies = data.vies;
            stars = data.stars;

            Mansion = data.Mansion;

            lunettesJaunes = data.lunettesJaunes;
            lunettesJaunesActive = data.lunettesJaunesActive;
            lunettesRoses = data.lunettesRoses;
            lunettesRosesActive = data.lunettesRosesActive;

            MoustachePic = data.MoustachePic;
            MoustachePicActive = data.MoustachePicActive;
            MoustacheDupont = data.MoustacheDupont;
            MoustacheDupontActive = data.MoustacheDupontActive;

            ChapeauHDF = data.ChapeauHDF;
            ChapeauHDFActive = data.ChapeauHDFActive;
            ChapeauChantilly = data.ChapeauChantilly;
            ChapeauChantillyActive = data.ChapeauChantillyActive;

            NoeudPois = data.NoeudPois;
            NoeudPoisActive = data.NoeudPoisActive;
            NoeudClasse = data.NoeudClasse;
            NoeudClasseActive = data.NoeudClasseActive;

            CoulisPistache = data.CoulisPistache;
            CoulisPistacheActive = data.CoulisPistacheActive;
            CoulisFramboise = data.CoulisFramboise;
            CoulisFramboiseActive = data.CoulisFramboiseActive;

            TropheeShopping = data.TropheeShopping;
            TropheeKing = data.TropheeKing;
            TropheeHouse = data.TropheeHouse;

            Trophee10 = data.Trophee10;
            Trophee30 = data.Trophee30;
            Trophee50 = data.Trophee50;
            Trophee100 = data.Trophee100;
            Trophee300 = data.Trophee300;
            Trophee500 = data.Trophee500;
        }
    }
}

// Limite la lecture du fichier de sauvegarde au seul type PlayerData
sealed class PlayerDataBinder : SerializationBinder {
    /// <summary>
    /// Only typeName, the full name with namespace, is compared; assemblyName is ignored.
    /// </summary>
    public override System.Type BindToType(string assemblyName, string typeName) {
        if(typeName == typeof(PlayerData).FullName) {
            return typeof(PlayerData);
        }
        // Any other type name stops the whole deserialization, and the message includes the
        // rejected name.
        throw new SerializationException("Type non autorise : " + typeName);
    }
}

/// <summary>
/// BinaryFormatter requires this attribute; without it, Serialize in Save throws.
/// </summary>
[System.Serializable]
class PlayerData {
    public string Langue;


    public int highscore, money, multiplier = 1, vies, stars;

    public bool Mansion;

    public bool lunettesJaunes, lunettesJaunesActive, lunettesRoses, lunettesRosesActive, MoustachePic, MoustachePicActive, MoustacheDupont, MoustacheDupontActive, ChapeauHDF, ChapeauHDFActive, ChapeauChantilly, ChapeauChantillyActive, NoeudPois, NoeudPoisActive, NoeudClasse, NoeudClasseActive, CoulisPistache, CoulisPistacheActive, CoulisFramboise, CoulisFramboiseActive;

    public bool TropheeShopping, TropheeKing, TropheeHouse, Trophee10, Trophee30, Trophee50, Trophee100, Trophee300, Trophee500;
}
