/*
 * Drives the menu, pause and results scenes through EngineHost clicks and hovers. It checks the
 * texts on the LineN objects, MenuBase.currentMenuMode, opened addresses, sounds and scene
 * changes. It then tests the preferences themselves: XMLHandler saves and reloads them by position
 * in the file inside the per-test folder, and LevelPreference cycles and names levels. Each test
 * starts from Jeu.Charger, which resets the level preferences, shortcut list, game counters,
 * language and menu mode. Static state not listed there, such as the private mission page, is set
 * by hand where a test depends on it.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main menu, the pause menu and the results screen, run by clicks and hovers in the example's
/// scenes; then the preference rules they rest on.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Each click is followed by one frame so the menu rebuilds its lines before the next name is
    /// clicked. The assert message names the object when Click finds nothing active to hit.
    /// </summary>
    static void Clic(params string[] noms)
    {
        foreach (string n in noms)
        {
            Assert.True(EngineHost.Click(n), "no active " + n);
            EngineHost.Frames(1);
        }
    }

    // the value saved under that name in the preferences file
    static int Sauve(string nom)
    {
        // The file is read again on every call, so the result shows what is on disk rather than in
        // memory. The first Config with that name wins.
        foreach (Config c in PreferencesManager.Load(XMLHandler.chemin).Content)
            if (c.nom == nom) return c.valeur;
        // -1 means no entry of that name was written.
        return -1;
    }

    /// <summary>
    /// This is the most recent address opened; it throws if nothing was opened yet.
    /// </summary>
    static string Url() { return EngineHost.openedURLs[EngineHost.openedURLs.Count - 1]; }

    /// <summary>
    /// Find sees only active objects, so this is false for both hidden and missing objects.
    /// </summary>
    static bool Actif(string nom) { return GameObject.Find(nom) != null; }

    [Fact]
    public void LeMenuPrincipalSOuvreTraduitAvecSaMusiqueEtSauveLePremierLancement()
    {
        Jeu.Charger("MenuScene");
        Assert.Equal(MenuBaseModes.main, MenuBase.currentMenuMode);
        Assert.Equal("Campaign", Jeu.Texte("Line0"));
        Assert.Equal("Quick game", Jeu.Texte("Line2"));
        Assert.Equal("Created by : the game's author", Jeu.Texte("Line20"));
        Assert.Equal("#2.5.0.0", Jeu.Texte("Line25"));
        // The Back line is absent on the main page.
        Assert.False(Actif("Line22"));
        Assert.Contains("[sound] musicMenuScene", EngineHost.log);
        Assert.True(BanqueSonore.Instance.sourceMusic.isPlaying && BanqueSonore.Instance.sourceMusic.loop);
        Assert.Equal(1, SavedPreferences.firstlaunchFinished.currentValue);
        // The first-launch flag is already on disk after loading, not just in memory.
        Assert.Equal(1, Sauve("firstlaunchFinished"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LaNavigationVaEtRevientVersLaBonneCible()
    {
        Jeu.Charger("MenuScene");
        FieldInfo page = typeof(MenuBase).GetField("pageMission", BindingFlags.NonPublic | BindingFlags.Static);
        // The mission page is a private static that Jeu.Charger does not reset, so it is forced to
        // 0 through reflection.
        page.SetValue(null, 0);
        Clic("Line0");
        Assert.Equal(MenuBaseModes.campagne, MenuBase.currentMenuMode);
        Assert.Equal("Back", Jeu.Texte("Line22"));
        Clic("missionsSuivantes");
        // Next moves from 0 to 1, and a second Next stays at 1, so paging stops at the last page.
        Assert.Equal(1, page.GetValue(null));
        Clic("missionsSuivantes");
        Assert.Equal(1, page.GetValue(null));
        // Two Previous clicks from page 1 stop at 0.
        Clic("missionsPrecedentes", "missionsPrecedentes");
        Assert.Equal(0, page.GetValue(null));
        Clic("Line22");
        Assert.Equal(MenuBaseModes.main, MenuBase.currentMenuMode);
        // The first Line1 opens the custom game, and the second opens its general settings.
        Clic("Line1", "Line1");
        Assert.Equal(MenuBaseModes.config_generale, MenuBase.currentMenuMode);
        // Back from general settings returns to the custom game page, not to the main menu.
        Clic("Line22");
        Assert.Equal(MenuBaseModes.partieperso, MenuBase.currentMenuMode);
        // Line2 opens the XANA settings, and Back returns to the custom game page.
        Clic("Line2", "Line22");
        Assert.Equal(MenuBaseModes.partieperso, MenuBase.currentMenuMode);
        Clic("Line22", "Line3");
        Assert.Equal(MenuBaseModes.options, MenuBase.currentMenuMode);
        // Line6 lists other games, and Line0 opens the first of them; Back then returns to the
        // list.
        Clic("Line22", "Line6", "Line0");
        Assert.Equal(MenuBaseModes.insideOther, MenuBase.currentMenuMode);
        Clic("Line22");
        Assert.Equal(MenuBaseModes.othergames, MenuBase.currentMenuMode);
        // Line25 toggles the credits: a second press returns to the main menu.
        Clic("Line22", "Line25");
        Assert.Equal(MenuBaseModes.credits, MenuBase.currentMenuMode);
        Clic("Line25");
        Assert.Equal(MenuBaseModes.main, MenuBase.currentMenuMode);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesOptionsChangentQualiteEcranBruitDifficulteDossierEtReinitialisent()
    {
        Jeu.Charger("MenuScene");
        Clic("Line3");
        Assert.True(Actif("flagSelection"));
        // Each click raises quality one level and sets the engine level to match: high is 2, and
        // very high wraps to low, which is 0.
        Clic("Line0");
        Assert.Equal("Quality : high", Jeu.Texte("Line0"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Clic("Line0");
        Assert.Equal("Quality : very high", Jeu.Texte("Line0"));
        Clic("Line0");
        Assert.Equal("Quality : low", Jeu.Texte("Line0"));
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        Assert.Equal("Full screen : off", Jeu.Texte("Line1"));
        Clic("Line1");
        // Full screen is turned on here, and opening the screenshot folder later turns it off
        // again.
        Assert.True(Screen.fullScreen);
        Assert.Equal("Full screen : on", Jeu.Texte("Line1"));
        Clic("Line2");
        Assert.Equal("Camera sensitivity : very high", Jeu.Texte("Line2"));

        AudioSource bruit = BanqueSonore.Instance.sourceSuperC;
        Assert.True(bruit.isPlaying); // on by default: the line starts it
        // The line toggles the noise source itself, stopping it and starting it again.
        Clic("Line3");
        Assert.Equal("Supercomputer noise : off", Jeu.Texte("Line3"));
        Assert.False(bruit.isPlaying);
        Clic("Line3");
        Assert.True(bruit.isPlaying);

        Assert.Equal("Difficulty : normal", Jeu.Texte("Line4"));
        // Difficulty cycles normal, hard, easy.
        Clic("Line4");
        Assert.Equal("Difficulty : hard", Jeu.Texte("Line4"));
        Clic("Line4");
        Assert.Equal("Difficulty : easy", Jeu.Texte("Line4"));

        Assert.False(Directory.Exists(VarG.screenshotPath));
        Clic("Line5");
        // The screenshot folder does not exist beforehand; Line5 creates it and opens its path.
        Assert.True(Directory.Exists(VarG.screenshotPath));
        Assert.Equal(VarG.screenshotPath, Url());
        Assert.False(Screen.fullScreen);

        // Line26 resets the options while staying on the options page. It writes the defaults to
        // disk (difficulty 1, sensitivity 2) and refills the shortcut list, which Jeu.Charger had
        // emptied, with one entry per F-key command.
        Clic("Line26");
        Assert.Equal(MenuBaseModes.options, MenuBase.currentMenuMode);
        Assert.Equal("Quality : normal", Jeu.Texte("Line0"));
        Assert.Equal("Difficulty : normal", Jeu.Texte("Line4"));
        Assert.Equal(1, Sauve("difficultyLevel"));
        Assert.Equal(2, Sauve("camSensibility"));
        Assert.Equal(FKeyCommandes.liste.Count, SavedPreferences.shortcutFliste.Count);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LaPartiePersoConfigureGeneralEtXanaEnCyclant()
    {
        Jeu.Charger("MenuScene");
        Clic("Line1");
        Assert.Equal("Start the game", Jeu.Texte("Line0"));
        Assert.Equal("XANA settings", Jeu.Texte("Line2"));
        // The second Line1 opens the general settings of the custom game.
        Clic("Line1");
        // the operator line names a real operator and cycles through all of them
        List<string> vus = new List<string>();
        // Count + 1 readings with one click between each show the wrap: the last reading must
        // match the first.
        for (int i = 0; i <= LyokoGuerrier.liste.Count; i++)
        {
            vus.Add(Jeu.Texte("Line0"));
            Clic("Line0");
        }
        Assert.Equal("Operator : " + MSG.getWord(LyokoGuerrier.liste[0].nom), vus[0]);
        Assert.Equal("Operator : Odd", vus[1]);
        Assert.Equal(vus[0], vus[LyokoGuerrier.liste.Count]);
        // Count distinct labels means every operator appears exactly once per cycle.
        Assert.Equal(LyokoGuerrier.liste.Count, new HashSet<string>(vus).Count);

        Clic("Line2");
        Assert.Equal("Auto-connect to the virtual core : on", Jeu.Texte("Line2"));
        Clic("Line9");
        Assert.Equal("Auto-connect to Lyoko : on", Jeu.Texte("Line1"));
        // Lyoko on startup off switches its dependents off, each keeping its own label
        Clic("Line3");
        Assert.Equal("Start on Lyoko : off", Jeu.Texte("Line3"));
        Assert.Equal("Auto-connect to Lyoko : off", Jeu.Texte("Line1"));
        Assert.Equal("Auto-connect to the virtual core : off", Jeu.Texte("Line2"));
        Assert.Equal("Aelita on Lyoko : off", Jeu.Texte("Line9"));
        // The stored value follows the label, so the dependents really are off.
        Assert.Equal(0, SavedPreferences.aelitaOnLyoko.currentValue);

        Assert.Equal("Outfits : new style", Jeu.Texte("Line6"));
        Clic("Line6");
        Assert.Equal("Outfits : seasons 1 to 3", Jeu.Texte("Line6"));
        // One click each turns William and Hopper on.
        Clic("Line7", "Line8");
        Assert.Equal("William under XANA : on", Jeu.Texte("Line7"));
        Assert.Equal("Hopper alive : on", Jeu.Texte("Line8"));

        Clic("Line22", "Line2");
        Assert.Equal(MenuBaseModes.config_xana, MenuBase.currentMenuMode);
        Assert.Equal("XANA initiative : normal", Jeu.Texte("Line1"));
        // XANA initiative cycles normal, high, low.
        Clic("Line1");
        Assert.Equal("XANA initiative : high", Jeu.Texte("Line1"));
        Clic("Line1");
        Assert.Equal("XANA initiative : low", Jeu.Texte("Line1"));
        Clic("Line13");
        Assert.Equal("Replika quantity : normal", Jeu.Texte("Line13"));
        // The williamXana value set on the general page survives going to the XANA page.
        Assert.Equal(1, SavedPreferences.williamXana.currentValue);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesPreferencesSontSauveesEnSortantEtRechargeesEnEntrant()
    {
        Jeu.Charger("MenuScene");
        Clic("Line3", "Line4");
        // Changing difficulty alone leaves the file at 1; only leaving the options with Line22
        // writes 2.
        Assert.Equal(1, Sauve("difficultyLevel"));
        Clic("Line22");
        Assert.Equal(2, Sauve("difficultyLevel"));
        // The path goes through the custom game, general settings and the William line, then back;
        // leaving saves williamXana as 1.
        Clic("Line1", "Line1", "Line7", "Line22");
        Assert.Equal(1, Sauve("williamXana"));

        // a file in French with F-key shortcuts and 7 games, read on entering the menu
        PreferencesManager pm = PreferencesManager.Load(XMLHandler.chemin);
        List<Config> l = new List<Config>(pm.Content);
        // Entries follow LevelPreference.liste by position. Setting the language entry to 1
        // selects French, and the shortcut is inserted right after the level entries.
        l[LevelPreference.liste.IndexOf(SavedPreferences.langageID)].valeur = 1;
        l.Insert(LevelPreference.liste.Count, new Config { type = "shortcut", texte = "scan" });
        // The last entry is the total games played. With gamePlayedcount at 2, loading should give
        // 7 + 2 = 9.
        l[l.Count - 1].valeur = 7;
        pm.Content = l.ToArray();
        pm.Save(XMLHandler.chemin);
        // Memory is reset before reloading the scene, so the values checked next can only come
        // from the file.
        foreach (LevelPreference lp in LevelPreference.liste) lp.resetValue();
        VarG.gamePlayedcount = 2;
        MenuBase.currentMenuMode = MenuBaseModes.nothing;
        EngineHost.LoadScene("MenuScene");
        EngineHost.Frames(2);
        Assert.Equal("fr", VarG.langage);
        Assert.Equal("Campagne", Jeu.Texte("Line0"));
        Assert.Equal(2, SavedPreferences.difficultyLevel.currentValue);
        Assert.Equal(VarG.difficultyLEVEL, SavedPreferences.difficultyLevel.currentValue);
        Assert.Equal(1, SavedPreferences.williamXana.currentValue);
        Assert.Equal("scan", FKeyCommandes.liste[0].nom);
        // The file had one shortcut, so the second F-key command is left with an empty name.
        Assert.Equal(string.Empty, FKeyCommandes.liste[1].nom);
        Assert.Equal(9, SavedPreferences.totalGamesPlayed);
        Assert.Equal(9, Sauve("totalGamesPlayed"));
        // The 9 is written back at once, and the per-session count is cleared.
        Assert.Equal(0, VarG.gamePlayedcount);
        Assert.Empty(EngineHost.exceptions);

        // entering the custom game again drops what was never saved
        Clic("Line1");
        // The change is made after entering, so only memory holds 0 while the file still holds 1.
        SavedPreferences.williamXana.currentValue = 0;
        Clic("Line22");
        // Leaving restores the saved 1 instead of keeping the unsaved 0.
        Assert.Equal(1, SavedPreferences.williamXana.currentValue);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void UnFichierIllisibleOuAbsentLaisseLesValeurs()
    {
        Jeu.Charger("MenuScene");
        // The XML is cut off, so it cannot be parsed. The in-memory value 2 must survive, the menu
        // stays English and a debug line reports the failure.
        File.WriteAllText(XMLHandler.chemin, "<Contenu><Content><Config><type>level");
        SavedPreferences.difficultyLevel.currentValue = 2;
        MenuBase.currentMenuMode = MenuBaseModes.nothing;
        EngineHost.LoadScene("MenuScene");
        EngineHost.Frames(2);
        Assert.Equal(2, SavedPreferences.difficultyLevel.currentValue);
        Assert.Equal("Campaign", Jeu.Texte("Line0"));
        Assert.Contains(EngineHost.debugLog, s => s.StartsWith("preferences not loaded"));

        File.Delete(XMLHandler.chemin);
        XMLHandler.chargerPreferences();
        Assert.Equal(2, SavedPreferences.difficultyLevel.currentValue);
        // Loading with no file keeps the values and does not create a file.
        Assert.False(File.Exists(XMLHandler.chemin));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LeFichierRendLesValeursParPositionEtLeNombreDeParties()
    {
        Jeu.Charger("MenuScene");
        SavedPreferences.quality.currentValue = 2;
        SavedPreferences.langageID.currentValue = 2;
        SavedPreferences.shortcutFliste.AddRange(new[] { "a", "b" });
        VarG.gamePlayedcount = 4;
        XMLHandler.sauvegarderPreferences();
        // Total was 0 from Jeu.Charger, so saving adds the 4 played games and clears the session
        // count.
        Assert.Equal(4, SavedPreferences.totalGamesPlayed);
        Assert.Equal(0, VarG.gamePlayedcount);

        foreach (LevelPreference lp in LevelPreference.liste) lp.resetValue();
        VarG.gamePlayedcount = 1;
        XMLHandler.chargerPreferences();
        Assert.Equal(2, SavedPreferences.langageID.currentValue);
        // Language id 2 reads back as "es".
        Assert.Equal("es", VarG.langage);
        Assert.Equal(new[] { "a", "b" }, SavedPreferences.shortcutFliste);
        Assert.Equal("b", FKeyCommandes.liste[1].nom);
        // 4 saved plus 1 played since gives 5, which is also written back.
        Assert.Equal(5, SavedPreferences.totalGamesPlayed);
        Assert.Equal(5, Sauve("totalGamesPlayed"));
        // quality follows the engine's level, not the file
        Assert.Equal(3, SavedPreferences.quality.currentValue);

        // by position: missing values leave the rest, extra ones are ignored
        SavedPreferences.chargerValuesFromXML(new List<int> { 0, 0, 0 }, new List<string>(), 0);
        // Three zeros set only the first three entries: sensitivity becomes 0 and the language
        // returns to "en", while difficulty keeps 1.
        Assert.Equal(0, SavedPreferences.camSensibility.currentValue);
        Assert.Equal("en", VarG.langage);
        Assert.Equal(1, SavedPreferences.difficultyLevel.currentValue);
        List<int> trop = new List<int>();
        // Three more values than preferences: the extras are dropped without error, and
        // tutoCommandsFinished still gets its 1.
        for (int i = 0; i < LevelPreference.liste.Count + 3; i++) trop.Add(1);
        SavedPreferences.chargerValuesFromXML(trop, new List<string>(), 0);
        Assert.Equal(1, SavedPreferences.tutoCommandsFinished.currentValue);
        // With an empty shortcut list, the first F-key command gets an empty name.
        Assert.Equal(string.Empty, FKeyCommandes.liste[0].nom);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesCreditsAffichentSesSixTextes()
    {
        Jeu.Charger("MenuScene");
        // The credits panel is inactive until Line25 is clicked, and a second click hides it
        // again.
        Assert.False(Actif("Credits"));
        Clic("Line25");
        Assert.True(Actif("Credits"));
        Assert.Equal("Created by", Jeu.Texte("createdBy"));
        Assert.Equal("Based on the animated series", Jeu.Texte("basedOn"));
        Assert.Equal("Thanks to the beta testers", Jeu.Texte("thanksBeta"));
        Assert.Equal("Thanks to the translators", Jeu.Texte("thanksTranslators"));
        Assert.Equal("Thanks to everyone who helped anonymously", Jeu.Texte("thanksAnonymous"));
        Assert.Equal("Special thanks", Jeu.Texte("thanksSpecial"));
        Clic("Line25");
        Assert.False(Actif("Credits"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesAutresJeuxMontrentLeurPageLiensEtCarrousel()
    {
        Jeu.Charger("MenuScene");
        Clic("Line6");
        string premier = Jeu.Texte("Line0"), second = Jeu.Texte("Line1");
        // The second game is opened so its page can be checked against the line text read just
        // before.
        Clic("Line1");
        Assert.True(Actif("AutreJeu"));
        Assert.False(Actif("MainMenu3D"));
        // The line text is the game name and subtitle joined by ": ".
        Assert.Equal(second, Jeu.Texte("gameName") + ": " + Jeu.Texte("gameSubName"));
        Assert.Equal("An adventure game through time and space.", Jeu.Texte("gameDescription"));
        Assert.Equal("miniature_dw", MenuBase.graphInsideOG.gameMiniature.sprite.name);
        Image cercle = MenuBase.Instance.cercleImage;
        // The carousel starts at the first picture of the opened game.
        Assert.Equal("dw_0", cercle.sprite.name);
        Assert.Equal("News", Jeu.Texte("gameNews"));
        // Full screen is forced on so the test can see the link turn it off.
        Screen.fullScreen = true;
        Clic("gameSocial");
        Assert.Equal("http://social.example/othergame-dw", Url());
        Assert.True(Actif("FiltreChargement"));
        Assert.False(Screen.fullScreen);

        // Previous from the first picture wraps to index 3, and Next from there wraps back to 0.
        Clic("imagePrecedente");
        Assert.Equal("dw_3", cercle.sprite.name);
        Clic("imageSuivante");
        Assert.Equal("dw_0", cercle.sprite.name);
        Clic("imageSuivante");
        Assert.Equal("dw_1", cercle.sprite.name);

        // Opening the first game resets the carousel to its own picture 0 and miniature.
        Clic("Line22", "Line0");
        Assert.Equal(premier, Jeu.Texte("gameName"));
        Assert.Equal("lw_0", cercle.sprite.name);
        Assert.Equal("miniature_lw", MenuBase.graphInsideOG.gameMiniature.sprite.name);
        // Two Backs reach the main menu: the game panel and carousel are hidden, and the 3D menu
        // is shown again.
        Clic("Line22", "Line22");
        Assert.False(Actif("AutreJeu"));
        Assert.True(Actif("MainMenu3D"));
        Assert.False(Actif("cercleImage"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesLiensOuvrentLeurAdresseSousLeFiltreDeChargement()
    {
        Jeu.Charger("MenuScene");
        // The two arrays are paired by index, so line i must open address i. Line23 and Line24
        // share one address.
        string[] lignes = { "Line20", "Line21", "Line23", "Line24", "Line4", "Line5" };
        string[] adresses = { "http://author.example/", "http://en.officialsite.example/ifscl/", "https://social.example/ifscl-game",
            "https://social.example/ifscl-game", Path.Combine(Application.streamingAssetsPath, "PDF/help_en.pdf"), "https://video.example/playlist?list=medias" };
        for (int i = 0; i < lignes.Length; i++)
        {
            EngineHost.Frames(60); // the loading filter hides itself after a second
            Assert.False(Actif("FiltreChargement"));
            // Full screen is set on every round so each link is seen turning it off.
            Screen.fullScreen = true;
            Clic(lignes[i]);
            Assert.Equal(adresses[i], Url());
            Assert.True(Actif("FiltreChargement"));
            Assert.False(Screen.fullScreen);
        }
        // by language: French gets its own site and help file
        SavedPreferences.langageID.currentValue = 1;
        VarG.langage = "fr";
        // Line21 opened its address before Line4, so it is second from the end of the list.
        Clic("Line21", "Line4");
        Assert.Equal("http://officialsite.example/ifscl/", EngineHost.openedURLs[EngineHost.openedURLs.Count - 2]);
        Assert.EndsWith("help_fr.pdf", Url());
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void SurvolerUneLigneMontreSaDescription()
    {
        Jeu.Charger("MenuScene");
        EngineHost.Hover("Line2");
        // The description text ends with the underscore that the menu adds.
        Assert.Equal("Start a game now with the saved settings._", Jeu.Texte("Description"));
        // Only one of the description and the picture is visible at a time.
        Assert.False(Actif("RawImage"));
        EngineHost.Exit("Line2");
        Assert.False(Actif("Description"));
        Assert.True(Actif("RawImage"));
        EngineHost.Hover("Line0"); // campaign: not in this version
        Assert.Equal("Not available in this version", Jeu.Texte("Description"));
        EngineHost.Exit("Line0");
        EngineHost.Hover("Line3"); // a line without description shows the picture
        Assert.False(Actif("Description"));
        Assert.True(Actif("RawImage"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void PartieRapideEtPersoLancentLaScèneDeJeuApresLeFiltre()
    {
        Jeu.Charger("MenuScene");
        Clic("Line2");
        // Quick game sets its type before the transition filter starts.
        Assert.Equal("quickgame", VarG.gameType_Untranslated);
        Assert.True(Actif("FiltreTransition"));
        EngineHost.Frames(10);
        float v = BanqueSonore.Instance.sourceMusic.volume;
        // Ten frames in, the music volume is partway down while the menu scene is still loaded.
        Assert.True(v < 1f && v > 0f);
        Assert.Equal("MenuScene", Application.loadedLevelName);
        EngineHost.Frames(40);
        // The game scene loads only after 40 more frames.
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Empty(EngineHost.exceptions);

        Jeu.Charger("MenuScene");
        // Line1 opens the custom game, and Line0 starts it as "customgame".
        Clic("Line1", "Line0");
        Assert.Equal("customgame", VarG.gameType_Untranslated);
        EngineHost.Frames(50);
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void QuitterFermeLeProgramme()
    {
        Jeu.Charger("MenuScene");
        Clic("Line7");
        // Quitting only records a request and a log line in the host.
        Assert.True(EngineHost.quitRequested);
        Assert.Contains("[quit]", EngineHost.log);
    }

    [Fact]
    public void LaPauseArreteLeJeuOffreOptionsEtQuitterPuisReprend()
    {
        Jeu.Charger("GameScene");
        Assert.False(Actif("MenuPause"));
        LyokoGuide odd = LyokoGuide.getByName("odd");
        // Giving odd a target makes him move, so a frozen position shows the pause.
        odd.setObjectif(Tour.getByID(9));
        Clic("BoutonPause");
        Vector3 arret = odd.transform.position;
        EngineHost.Frames(50);
        // After 50 paused frames the guide has not moved at all.
        Assert.Equal(arret, odd.transform.position);
        Assert.True(VarG.modePause);
        Assert.True(MenuBase.isPAUSEMENU);
        Assert.Equal(MenuBaseModes.pause, MenuBase.currentMenuMode);
        Assert.Equal("Options", Jeu.Texte("Line0"));
        Assert.Equal("Leave the game", Jeu.Texte("Line1"));
        Assert.Equal("Resume", Jeu.Texte("Line22"));
        Clic("Line0");
        Assert.Equal("Quality : very high", Jeu.Texte("Line0")); // the engine's level
        // The pause options have no reset line.
        Assert.False(Actif("Line26"));
        // Changing difficulty here and pressing Back returns to the pause page, and the game stays
        // paused.
        Clic("Line4", "Line22");
        Assert.Equal(MenuBaseModes.pause, MenuBase.currentMenuMode);
        Assert.True(VarG.modePause);
        Clic("Line22");
        Assert.False(VarG.modePause);
        Assert.False(Actif("MenuPause"));
        // Resuming lets the guide move again and applies difficulty 2.
        Assert.NotEqual(arret, odd.transform.position);
        Assert.Equal(2, VarG.difficultyLEVEL);

        // Leaving the game from the pause menu goes to the results scene.
        Clic("BoutonPause", "Line1");
        EngineHost.Frames(2);
        Assert.Equal("ResultsScene", Application.loadedLevelName);
        // la partie suivante n'est plus en pause
        EngineHost.Frames(30);
        Clic("recommencer");
        EngineHost.Frames(30);
        // The guide is looked up again because restarting loaded a new scene.
        odd = LyokoGuide.getByName("odd");
        odd.setObjectif(Tour.getByID(9));
        arret = odd.transform.position;
        EngineHost.Frames(2);
        // Two frames are enough for the new guide to move, so the pause did not carry over.
        Assert.NotEqual(arret, odd.transform.position);
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesResultatsSAffichentPuisRecommencentOuRetournentAuMenu()
    {
        Jeu.Charger("ResultsScene");
        // The success sound and the DNA animation run on load, and every label ends with an
        // underscore.
        Assert.Contains("[sound] sonResultReussi", EngineHost.log);
        Assert.Contains("adnResultAnim", GameObject.Find("DNA").GetComponent<Animator>().playedStates);
        Assert.Equal("Results_", Jeu.Texte("titre"));
        Assert.Equal("Quick game_", Jeu.Texte("partieType"));
        Assert.Equal("Restart_", Jeu.Texte("recommencer"));
        Assert.Equal("Main menu_", Jeu.Texte("retourMenu"));
        Assert.Equal("Not available in this version", Jeu.Texte("resultats"));
        EngineHost.Frames(30);
        Assert.False(Actif("FiltreTransition"));
        Clic("recommencer");
        // Restarting keeps the results scene until the transition ends 30 frames later.
        Assert.Equal("ResultsScene", Application.loadedLevelName);
        EngineHost.Frames(30);
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.Empty(EngineHost.exceptions);

        // Thirty setup frames let the transition filter finish before the click.
        Jeu.Charger("ResultsScene", 30);
        Clic("retourMenu");
        EngineHost.Frames(30);
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Equal("Campaign", Jeu.Texte("Line0"));
        Assert.Empty(EngineHost.exceptions);
    }

    [Fact]
    public void LesNiveauxCyclentEtSeLisentEnMots()
    {
        Jeu.Charger("MenuScene");
        LevelPreference q = SavedPreferences.quality, bruit = SavedPreferences.superComputerBGNoise;
        q.currentValue = 3;
        q.Increase();
        // Increase from 3 wraps to 0, and so does Increase from 5, which is past the maximum.
        Assert.Equal(0, q.currentValue);
        q.currentValue = 5; // past the maximum: wraps too
        q.Increase();
        Assert.Equal(0, q.currentValue);
        Assert.Equal("low", q.toLevelValue());
        q.Increase();
        Assert.Equal("normal", q.toLevelValue());
        q.currentValue = 7;
        // A value outside the known levels, such as 7, reads as "low".
        Assert.Equal("low", q.toLevelValue());
        Assert.Equal("on", bruit.toLevelValue());
        Assert.True(bruit.toBool());
        bruit.Increase();
        Assert.Equal("off", bruit.toLevelValue());
        Assert.False(bruit.toBool());
        bruit.Increase();
        // The boolean preference starts on, Increase turns it off, and a second Increase makes it
        // 1 again.
        Assert.Equal(1, bruit.currentValue);
        VarG.langage = "de";
        q.currentValue = 3;
        Assert.NotEqual("very high", q.toLevelValue());
        // Level words are translated: in German, 3 reads as MSG's word for "veryhigh", not the
        // English text.
        Assert.Equal(MSG.getWord("veryhigh"), q.toLevelValue());
    }
}
