/*
 * Drives the game through the Partie helpers with one fact per gameplay job. Each test feeds
 * command lines such as tap, wait, pass, hit and press to Jouer, then checks scene objects found
 * by name, the Sauvegarde and GameControl components, and the text the game writes to the console.
 * Profil edits the saved profile and starts a new Joueur, so a test that needs money, lives or
 * owned items sets them before it plays.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Un test par tâche du jeu, joué comme une personne le joue dans l'exemple.
public class JobsTests : Partie
{
    [Fact]
    public void TapLanceLeVolPuisColonnesNuagesEtFondsDefilent()
    {
        Jouer("wait 2");
        // After two seconds without a tap, every column found by Colonnes sits left of zero. The
        // first tap then spawns exactly one column on the right, at x between 3.9 and 4 and y
        // between -2 and 2.
        Assert.All(Colonnes(), c => Assert.True(c.transform.position.x < 0));

        // The tap plays the flap sound and hides the instructions, because Objet returns null for
        // an object that is no longer active.
        Assert.Contains("[sound] flap", Jouer("tap"));
        Assert.Null(Objet("instructions"));
        Vector2 colonne = Colonnes().Single(c => c.transform.position.x > 0).transform.position;
        Assert.InRange(colonne.x, 3.9f, 4f);
        Assert.InRange(colonne.y, -2f, 2f);

        // 1.1 seconds later Flamby has risen above y = 1, a second column has appeared on the
        // right, and some column has already scrolled below x = 2.
        Jouer("wait 1.1");
        Assert.True(Objet("Flamby").transform.position.y > 1);
        Assert.Equal(2, Colonnes().Count(c => c.transform.position.x > 0));
        Assert.Contains(Colonnes(), c => c.transform.position.x < 2);

        // After 15 more seconds a cloud has spawned on the right with y between 2 and 3, and a
        // Fond copy lies right of zero, so the backgrounds scroll too.
        Jouer("wait 15");
        GameObject nuage = EngineHost.Objects.Single(o => o.name.StartsWith("nuage") && o.transform.position.x > 0);
        Assert.InRange(nuage.transform.position.y, 2f, 3f);
        Assert.Contains(EngineHost.Objects, o => o.name == "Fond" && o.transform.position.x > 0);
    }

    [Fact]
    public void PasserUneColonneMarqueEtPaie()
    {
        // One pass after the first tap gives score 1 and one coin, and the gain text, score text
        // and win sound all reflect it. Nine more passes reach 10, which plays win10.
        string sortie = Jouer("tap", "wait 1", "pass");
        Assert.Equal(1, Jeu.score);
        Assert.Equal(1, Svg.money);
        Assert.Equal("+ 1", Texte("gain"));
        Assert.Equal("Score : 1", Texte("scoreText"));
        Assert.Contains("[sound] win", sortie);
        Assert.Contains("[sound] win10", Jouer("pass 9"));
    }

    [Fact]
    public void UnChocAvecUneVieRetireUneCuillereEtClignote()
    {
        // Profil saves two lives and reloads, so two spoon icons whose names start with cuiller
        // are shown.
        Profil(s => s.vies = 2);
        Assert.Equal(2, EngineHost.Objects.Count(o => o.name.StartsWith("cuiller")));

        // The first hit costs a life, and 0.02 s later Flamby's renderer is fully transparent as
        // it starts blinking. A second hit within 0.5 s costs nothing; by then alpha is back to 1,
        // one spoon remains and the bird lives.
        Jouer("tap", "hit", "wait 0.02");
        Assert.Equal(1, Svg.vies);
        Assert.Equal(0, Objet("Flamby").GetComponent<Renderer>().color.a);
        Jouer("hit", "wait 0.5");
        Assert.Equal(1, Svg.vies);
        Assert.Equal(1, Objet("Flamby").GetComponent<Renderer>().color.a);
        Assert.Single(EngineHost.Objects, o => o.name.StartsWith("cuiller"));
        Assert.False(Jeu.BirdDead);

        // Once the grace period is over, another hit takes the last life and leaves 0.
        Jouer("wait 1", "hit");
        Assert.Equal(0, Svg.vies);
    }

    [Fact]
    public void SansVieLeChocTueEtLePanneauDeFinSuit()
    {
        // With no lives, a hit after three passes kills the bird, playing splursh and showing
        // Eclatement. The first column's position is kept to check that scrolling stops.
        string sortie = Jouer("tap", "wait 1", "pass 3", "hit");
        Assert.Contains("[sound] splursh", sortie);
        Assert.NotNull(Objet("Eclatement"));
        Vector2 colonne = Colonnes().First().transform.position;

        // 2.1 s later the bottom banner is shown, the column has not moved, GameOver has replaced
        // ScoreObj and the causerie remark is filled in.
        Assert.Contains("[ad] banner shown at Bottom", Jouer("wait 2.1"));
        Assert.Equal(colonne.x, Colonnes().First().transform.position.x);
        Assert.NotNull(Objet("GameOver"));
        Assert.Null(Objet("ScoreObj"));
        Assert.NotEmpty(Texte("causerie"));

        // After another 1.3 s the pop sound plays and the end texts show score 3, 3 coins and
        // highscore 3. HighScoreObj appears because 3 beats the fresh profile's record.
        Assert.Contains("[sound] pop", Jouer("wait 1.3"));
        Assert.Equal("Score : 3", Texte("textFinScore"));
        Assert.Equal(" 3", Texte("textFinMoney"));
        Assert.Equal("Highscore : 3", Texte("textFinHighScore"));
        Assert.NotNull(Objet("HighScoreObj"));

        // Eclatement is gone 15 s later.
        Jouer("wait 15");
        Assert.Null(Objet("Eclatement"));
    }

    [Fact]
    public void UnTropheePaieEtFeteUneFoisPuisPaieSansFanfare()
    {
        // Ten passes reach the 10 trophy. That gives 10 coins for the passes plus 10 for the
        // trophy, 20 in all, along with the opera sound, the trophy and coin-burst objects, and a
        // fully opaque trophy panel.
        string sortie = Jouer("tap", "wait 1", "pass 10", "wait 0.1");
        Assert.Contains("[sound] opera", sortie);
        Assert.Equal(20, Svg.money);
        Assert.NotNull(Objet("Trophee10"));
        Assert.NotNull(Objet("PiecesEclate"));
        Assert.Equal(1, Objet("CanvasPanneauTrophees").GetComponent<UnityEngine.UI.Image>().color.a);

        // A second run to 10 after dying and restarting pays the 10 again, for 40 in total. This
        // time caisse plays instead of opera and the panel stays transparent, so the celebration
        // happens only the first time.
        sortie = Jouer("hit", "wait 2.1", "press GameControl.Restart", "tap", "wait 1", "pass 10", "wait 0.1");
        Assert.DoesNotContain("[sound] opera", sortie);
        Assert.Contains("[sound] caisse", sortie);
        Assert.Equal(40, Svg.money);
        Assert.Equal(0, Objet("CanvasPanneauTrophees").GetComponent<UnityEngine.UI.Image>().color.a);
    }

    [Fact]
    public void LaBoutiqueVendJusquAuxLimitesEtDonneSesTrophees()
    {
        // 20000 coins make every purchase affordable. The first life costs 30. After four presses
        // the counter reads 3/3 and the fourth press is refused.
        Profil(s => s.money = 20000);
        Jouer("press Achats.AchatVies");
        Assert.Equal("- 30", Texte("depense"));
        Jouer("press Achats.AchatVies", "press Achats.AchatVies", "press Achats.AchatVies");
        Assert.Equal("3/3", Texte("limiteVies"));
        Assert.Equal("Max number of items reached", Texte("limiteDepasseVies"));
        Jouer("press Achats.AchatMultiplier", "press Achats.AchatMultiplier", "press Achats.AchatMultiplier", "press Achats.AchatMultiplier");
        Assert.Equal(4, Svg.multiplier);
        Assert.Equal("Money = X4 ", Texte("descriptionMultiplier"));
        Assert.Equal("Max number of items reached", Texte("limiteDepasseMultiplier"));

        // The first mansion press grants TropheeHouse2. The second is refused with the
        // already-owned message.
        Jouer("press Achats.AchatMansion", "press Achats.AchatMansion");
        Assert.True(Svg.Mansion);
        Assert.NotNull(Objet("TropheeHouse2"));
        Assert.Equal("You already own this item", Texte("limiteDepasseMansion"));

        // Each of the ten clothing items is bought once and its limit text turns to Owned. A
        // second yellow-glasses press is then refused, and by that point the Shopping and King
        // trophies are present.
        foreach (string habit in new[] { "LunettesJaunes", "LunettesRoses", "MoustachePic", "MoustacheDupont", "ChapeauHDF", "ChapeauChantilly", "NoeudPois", "NoeudClasse", "CoulisPistache", "CoulisFramboise" })
        {
            Jouer("press Achats.Achat" + habit);
            Assert.Equal("Owned", Texte("limite" + habit));
        }
        Jouer("press Achats.AchatLunettesJaunes");
        Assert.Equal("You already own this item", Texte("possedeDejaLJ"));
        Assert.NotNull(Objet("TropheeShopping2"));
        Assert.NotNull(Objet("TropheeKing2"));
        Assert.Equal("- 90", Texte("depense"));
        // Expected balance: 20000 minus 90 for three lives, 150 for the multipliers, 10000 for the
        // mansion and 540 for the clothes, plus 220 from the three trophies, which gives 9440.
        Assert.Equal(20000 - 90 - 150 - 10000 - 540 + 100 + 20 + 100, Svg.money);
    }

    [Fact]
    public void LInventaireRangeLesHabitsEtLeFlanLesPorteAuDepart()
    {
        // Both glasses are saved as active, yet after loading only the yellow pair stays active,
        // so one category keeps a single active item. The three owned items take the first button
        // slots at x = 2 and 3, which hides placeholder3 while placeholder4 remains.
        Profil(s => s.lunettesJaunes = s.lunettesRoses = s.MoustachePic = s.lunettesJaunesActive = s.lunettesRosesActive = true);
        Assert.False(Svg.lunettesRosesActive);
        Assert.Equal(2, Objet("ButtonLunettesRoses").transform.position.x);
        Assert.Equal(3, Objet("ButtonMoustachePic").transform.position.x);
        Assert.Null(Objet("placeholder3"));
        Assert.NotNull(Objet("placeholder4"));

        // Activating yellow, then pink, then the moustache leaves only the pink glasses in the
        // inventory preview, and Flabbyneed is hidden.
        Jouer("press Inventaire.ActiverLJ", "press Inventaire.ActiverLR", "press Inventaire.ActiverMP");
        Assert.NotNull(Objet("LunettesRosesivt"));
        Assert.Null(Objet("LunettesJaunesivt"));
        Assert.Null(Objet("Flabbyneed"));

        // After dying and restarting, the bird in play wears the active items and not the replaced
        // yellow glasses.
        Jouer("tap", "hit", "wait 2.1", "press GameControl.Restart", "wait 0.1");
        Assert.NotNull(Objet("LunettesRoses"));
        Assert.NotNull(Objet("MoustachePic"));
        Assert.Null(Objet("LunettesJaunes"));

        // InvReset removes the preview items.
        Jouer("press Inventaire.InvReset");
        Assert.Null(Objet("LunettesRosesivt"));
        Assert.Null(Objet("MoustachePicivt"));
    }

    [Fact]
    public void LaLangueSuitLeSystemePuisLesBoutons()
    {
        // With a French system culture and no saved language, a new Joueur picks FR and shows
        // French text. The language buttons then switch to Spanish, which is logged, and back to
        // English.
        Culture("fr-FR");
        joueur = new Joueur();
        Assert.Equal("FR", Svg.Langue);
        Assert.Equal("2X plus de pièces !", Texte("descriptionMultiplier"));

        Assert.Contains("[language] Spanish", Jouer("press GameControl.LangueES"));
        Assert.Equal("Ganar dinero X2", Texte("descriptionMultiplier"));
        Jouer("press GameControl.LangueEN");
        Assert.Equal("Earn X2 money!", Texte("descriptionMultiplier"));
    }

    [Fact]
    public void RecommencerApresLaMortGardeLeProfil()
    {
        // Restarting while the bird is alive neither loads a scene nor writes the save file. After
        // death it hides the banner, reloads the flamby scene and writes playerInfo.dat, starting
        // over with score 0 and the 3 earned coins kept.
        Assert.DoesNotContain("[scene]", Jouer("tap", "wait 1", "pass 3", "press GameControl.Restart"));
        Assert.False(File.Exists(Fichier));

        string sortie = Jouer("hit", "wait 2.1", "press GameControl.Restart");
        Assert.Contains("[ad] banner hidden", sortie);
        Assert.Contains("[scene] flamby 1", sortie);
        Assert.True(File.Exists(Fichier));
        Assert.Equal(0, Jeu.score);
        Assert.False(Jeu.BirdDead);
        Assert.Equal(3, Svg.money);
        Assert.NotNull(Objet("instructions"));
    }

    [Fact]
    public void LaMansionSauvegardeSeJoueEtRevient()
    {
        // With the mansion owned, the Mansion button does nothing before a death and loads the
        // mansion scene once the bird is dead.
        Profil(s => s.Mansion = true);
        Assert.DoesNotContain("[scene]", Jouer("press GameControl.Mansion"));
        Jouer("tap", "wait 1", "pass 2", "hit", "wait 2.1");
        Assert.Contains("[scene] mansion", Jouer("press GameControl.Mansion"));

        // In the mansion each tap moves FlanMansion: after the first it is right of zero, and the
        // second moves it left.
        Jouer("tap");
        Transform flan = Objet("FlanMansion").transform;
        Assert.True(flan.position.x > 0);
        float x = flan.position.x;
        Jouer("tap");
        Assert.True(flan.position.x < x);

        // Clouds named nuageMns are in view after 15 s.
        Jouer("wait 15");
        Assert.Contains(EngineHost.Objects, o => o.name.StartsWith("nuageMns") && o.transform.position.x is > 0 and < 5);

        // FlanScene returns to the flamby scene with the 2 coins from the earlier run saved.
        Assert.Contains("[scene] flamby 1", Jouer("press FlanMansion.FlanScene"));
        Assert.NotNull(Objet("Flamby"));
        Assert.Equal(2, Svg.money);
    }

    [Fact]
    public void LaRemiseAZeroGardeLaLangueEtUnFichierEtrangerEstRefuse()
    {
        // HardReset clears money, highscore and trophies but keeps the language, as the state
        // reloaded after death shows.
        Profil(s => { s.money = 500; s.highscore = 40; s.Trophee10 = true; s.Langue = "ES"; });
        Jouer("press Sauvegarde.HardReset", "tap", "hit", "wait 2.1", "press GameControl.Restart");
        Assert.Equal(0, Svg.money);
        Assert.Equal(0, Svg.highscore);
        Assert.False(Svg.Trophee10);
        Assert.Equal("ES", Svg.Langue);

        // A save file holding a type the game does not accept must be rejected on load, with the
        // exception text written to the console.
        using (FileStream fichier = File.Create(Fichier))
        {
            new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fichier, new Intrus());
        }
        // Only output written after this point is searched, so earlier text cannot satisfy the
        // check.
        int debut = sortie.GetStringBuilder().Length;
        joueur = new Joueur();
        Assert.Contains("SerializationException: Type non autorise : Intrus", sortie.ToString().Substring(debut));
    }
}

/// <summary>
/// Intrus is an empty serializable class that serves as the unexpected type in the save file.
/// </summary>
[System.Serializable]
class Intrus
{
}
