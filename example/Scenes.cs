// The build's two scenes, "flamby 1" (index 0) and "mansion" (index 1), built in code as their scene
// files would hold them: Unity's part, since scene files are not written. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Objects made through Objet go into crees, and each build ends with Remplir filling what it left
/// empty. Builds run under EngineHost's construction flag, so Awake waits until Charger wakes every
/// object after the build.
/// </summary>
public static class Scenes
{
    // Ce que le jeu montre d'emblée ; le reste des objets vides attend d'être révélé.
    static readonly string[] visibles = { "instructions", "Flabbyneed" };

    /// <summary>
    /// Entry i is the button that Atteignable looks up for Joueur's i-th clothing method, so both
    /// arrays must keep the same order.
    /// </summary>
    internal static readonly string[] boutonsInventaire = { "ButtonLunettesJaunes", "ButtonLunettesRoses", "ButtonMoustachePic", "ButtonMoustacheDupont", "ButtonChapeauHDFImage", "ButtonChapeauChantilly", "ButtonNoeudPois", "ButtonNoeudClasse", "ButtonCoulisPistache", "ButtonCoulisFraise" };

    /// <summary>
    /// Cleared at each build's end, so Remplir scans only the current scene's objects.
    /// </summary>
    static readonly List<GameObject> crees = new List<GameObject>();

    public static void Enregistrer()
    {
        // Registration order gives build indexes: "flamby 1" is 0, the scene Joueur's LoadScene(0)
        // opens, and "mansion" is 1.
        EngineHost.AddScene("flamby 1", Flamby);
        EngineHost.AddScene("mansion", Mansion);
    }

    static void Flamby()
    {
        GameObject gc = Objet("GameControl", "GameControl", typeof(GameControl), typeof(Sauvegarde), typeof(Trophees), typeof(Sounds), typeof(AudioSource), typeof(AdmobScript), typeof(Achats), typeof(Languages), typeof(ParticuleSysteme), typeof(FadeInOut), typeof(Vies));
        gc.GetComponent<AdmobScript>().idBanniere = "banniere-fin";
        Prefabs(gc.GetComponent<Vies>(), "cuiller", 3);

        GameObject flamby = Objet("Flamby", "Flamby", typeof(Flan), typeof(Rigidbody2D), typeof(Animator), typeof(PolygonCollider2D), typeof(SpriteRenderer));
        flamby.transform.position = new Vector2(-1.15f, 0);
        Flan flan = flamby.GetComponent<Flan>();
        foreach (string debris in new[] { "Eclatement", "BrasDroit", "BrasGauche", "OeilDroit", "OeilGauche" })
        {
            GameObject morceau = Objet(debris, null, typeof(DestroyObjet));
            // Inactive, so left out of EngineHost.Objects: no Awake, Start, Update or
            // GameObject.Find until SetActive(true).
            morceau.SetActive(false);
            // Each name must match a public field of Flan, else GetField gives null and SetValue
            // throws.
            typeof(Flan).GetField(debris).SetValue(flan, morceau);
        }

        Objet("GainTexte", "GainTexte", typeof(Gain), typeof(CanvasGroup)).transform.position = new Vector2(0, 3);
        Gain depense = Objet("DepenseTexte", "DepenseTexte", typeof(Gain), typeof(CanvasGroup)).GetComponent<Gain>();
        depense.transform.position = new Vector2(0, 2);
        depense.gain = Objet("depense", null, typeof(Text)).GetComponent<Text>();
        depense.gain.color = new Color(1, 0, 0, 1);
        gc.GetComponent<Achats>().depense = depense.gain;

        // Prefab takes the column out of the scene, so only its clones update and can be found by
        // Joueur's pass.
        Objet("ColonnesSpawn", null, typeof(ColonnesSpawn)).GetComponent<ColonnesSpawn>().colonnePrefab = EngineHost.Prefab(Objet("Colonne", null, typeof(Rigidbody2D), typeof(mouvement), typeof(Scorer)));
        Prefabs(Objet("Nuage", null, typeof(Nuage)).GetComponent<Nuage>(), "nuage", 5, typeof(Rigidbody2D), typeof(mouvementLent));
        for (int i = 0; i < 2; i++)
        {
            Objet("Fond", null, typeof(Rigidbody2D), typeof(mouvement), typeof(dupliquerObjet)).transform.position = new Vector2(21 * i, 0);
        }

        GameObject panneau = Objet("GameOver", null, typeof(CalculFin), typeof(AudioSource));
        panneau.SetActive(false);
        gc.GetComponent<GameControl>().GameOver = panneau;
        GameObject boutonMansion = Objet("Mansion", "Mansion", typeof(Image), typeof(Button));
        // Joueur refuses GameControl.Mansion presses until a script enables this Button.
        boutonMansion.GetComponent<Button>().enabled = false;
        foreach (GameObject mansion in new[] { boutonMansion, Objet("MansionImage", "MansionImage", typeof(Image)) })
        {
            mansion.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }

        Inventaire inventaire = Objet("Inventaire", null, typeof(Inventaire)).GetComponent<Inventaire>();
        for (int i = 1; i <= 16; i++)
        {
            GameObject place = Objet("placeholder" + i, null);
            place.transform.position = new Vector2(i, -4);
            // Inventaire needs public fields placeholder1 to placeholder16; slot i sits at (i,
            // -4), e.g. placeholder3 at (3, -4).
            typeof(Inventaire).GetField(place.name).SetValue(inventaire, place);
        }
        foreach (string bouton in boutonsInventaire)
        {
            // All ten start stacked at (0, -6), off the slot row at y -4.
            Objet(bouton, null).transform.position = new Vector2(0, -6);
        }
        Remplir();
    }

    static void Mansion()
    {
        Objet("FlanMansion", null, typeof(FlanMansion), typeof(Animator), typeof(Rigidbody2D), typeof(AudioSource));
        Prefabs(Objet("NuagesMansion", null, typeof(NuagesMansion)).GetComponent<NuagesMansion>(), "nuageMns", 5, typeof(Rigidbody2D), typeof(MouvementNuagesMansion));
        Remplir();
    }

    static GameObject Objet(string nom, string tag, params Type[] composants)
    {
        GameObject objet = new GameObject(nom) { tag = tag ?? "Untagged" };
        foreach (Type type in composants)
        {
            objet.AddComponent(type);
        }
        crees.Add(objet);
        return objet;
    }

    // Les champs champ1, champ2… du script reçoivent chacun un prefab portant ces composants.
    static void Prefabs(MonoBehaviour script, string champ, int nombre, params Type[] composants)
    {
        for (int i = 1; i <= nombre; i++)
        {
            // For "cuiller" and 3 this makes cuiller1 to cuiller3, each taken out of the scene;
            // they stay in crees, so Remplir also fills their scripts' empty fields.
            script.GetType().GetField(champ + i).SetValue(script, EngineHost.Prefab(Objet(champ + i, null, composants)));
        }
    }

    // Chaque champ public d'objet que la scène laisse vide reçoit un objet vide nommé d'après lui.
    static void Remplir()
    {
        // ToList takes a snapshot first: Objet adds to crees inside this loop, and enumerating a
        // list while it grows would throw.
        foreach (MonoBehaviour script in crees.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            foreach (FieldInfo champ in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(c => c.GetValue(script) == null))
            {
                // Only AudioClip, GameObject and Graphic fields are filled; a null field of
                // another type, such as a string, stays null.
                if (champ.FieldType == typeof(AudioClip))
                {
                    champ.SetValue(script, new AudioClip { name = champ.Name });
                }
                else if (champ.FieldType == typeof(GameObject))
                {
                    GameObject vide = Objet(champ.Name, null);
                    // Only the names in visibles start active: a field named "instructions" gets
                    // an active object, any other name an inactive one.
                    vide.SetActive(visibles.Contains(champ.Name));
                    champ.SetValue(script, vide);
                }
                else if (typeof(Graphic).IsAssignableFrom(champ.FieldType))
                {
                    // The component has the field's exact type, so a Text field gets a Text.
                    champ.SetValue(script, Objet(champ.Name, null, champ.FieldType).GetComponent<Graphic>());
                }
            }
        }
        crees.Clear();
    }
}
