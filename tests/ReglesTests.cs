/*
 * Checks the rules behind the gameplay jobs with the same Jouer and Profil helpers as the job
 * tests. These cover the end remark chosen by score band, trophy thresholds and rewards, refused
 * purchases, highscore updates, save and load round trips, language choice, and death by leaving
 * the screen.
 */
using System.Reflection;
using Xunit;

// Les règles sur lesquelles reposent les tâches : remarques de fin, trophées, boutique, meilleur
// score, sauvegarde et langue.
public class ReglesTests : Partie
{
    /// <summary>
    /// The four remark pools the end screen may draw from; the test checks membership in a pool,
    /// not which remark is picked.
    /// </summary>
    static readonly string[] haut = { "Flabyyyyyyyy !", "Flabaaaaaaamm!" };
    static readonly string[] faible = { "Flibl !", "Flobby flobbe...", "Flakele.", "Flifla Flebeh :(", "Flabidiflo.", "Flaby !", "Flabidi !" };
    static readonly string[] presque = { "Fleh...", "Fleh fli flib...", "Fleb flabbiddi :(", "Floba flobele", "Floba kete bele", "Flob fala beleffe", "Flebeh Flebeh" };
    static readonly string[] moyen = { "Flab flibbb flibidi !", "Flibbidy flab flap !", "Flabiddy flibbiflab ;)", "Flabbi flaaaaaaab <3", "Flabby flab !", "Fl... Flib ? Flib !", "Fla fekele..." };

    /// <summary>
    /// Bands by example with record 30: score 9 is under a third (10), so weak; 10 reaches a third,
    /// so almost; 24 is four fifths, so medium. A new record above 10 is high and below 10 medium,
    /// a score of 0 is weak, and a score equal to a record of 10 falls to almost.
    /// </summary>
    [Theory]
    [InlineData(0, 11, "haut")]      // nouveau record au-dessus de 10
    [InlineData(0, 0, "faible")]     // score nul
    [InlineData(30, 9, "faible")]    // sous le tiers du record
    [InlineData(30, 10, "presque")]  // du tiers aux quatre cinquièmes du record
    [InlineData(30, 24, "moyen")]    // des quatre cinquièmes au record
    [InlineData(0, 5, "moyen")]      // nouveau record sous 10
    [InlineData(10, 10, "presque")]  // égalité à 10 : la dernière branche
    public void LaRemarqueDeFinSuitLaTrancheDuScore(int record, int score, string tranche)
    {
        Profil(s => s.highscore = record);
        Jouer("tap", "wait 1", "pass " + score, "hit", "wait 2.1");
        string[] remarques = tranche switch { "haut" => haut, "faible" => faible, "presque" => presque, _ => moyen };
        Assert.Contains(Texte("causerie"), remarques);
    }

    [Fact]
    public void LesTropheesTombentAuxScoresExactsAvecLeurRecompense()
    {
        // Nine passes earn 9 coins and no trophy. 41 more reach 50, crossing the 10, 30 and 50
        // thresholds and paying 50 coins plus rewards of 10, 50 and 100, while 100 stays out of
        // reach.
        Jouer("tap", "wait 1", "pass 9", "wait 0.1");
        Assert.Null(Objet("Trophee10"));
        Assert.Equal(9, Svg.money);

        Jouer("pass 41", "wait 0.1");
        Assert.NotNull(Objet("Trophee10"));
        Assert.NotNull(Objet("Trophee30"));
        Assert.NotNull(Objet("Trophee50"));
        Assert.Null(Objet("Trophee100"));
        Assert.Equal(50 + 10 + 50 + 100, Svg.money);
    }

    [Fact]
    public void SansAssezDePiecesLaBoutiqueNeVendRien()
    {
        // With 10 coins every purchase is refused silently: no sound, nothing spent or gained, and
        // the limit message stays empty.
        Profil(s => s.money = 10);
        string sortie = Jouer("press Achats.AchatVies", "press Achats.AchatMultiplier", "press Achats.AchatMansion", "press Achats.AchatLunettesJaunes");
        Assert.DoesNotContain("[sound]", sortie);
        Assert.Equal(10, Svg.money);
        Assert.Equal(0, Svg.vies);
        Assert.Equal(1, Svg.multiplier);
        Assert.False(Svg.Mansion || Svg.lunettesJaunes);
        Assert.Equal("", Texte("limiteDepasseVies"));
    }

    [Fact]
    public void LeRecordNeMonteQueSiLeScoreLeDepasse()
    {
        // A score of 4 under a record of 5 leaves the record alone; reaching 6 raises it.
        Profil(s => s.highscore = 5);
        Jouer("tap", "wait 1", "pass 4", "wait 0.1");
        Assert.Equal(5, Svg.highscore);
        Jouer("pass 2", "wait 0.1");
        Assert.Equal(6, Svg.highscore);
    }

    [Fact]
    public void SauverPuisChargerGardeChaqueChamp()
    {
        // Un booléen sur deux, puis les autres : deux habits d'une même catégorie ne restent pas actifs ensemble.
        FieldInfo[] champs = typeof(Sauvegarde).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        foreach (int parite in new[] { 0, 1 })
        {
            // Each int field gets its index plus 2, each bool alternates with the parity, and any
            // other field gets ES. Running both parities sets every bool true once.
            object Valeur(int i) => champs[i].FieldType == typeof(int) ? i + 2 : champs[i].FieldType == typeof(bool) ? i % 2 == parite : "ES";
            Profil(s =>
            {
                for (int i = 0; i < champs.Length; i++)
                {
                    champs[i].SetValue(s, Valeur(i));
                }
            });
            // After Profil reloads, each field must read back the value it was given.
            for (int i = 0; i < champs.Length; i++)
            {
                Assert.Equal(Valeur(i), champs[i].GetValue(Svg));
            }
        }
    }

    [Fact]
    public void SansLangueSauvegardeUneLangueSystemeInconnueDonneLAnglais()
    {
        // With no saved language, a German system culture falls back to English.
        Culture("de-DE");
        joueur = new Joueur();
        Assert.Equal("EN", Svg.Langue);
    }

    [Fact]
    public void LaLangueSauvegardeePrimeSurLeSysteme()
    {
        // A saved ES overrides a French system culture on reload.
        Profil(s => s.Langue = "ES");
        Culture("fr-FR");
        joueur = new Joueur();
        Assert.Equal("ES", Svg.Langue);
    }

    [Fact]
    public void PousseHorsDeLEcranLeFlanMeurt()
    {
        Profil(s => s.vies = 1);
        // Moving Flamby to x -5 kills it even with a life left, playing splursh without showing
        // Eclatement.
        Assert.Contains("[sound] splursh", Jouer("tap", "move Flamby -5 0"));
        Assert.True(Jeu.BirdDead);
        Assert.Null(Objet("Eclatement"));

        // Mort, un choc ne lui prend plus de vie et ne le tue pas une seconde fois.
        Assert.DoesNotContain("[sound] splursh", Jouer("wait 2", "hit", "wait 2", "hit"));
        Assert.Equal(1, Svg.vies);
    }
}
