// A person's actions, read one a line, each with one frame of 1/60 s (a contact comes after it): what Unity's input,
// physics and UI would hand the game's scripts.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Joueur
{
    public const float Image = 1 / 60f;
    public const string Usage = "tap | wait SECONDS | pass [N] | hit | move NAME X Y | press Script.Method | show [NAME] | quit";

    // Unity ouvre la première scène du build et en montre la première image.
    public Joueur()
    {
        SceneManager.LoadScene(0);
        EngineHost.Frame(Image);
        EngineHost.Frame(Image);
    }

    // Exécute une ligne ; false quand la personne quitte.
    public bool Executer(string ligne)
    {
        string[] mots = ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] nombres = mots.Skip(1).Select(m => float.TryParse(m, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        int fois = 1;
        switch (mots.FirstOrDefault())
        {
            case "quit":
                return false;
            case "tap" when mots.Length == 1:
                EngineHost.Tap();
                break;
            case "wait" when nombres.Length == 1 && nombres[0] >= 0:
                fois = (int)Math.Round(nombres[0] / Image);
                break;
            case "pass" when nombres.Length == 0 || nombres.Length == 1 && nombres[0] >= 1:
                fois = nombres.Length == 0 ? 1 : (int)nombres[0];
                for (int i = 0; i < fois; i++)
                {
                    EngineHost.Frame(Image);
                    // Seule une colonne que ColonnesSpawn a mise en jeu se traverse : les autres attendent en y -25.
                    GameObject colonne = EngineHost.Objects.FirstOrDefault(o => o.GetComponent<Scorer>() != null && o.transform.position.y != -25);
                    if (colonne == null)
                    {
                        Console.WriteLine("no column in play");
                        return true;
                    }
                    Collider2D flan = Contact();
                    if (flan == null)
                    {
                        return true;
                    }
                    colonne.SendMessage("OnTriggerEnter2D", flan);
                }
                return true;
            case "hit" when mots.Length == 1:
                EngineHost.Frame(Image);
                Contact()?.gameObject.SendMessage("OnCollisionEnter2D");
                return true;
            case "move" when mots.Length == 4 && !float.IsNaN(nombres[1]) && !float.IsNaN(nombres[2]):
                GameObject objet = GameObject.Find(mots[1]);
                if (objet != null)
                {
                    objet.transform.position = new Vector2(nombres[1], nombres[2]);
                }
                break;
            case "press" when mots.Length == 2 && mots[1].Split('.').Length == 2:
                Appuyer(mots[1].Split('.')[0], mots[1].Split('.')[1]);
                break;
            case "show" when mots.Length <= 2:
                foreach (GameObject o in EngineHost.Objects.Where(o => mots.Length == 1 || o.name == mots[1]))
                {
                    Text texte = o.GetComponent<Text>();
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}){3}", o.name, o.transform.position.x, o.transform.position.y, texte == null ? "" : " \"" + texte.text + "\""));
                }
                return true;
            default:
                Console.WriteLine(Usage);
                return true;
        }
        for (int i = 0; i < fois; i++)
        {
            EngineHost.Frame(Image);
        }
        return true;
    }

    // Un contact vient au pas de physique, après les Update de l'image, comme dans EngineHost.Frame.
    // Unity n'y met que le corps simulé d'un collider actif : sinon, rien ne touche le flan.
    static Collider2D Contact()
    {
        GameObject flan = GameObject.Find("Flamby");
        Collider2D collider = flan?.GetComponent<Collider2D>();
        if (collider != null && collider.enabled && flan.GetComponent<Rigidbody2D>().simulated)
        {
            return collider;
        }
        Console.WriteLine("no contact: the flan's body is not simulated or its collider is disabled");
        return null;
    }

    // Les méthodes des boutons d'habits, dans l'ordre de Scenes.boutonsInventaire.
    static readonly string[] habits = { "ActiverLJ", "ActiverLR", "ActiverMP", "ActiverMD", "ActiverCH", "ActiverCC", "ActiverNP", "ActiverNC", "ActiverCP", "ActiverCF" };

    // Le bouton de la mansion ne répond qu'activé ; celui d'un habit, qu'une fois rangé dans une case de l'inventaire.
    static bool Atteignable(MonoBehaviour cible, string methode)
    {
        int habit = Array.IndexOf(habits, methode);
        if (cible is Inventaire inventaire && habit >= 0)
        {
            Vector3 bouton = GameObject.Find(Scenes.boutonsInventaire[habit]).transform.position;
            return inventaire.pouvoirs.Any(p => p.transform.position.Equals(bouton));
        }
        return !(cible is GameControl && methode == "Mansion") || GameObject.FindGameObjectWithTag("Mansion").GetComponent<Button>().enabled;
    }

    // Un bouton de l'interface : la méthode publique du script, sur l'objet actif qui le porte.
    static void Appuyer(string script, string methode)
    {
        MonoBehaviour cible = EngineHost.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == script);
        MethodInfo m = cible?.GetType().GetMethod(methode, Type.EmptyTypes);
        if (m == null)
        {
            Console.WriteLine("no button " + script + "." + methode);
            return;
        }
        if (!Atteignable(cible, methode))
        {
            Console.WriteLine("button " + script + "." + methode + " is out of reach");
            return;
        }
        try
        {
            m.Invoke(cible, null);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("[error] " + script + "." + methode + ": " + e.InnerException);
        }
    }
}
