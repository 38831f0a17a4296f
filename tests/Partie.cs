using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Une partie lancée comme le fait l'exemple, avec son propre dossier de sauvegarde.
public abstract class Partie : IDisposable
{
    static Partie() => Scenes.Enregistrer();

    readonly string dossier = Directory.CreateTempSubdirectory().FullName;
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter sortie = new StringWriter();
    protected Joueur joueur;

    protected Partie()
    {
        Application.persistentDataPath = dossier;
        Culture("en-US");
        UnityEngine.Random.InitState(7);
        Console.SetOut(sortie);
        joueur = new Joueur();
    }

    protected string Fichier => Path.Combine(dossier, "playerInfo.dat");
    protected Sauvegarde Svg => Objet("GameControl").GetComponent<Sauvegarde>();
    protected GameControl Jeu => Objet("GameControl").GetComponent<GameControl>();

    // L'objet actif de ce nom, sinon null.
    protected static GameObject Objet(string nom) => GameObject.Find(nom);
    protected static string Texte(string nom) => Objet(nom).GetComponent<UnityEngine.UI.Text>().text;
    protected static GameObject[] Colonnes() => EngineHost.Objects.Where(o => o.GetComponent<Scorer>() != null).ToArray();

    protected static void Culture(string nom) => CultureInfo.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(nom);

    // Joue ces lignes et rend ce que le jeu a écrit pendant ce temps, sans erreur d'un script.
    protected string Jouer(params string[] lignes)
    {
        int debut = sortie.GetStringBuilder().Length;
        foreach (string ligne in lignes)
        {
            joueur.Executer(ligne);
        }
        string ecrit = sortie.ToString().Substring(debut);
        Assert.DoesNotContain("[error]", ecrit);
        return ecrit;
    }

    // Règle le profil, le sauvegarde et relance le jeu, comme à une nouvelle ouverture.
    protected void Profil(Action<Sauvegarde> regler)
    {
        regler(Svg);
        Svg.Save();
        joueur = new Joueur();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dossier, true);
    }
}
