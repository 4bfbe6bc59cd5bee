/*
 * Drives the menu screens of both the main-menu scene and the in-game pause menu from one
 * component. Awake records the singleton and whether the scene is the pause context. Start copies
 * inspector references into statics, prepares every ButtonLine, then enters the first mode.
 * ButtonLines report clicks and other actions to MenuButtonAction, which dispatches on the current
 * mode and the line id, and changes mode only through initialisation. initialisation saves or
 * reloads preferences depending on the mode being left, toggles the credits, other-game and image
 * panels, and reinitializes every line. Almost all state is static, so it is shared by every
 * caller and outlives any single instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityCore;
using DG.Tweening;
using System.IO;

public class MenuBase : MonoBehaviour {
    /// <summary>
    /// True in GameScene (pause context) and false in MenuScene; many branches below skip the
    /// credits panel, the other-game panel, the sprite sheets and RAWimg while it is true.
    /// </summary>
    public static bool isPAUSEMENU;
    /// <summary>
    /// The mode shown now. initialisation reads it as the mode being left before overwriting it,
    /// and every section of MenuButtonAction tests it.
    /// </summary>
    public static MenuBaseModes currentMenuMode;
    /// <summary>
    /// Set by the othergames section before it switches to insideOther, so that initialisation
    /// knows which game's texts and images to fill in.
    /// </summary>
    public static OtherGames insideOtherType;

    public Image cercleImage;
    /// <summary>
    /// Inspector slot copied into the static filtreTransition in Start so that static methods can
    /// reach it; graphCreditsLoad, graphInsideOGLoad and filtreChargementLOAD follow the same
    /// pattern.
    /// </summary>
    public FiltreTransition filtreTransitionLoad;
    public static FiltreTransition filtreTransition;

    public RawImage RAWimg;
    public Text Descr;



    /// <summary>
    /// Highest page index; missionsSuivantes and missionsPrecedentes keep pageMission between 0 and
    /// this value.
    /// </summary>
    static int pageMissionMAX = 1;
    static int pageMission = 0;
    /// <summary>
    /// Lines stored by MenuButtonAction while the general configuration handles ids 1, 2 and 9, so
    /// that the id 3 handler can act on them; each stays null until its id has been processed once.
    /// </summary>
    static ButtonLine autoCoLyokoBL;
    static ButtonLine autoCoCoeurVBL;
    static ButtonLine aelitaBL;

    public MenuCredits graphCreditsLoad;
    public static MenuCredits graphCredits;
    public MenuInsideOtherGame graphInsideOGLoad;
    public static MenuInsideOtherGame graphInsideOG;

    public static Sprite[] cerclePicture_sp;
    public static Sprite[] cercleMiniaturesGames_sp;
    public static Sprite[] cercleOtherGames_sp;

    public FiltreChargement filtreChargementLOAD;
    public static FiltreChargement filtreChargement;

    /// <summary>
    /// Set in Awake. Every static method reaches the scene's UI through it, so they all use the
    /// MenuBase whose Awake ran last.
    /// </summary>
    public static MenuBase Instance;
    /// <summary>
    /// Each line here gets initFirst once in Start, then initialiser on every call to
    /// initialisation.
    /// </summary>
    public List<ButtonLine> listeButtonLines = new List<ButtonLine>();

    /// <summary>
    /// Shown only while the options mode is active outside the pause menu.
    /// </summary>
    public GameObject flagSelection;
    public GameObject MainMenu3D;

    void Awake() // AVANT LES AutoInits.
    {
        Instance = this; // Utile aussi pour les ButtonLines

        // In a scene with any other name neither branch runs, and the static flag keeps its
        // previous value.
        if (Application.loadedLevelName == "GameScene")
        {
            isPAUSEMENU = true;
        }
        else if (Application.loadedLevelName == "MenuScene")
        {
            isPAUSEMENU = false;
        }
    }
    void Start() {

        filtreChargement = filtreChargementLOAD;
        filtreChargement.initialisation();

        filtreTransition = filtreTransitionLoad;

        // The credits panel, the other-game panel and the circle sprite sheets are only set up in
        // the main menu; in the pause context these statics are not assigned here.
        if (!isPAUSEMENU)
        {
            graphCredits = graphCreditsLoad;
            graphInsideOG = graphInsideOGLoad;
            graphCredits.gameObject.SetActive(false);
            graphInsideOG.gameObject.SetActive(false);

            // Loaded once here; showImage and changeImage look sprites up in these sheets by name.
            cerclePicture_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenu");
            cercleMiniaturesGames_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenuMiniatures");
            cercleOtherGames_sp = Resources.LoadAll<Sprite>("BitmapContent/Spritesheet/sps_cercleMainMenuGames");

            BanqueSonore.Play(BanqueSonore.Instance.sourceMusic, BanqueSonore.Instance.musicMenuScene, true);
        }

        // Autoinit des lignes.
        foreach (ButtonLine bL in Instance.listeButtonLines)
        {
            bL.initFirst();
        }

        // The main menu enters main and completes the initMenu transition; the pause context
        // enters pause directly, with no transition call.
        if (!isPAUSEMENU)
        {
            initialisation(MenuBaseModes.main);
            filtreTransition.complete(TransitionType.initMenu);
        }
        else
        {
            initialisation(MenuBaseModes.pause);
        }
    }

    /// <summary>
    /// Only the name GameScene is handled, and any other name does nothing. The coroutine is
    /// started by its method name as a string, so renaming loadGameScene without changing that
    /// string stops the scene from loading.
    /// </summary>
    public static void AfterFilter(string name)
    {
        switch (name) {
            case "GameScene":
                Instance.StartCoroutine("loadGameScene");

            break;
        }
    }

    /// <summary>
    /// Yielding on the AsyncOperation suspends the coroutine until GameScene has finished loading;
    /// the log line runs only after that.
    /// </summary>
    IEnumerator loadGameScene()
    {
        AsyncOperation async = Application.LoadLevelAsync("GameScene");
        yield return async;
        Debug.Log("Loading complete");
    }

    /// <summary>
    /// Switches the menu to newMainMenuMode. The switch below reads currentMenuMode before it is
    /// replaced, so it acts on the mode being left.
    /// </summary>
    public static void initialisation(MenuBaseModes newMainMenuMode) {
        // Leaving options or a configuration page saves preferences, and leaving nothing or
        // partieperso reloads them. Example: going back from config_xana to partieperso saves, and
        // then going on from partieperso to config_generale reloads the saved values.
        switch (currentMenuMode)
        {
            case MenuBaseModes.options:
            case MenuBaseModes.config_generale:
            case MenuBaseModes.config_xana:
                XMLHandler.sauvegarderPreferences();
                break;
            case MenuBaseModes.nothing:
            case MenuBaseModes.partieperso:
                XMLHandler.chargerPreferences();
                break;
        }

        // Marks the first launch as done and saves once; afterwards the value is 1 and this branch
        // is skipped.
        if(SavedPreferences.firstlaunchFinished.currentValue != 1)
        {
            SavedPreferences.firstlaunchFinished.currentValue = 1;
            XMLHandler.sauvegarderPreferences();
        }
        // Assigned only after the save/load switch above, which needs the old value.
        currentMenuMode = newMainMenuMode;

        // Gestion de l'activation des menus hors-BtnLines
        if (!isPAUSEMENU)
        {
            // The credits texts are fetched from MSG each time the credits open, not once at
            // start.
            if (newMainMenuMode == MenuBaseModes.credits)
            {
                graphCredits.gameObject.SetActive(true);
                graphCredits.createdBy.text = MSG.getWord("credits_createdBy");
                graphCredits.basedOn.text = MSG.getWord("credits_basedOn");
                graphCredits.thanksBeta.text = MSG.getWord("credits_thanksBeta");
                graphCredits.thanksTranslators.text = MSG.getWord("credits_thanksTranslators");
                graphCredits.thanksAnonymous.text = MSG.getWord("credits_thanksAnonymous");
                graphCredits.thanksSpecial.text = MSG.getWord("credits_thanksSpecial");
            }
            else
            {
                graphCredits.gameObject.SetActive(false);
            }

            // The texts, links, thumbnail and first image are chosen by insideOtherType; the two
            // handled values each get their own block.
            if (newMainMenuMode == MenuBaseModes.insideOther)
            {
                graphInsideOG.gameObject.SetActive(true);

                if(insideOtherType == OtherGames.doctorwho)
                {
                    graphInsideOG.gameName.text = "Doctor Who";
                    graphInsideOG.gameSubName.text = "A Brilliant Game";
                    graphInsideOG.gameDescription.text = MSG.getSentence("doctorwhoDESCR");
                    graphInsideOG.gameNews.setTexte("newspage", "http://news.example/games/other-game-dw");
                    graphInsideOG.gameSocial.setTexte("socialNetwork", "http://social.example/othergame-dw");
                    graphInsideOG.gameTrailer.setTexte("trailer", "http://video.example/watch?v=trailer-dw");

                    graphInsideOG.gameMiniature.GetComponent<Image>().sprite  = SpriteSheet.getByName(cercleMiniaturesGames_sp, "miniature_dw");
                    // Naming a sprite makes showImage hide the 3D menu, show the circle image, and
                    // reset currentImageID to 0, which is where changeImage starts counting.
                    showImage("dw_0", cercleOtherGames_sp);
                }
                else if(insideOtherType == OtherGames.lyokowanderer)
                {
                    graphInsideOG.gameName.text = "Lyoko Wanderer";
                    graphInsideOG.gameSubName.text = string.Empty;
                    graphInsideOG.gameDescription.text = MSG.getSentence("lyokowandererDESCR");
                    graphInsideOG.gameNews.setTexte("newspage", "http://social.example/othergame-lw");
                    graphInsideOG.gameSocial.setTexte("socialNetwork", "http://social.example/othergame-lw");
                    graphInsideOG.gameTrailer.setTexte("trailer", "http://video.example/watch?v=trailer-lw");
                    graphInsideOG.gameMiniature.GetComponent<Image>().sprite = SpriteSheet.getByName(cercleMiniaturesGames_sp, "miniature_lw");
                    showImage("lw_0", cercleOtherGames_sp);
                }

            }
            else
            {
                graphInsideOG.gameObject.SetActive(false);
                // With no name, the 3D menu and RAWimg come back and the circle image is hidden.
                showImage();
            }
        }

        if (!isPAUSEMENU)
        {
            if (newMainMenuMode == MenuBaseModes.options)
            {
                MenuBase.Instance.flagSelection.SetActive(true);
            }
            else
            {
                MenuBase.Instance.flagSelection.SetActive(false);
            }
        }

        // Runs after currentMenuMode has its new value, so any line that reads the mode during
        // initialiser gets the new one.
        foreach (ButtonLine bL in Instance.listeButtonLines)
        {
            bL.initialiser();
        }
        // delete set to true takes the last branch of SetDescription. The description is hidden
        // and, outside the pause menu, RAWimg is shown; in insideOther both stay hidden.
        SetDescription(string.Empty, false, true);
    }
    /// <summary>
    /// Index, from 0 to 3, of the image shown in the other-game circle; showImage resets it to 0.
    /// </summary>
    static int currentImageID;
    /// <summary>
    /// Steps through the four images of the current game and wraps at both ends: going forward from
    /// 3 gives 0, going back from 0 gives 3. Does nothing unless the mode is insideOther and its
    /// panel is visible.
    /// </summary>
    public void changeImage(bool previous = false)
    {
        if (currentMenuMode == MenuBaseModes.insideOther && graphInsideOG.gameObject.activeInHierarchy) {


            // Changement de ID
            if (previous) {
                if (currentImageID > 0) {
                    currentImageID--;
                }
                else {
                    currentImageID = 3;
                }
            }
            else {
                if (currentImageID < 3) {
                    currentImageID++;
                }
                else {
                    currentImageID = 0;
                }
            }

            // Changer l'image.
            Instance.cercleImage.sprite = SpriteSheet.getByName(cercleOtherGames_sp, Instance.cercleImage.sprite.name.Substring(0, 3) + currentImageID.ToString());
        }
    }
    /// <summary>
    /// An empty name shows the 3D menu and RAWimg and hides the circle. Any other name shows the
    /// sprite of that name from sps in the circle instead; sps is read only in that case.
    /// </summary>
    public static void showImage(string a = "", Sprite[] sps = null)
    {
        if (a == string.Empty)
        {
            Instance.RAWimg.gameObject.SetActive(true);
            Instance.MainMenu3D.SetActive(true);
            Instance.cercleImage.gameObject.SetActive(false);
        }
        else {
            Instance.RAWimg.gameObject.SetActive(false);
            Instance.MainMenu3D.SetActive(false);
            Instance.cercleImage.gameObject.SetActive(true);
            currentImageID = 0;
            Instance.cercleImage.sprite = SpriteSheet.getByName(sps, a);
        }
    }

    /// <summary>
    /// Adds one to pageMission unless it already equals pageMissionMAX; with a maximum of 1, only
    /// pages 0 and 1 can be reached.
    /// </summary>
    public static void missionsSuivantes() {
        if (pageMission != pageMissionMAX) {
            pageMission++;
        }
    }
    /// <summary>
    /// Subtracts one from pageMission and stops at 0.
    /// </summary>
    public static void missionsPrecedentes() {
        if (pageMission != 0) {
            pageMission--;
        }
    }

    /// <summary>
    /// Shows or hides the description text. In insideOther, RAWimg and the description are both
    /// hidden whatever the arguments. RAWimg is touched only outside the pause menu, and the
    /// description and RAWimg otherwise take turns: showing one hides the other.
    /// </summary>
    public static void SetDescription(string descrToTranslate = "", bool buttonEnabled = true, bool delete = false)
    {
        if(currentMenuMode != MenuBaseModes.insideOther) { 
            if (buttonEnabled == true && delete == false)
            {
                // An enabled line with an empty key hides the description and gives the space back
                // to RAWimg; a non-empty key shows its translated sentence followed by an
                // underscore.
                if (descrToTranslate == string.Empty)
                {
                    if(isPAUSEMENU == false)
                        Instance.RAWimg.gameObject.SetActive(true);
                    Instance.Descr.gameObject.SetActive(false);
                }
                else {
                    if (isPAUSEMENU == false)
                        Instance.RAWimg.gameObject.SetActive(false);
                    Instance.Descr.gameObject.SetActive(true);
                    Instance.Descr.text = MSG.getSentence(descrToTranslate) + "_";
                }
            }
            else if (buttonEnabled == false && delete == false)
            {
                if (isPAUSEMENU == false)
                    Instance.RAWimg.gameObject.SetActive(false);
                Instance.Descr.gameObject.SetActive(true);
                Instance.Descr.text = MSG.getWord("indispoVersion");
            }
            else
            {
                if (isPAUSEMENU == false)
                    Instance.RAWimg.gameObject.SetActive(true);
                Instance.Descr.gameObject.SetActive(false);
            }
        }
        else
        {
            Instance.RAWimg.gameObject.SetActive(false);
            Instance.Descr.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Handles every ButtonLine. bl.id and currentMenuMode select the entry; a Click performs it,
    /// and any other action only sets the line's text. The sections below are independent ifs on
    /// currentMenuMode, which does not change during the call, so one call can run the shared
    /// section, the back-button branch and at most one mode section. The next mode, if one was
    /// chosen, is applied once at the end.
    /// </summary>
    public static void MenuButtonAction(ButtonLine bl, BtnLineAction action) {
        // nothing means stay as is; any other value makes the end of this method call
        // initialisation.
        MenuBaseModes newMainMenuMode = MenuBaseModes.nothing;


        #region both
        // Ids 20 to 25 are handled here in every mode except insideOther.
        if(currentMenuMode != MenuBaseModes.insideOther)
        {
            switch (bl.id)
            {
                case 20:
                    if (action == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        filtreChargement.lancer();
                        Screen.fullScreen = false;
                        Application.OpenURL("http://author.example/");
                    }
                    else
                    {
                        bl.setText(action, "creerPar", "GameAuthor", true, true, "author");
                    }
                    break;

                case 21:
                    if (action == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        filtreChargement.lancer();
                        Screen.fullScreen = false;
                        // Language ID 1 selects one address, and every other ID selects the other
                        // one.
                        if (SavedPreferences.langageID.currentValue == 1)
                        {
                            Application.OpenURL("http://officialsite.example/ifscl/");
                        }
                        else
                        {
                            Application.OpenURL("http://en.officialsite.example/ifscl/");
                        }
                    }
                    else
                    {
                        bl.setText(action, "siteOfficiel", string.Empty, true, false, string.Empty);
                    }
                    break;


                case 23:
                    if (action == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://social.example/ifscl-game");
                    }
                    else
                    {
                        // Ids 23 and 24 open the same address and differ only in their labels.
                        bl.setText(action, "IFSCL", string.Empty, false, true, "titre");
                    }
                    break;


                case 24:
                    if (action == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://social.example/ifscl-game");
                    }
                    else
                    {
                        bl.setText(action, "sousTitre", string.Empty, true, true, "titre");
                    }
                    break;

                case 25:
                    if (action == BtnLineAction.Click)
                    {
                        BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
                        // The same line switches between the credits and the main menu.
                        if(currentMenuMode == MenuBaseModes.credits)
                        {
                            newMainMenuMode = MenuBaseModes.main;
                        } else
                        {
                            newMainMenuMode = MenuBaseModes.credits;
                        }
                    }
                    else
                    {
                        // The label is built from the first four characters of numeroversion's
                        // text, joined by dots: 4123 gives #4.1.2.3. That text must have at least
                        // four characters, or the indexer throws.
                        bl.setText(action, "#" + VarG.numeroversion.ToString()[0] + "." + VarG.numeroversion.ToString()[1] + "." + VarG.numeroversion.ToString()[2] + "." + VarG.numeroversion.ToString()[3], string.Empty, false, true, "credits");
                    }
                    break;
            }
        }
        else
        {
            switch (insideOtherType) {
                case OtherGames.lyokowanderer:
                    break;

                case OtherGames.doctorwho:
                    break;
            }
        }
        #endregion both



        #region mainMenu
        // Main-menu entries use ids 0 to 7, and any click plays the select sound before the switch
        // runs.
        if (currentMenuMode == MenuBaseModes.main)
        {
            // In the main menu, id 22 only gets an empty label on click; its back action lives in
            // the else branch below, which the main menu never reaches.
            if (bl.id == 22 && action == BtnLineAction.Click)
            {
                bl.setText(action, string.Empty, string.Empty, true, false, string.Empty);
            }


            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
            }

            switch (bl.id) {
                case 0:
                    if (action == BtnLineAction.Click) {
                        newMainMenuMode = MenuBaseModes.campagne;
                    } else {
                        bl.setText(action, "campaignmode", string.Empty, true, true, string.Empty);
                        bl.setOnOff();
                    }
                    break;

                case 1:
                    if (action == BtnLineAction.Click) {
                        newMainMenuMode = MenuBaseModes.partieperso;
                    } else {
                        bl.setText(action, "customgame", string.Empty, true, true, string.Empty);
                    }
                    break;

                case 2:
                    if (action == BtnLineAction.Click) {
                        VarG.gameType_Untranslated = "quickgame";

                        // Quick game sets the game type first, then DOTween fades the music volume
                        // to 0 over two seconds while the menuToGame transition starts.
                        // newMainMenuMode stays nothing, so no menu mode is entered.
                        BanqueSonore.Instance.sourceMusic.DOFade(0, 2.0f);
                        filtreTransition.lancer(TransitionType.menuToGame);
                    } else {
                        bl.setText(action, "quickgame", string.Empty, true, true, string.Empty);
                    }
                    break;

                case 3:
                    if (action == BtnLineAction.Click) {
                        newMainMenuMode = MenuBaseModes.options;
                    } else {
                        bl.setText(action, "options", string.Empty, true, false, string.Empty);
                    }
                    break;

                case 4:
                    if (action == BtnLineAction.Click) {
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        // Opens the help PDF for the current language from StreamingAssets; with
                        // langage fr, for example, the path ends in PDF/help_fr.pdf.
                        Application.OpenURL(Path.Combine(Application.streamingAssetsPath, "PDF/help_" + VarG.langage + ".pdf"));
                    } else {
                        bl.setText(action, "kiwi_help", string.Empty, true, false, string.Empty);
                    }
                    break;

                case 5:
                    if (action == BtnLineAction.Click) {
                        Screen.fullScreen = false;
                        filtreChargement.lancer();
                        Application.OpenURL("https://video.example/playlist?list=medias");
                    } else {
                        bl.setText(action, "medias", string.Empty, true, false, string.Empty);
                    }
                    break;

                case 6:
                    if (action == BtnLineAction.Click) {
                        newMainMenuMode = MenuBaseModes.othergames;
                    } else {
                        bl.setText(action, "othergames", string.Empty, true, false, string.Empty);
                    }
                    break;
                case 7:
                    if (action == BtnLineAction.Click) {
                        VarG.quitterJeu();
                    } else {
                        bl.setText(action, "quitter", string.Empty, true, false, string.Empty);
                    }
                    break;
            }
        }
        #endregion
        else
        {
            // Id 22 is the back button in every mode but main. From pause it resumes the game;
            // from options inside the pause menu it returns to pause; from either configuration
            // page it returns to partieperso; from insideOther it returns to othergames; from
            // anywhere else it returns to main.
            if (bl.id == 22)
            {
                if (action == BtnLineAction.Click)
                {
                    BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnRetour);
                    if (currentMenuMode == MenuBaseModes.pause)
                    {
                        // Resuming requests no mode, so initialisation does not run here.
                        SavedPreferences.chargeInGameScene();
                        GameScene.disablePause();

                    }
                    else if (currentMenuMode == MenuBaseModes.options && isPAUSEMENU)
                    {
                        newMainMenuMode = MenuBaseModes.pause;
                    }
                    else if (currentMenuMode == MenuBaseModes.config_generale || currentMenuMode == MenuBaseModes.config_xana)
                    {
                        newMainMenuMode = MenuBaseModes.partieperso;
                    }
                    else if(currentMenuMode == MenuBaseModes.insideOther)
                    {
                        newMainMenuMode = MenuBaseModes.othergames;
                    }
                    else
                    {
                        newMainMenuMode = MenuBaseModes.main;
                    }
                }
                else
                {
                    // The pause menu and the main menu use different label keys for the same back
                    // button.
                    if (isPAUSEMENU)
                    {
                        bl.setText(action, "retourP", string.Empty, true, false, string.Empty);
                    }
                    else
                    {
                        bl.setText(action, "retour", string.Empty, true, false, string.Empty);
                    }
                }
            }
        }
        #region pause
        // Pause entries: id 0 opens options and id 1 leaves the game.
        if (currentMenuMode == MenuBaseModes.pause)
        {
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnSelect);
            }

            switch (bl.id)
            {
                case 0:
                    if (action == BtnLineAction.Click)
                    {
                        // Options is entered with isPAUSEMENU still true, so its back button
                        // returns to pause and the reset entry (id 26) stays inert.
                        newMainMenuMode = MenuBaseModes.options;
                    }
                    else
                    {
                        Debug.Log("OPTIONS");
                        bl.setText(action, "options", string.Empty, true, false, string.Empty);
                    }
                    break;

                case 1:
                    if (action == BtnLineAction.Click)
                    {
                        // Leaving from pause goes through GameScene.gameOver and not through a
                        // menu mode change.
                        GameScene.gameOver(string.Empty, true, true);
                    }
                    else
                    {
                        bl.setText(action, "quitterp", string.Empty, true, false, string.Empty);
                    }
                    break;
            }
        }
        #endregion
        #region othergames

        if (currentMenuMode == MenuBaseModes.othergames)
        {
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }

            switch (bl.id)
            {
                case 0:
                    if (action == BtnLineAction.Click)
                    {
                        // insideOtherType is set together with the mode because initialisation
                        // reads it to fill the panel.
                        insideOtherType = OtherGames.lyokowanderer;
                        newMainMenuMode = MenuBaseModes.insideOther;
                    }
                    else
                    {
                        bl.setText(action, "Lyoko Wanderer", string.Empty, false, false, string.Empty);
                    }
                    break;

                case 1:
                    if (action == BtnLineAction.Click)
                    {
                        insideOtherType = OtherGames.doctorwho;
                        newMainMenuMode = MenuBaseModes.insideOther;
                    }
                    else
                    {
                        bl.setText(action, "Doctor Who: A Brilliant Game", string.Empty, false, false, string.Empty);
                    }
                    break;
            }
        }
        #endregion
        #region partieperso
        // The custom-game page: id 0 starts the game, and ids 1 and 2 open the two configuration
        // pages; leaving those pages saves, and returning here then reloads.
        if (currentMenuMode == MenuBaseModes.partieperso)
        {
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }
            switch (bl.id)
            {
                case 0:
                    if (action == BtnLineAction.Click)
                    {
                        VarG.gameType_Untranslated = "customgame";
                        BanqueSonore.Instance.sourceMusic.DOFade(0, 2.0f);
                        // Same start sequence as quick game, with customgame as the type.
                        filtreTransition.lancer(TransitionType.menuToGame);
                    }
                    else
                    {
                        bl.setText(action, "startGame", string.Empty, true, false, string.Empty);
                    }
                    break;


                case 1:
                    if (action == BtnLineAction.Click)
                    {
                        newMainMenuMode = MenuBaseModes.config_generale;
                    }
                    else
                    {
                        bl.setText(action, "configurationGenerale", string.Empty, true, false, string.Empty);
                    }
                    break;

                case 2:
                    if (action == BtnLineAction.Click)
                    {
                        newMainMenuMode = MenuBaseModes.config_xana;
                    }
                    else
                    {
                        bl.setText(action, "configurationXana", string.Empty, true, false, string.Empty);
                    }
                    break;
            }
        }
        #endregion


        

        #region config_generale
        if (currentMenuMode == MenuBaseModes.config_generale)
        {
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }

            switch (bl.id)
            {
                case 0:
                    bl.setOnOff();
                    // actionB runs before setText, so the operator name is read from the value
                    // actionB leaves. currentValue is used as an index into LyokoGuerrier.liste
                    // and must be within its range.
                    bl.actionB(action, string.Empty, SavedPreferences.chosenOperator,false,false);
                    bl.setText(action, "operatorSc", MSG.getWord(LyokoGuerrier.liste[SavedPreferences.chosenOperator.currentValue].nom), true, true, string.Empty);
                    break;

                case 1:
                    bl.actionB(action, "autoconnexionLyoko", SavedPreferences.autoConnexionLyoko, true, true);
                    // Stored so that the id 3 handler can reach this line.
                    autoCoLyokoBL = bl;
                    break;
                    

                case 2:
                    bl.setOnOff();
                    bl.actionB(action, "autoconnexionCv", SavedPreferences.autoConnexionCoeurVirtuel, true, true);
                    autoCoCoeurVBL = bl;
                    break;


                case 3:
                    bl.setOnOff();
                    bl.actionB(action, "lyokoOnStartup", SavedPreferences.lyokoOnStartup, true, true);
                    // When a click leaves lyokoOnStartup at 0, each dependent option still at 1
                    // gets a Click through its own stored line, so its value and label are updated
                    // by that line's own actionB. This needs ids 1, 2 and 9 to have been processed
                    // earlier, or the stored line is null.
                    if(action == BtnLineAction.Click && SavedPreferences.lyokoOnStartup.currentValue == 0) // Autoremoves des boutons si on les désactive
                    {
                        if(SavedPreferences.autoConnexionLyoko.currentValue == 1)
                            autoCoLyokoBL.actionB(action, "autoconnexionLyoko", SavedPreferences.autoConnexionLyoko, true, true);

                        if(SavedPreferences.autoConnexionCoeurVirtuel.currentValue == 1)
                            autoCoCoeurVBL.actionB(action, "autoconnexionCv", SavedPreferences.autoConnexionCoeurVirtuel, true, true);

                        if(SavedPreferences.aelitaOnLyoko.currentValue == 1)
                            aelitaBL.actionB(action, "aelitaOnLyoko", SavedPreferences.aelitaOnLyoko, true, true);
                    }
                    break;

                case 4:
                    bl.actionB(action, "garageSkidOnStartup", SavedPreferences.garageSkidOnStartup, true, true);
                    bl.setOnOff();
                    break;

                case 5:
                    bl.actionB(action, "skidbladnirOnStartup", SavedPreferences.skidbladnirOnStartup, true, true);
                    bl.setOnOff();
                    break;

                case 6:
                    bl.actionB(action, string.Empty, SavedPreferences.costumesSeason123, false, false);


                    // The label is chosen after actionB from the resulting value: 0 gives
                    // costumechoix_0, and any other value gives costumechoix_1.
                    if (SavedPreferences.costumesSeason123.currentValue == 0)
                    {
                        bl.setText(action, "costumes", MSG.getWord("costumechoix_0"), true, true, string.Empty);
                    }
                    else
                    {
                        bl.setText(action, "costumes", MSG.getWord("costumechoix_1"), true, true, string.Empty);
                    }
                    bl.setOnOff();
                    break;

                case 7:
                    bl.actionB(action, "williamXana", SavedPreferences.williamXana, true, true);
                    bl.setOnOff();
                    break;

                case 8:
                    bl.actionB(action, "franzHopperAlive", SavedPreferences.franzHopperAlive, true, true);
                    bl.setOnOff();
                    break;

                case 9:
                    bl.actionB(action, "aelitaOnLyoko", SavedPreferences.aelitaOnLyoko, true, true);
                    aelitaBL = bl;
                    break;

                case 10:
                    bl.actionB(action, "kadicTrouble", SavedPreferences.kadicTrouble, true, true);
                    bl.setOnOff();
                    break;
            }
        }
        #endregion


        #region config_xana
        if (currentMenuMode == MenuBaseModes.config_xana)
        {   
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }

            // Each id maps to exactly one XANA preference, and actionB handles both the click and
            // the label.
            switch (bl.id)
            {
                case 0:
                    bl.actionB(action, "xanaAttackOnStartup", SavedPreferences.xanaAttackOnStartup, true, true);   
                    break;

                case 1:
                    bl.actionB(action, "initiative", SavedPreferences.xanaInitiativeLevel, true, true);
                    break;

                case 2:
                    bl.actionB(action, "reactivity", SavedPreferences.xanaReactivityLevel, true, true);
                    bl.setOnOff();
                    break;

                case 3:
                    bl.actionB(action, "xanaMonsterQuantity", SavedPreferences.xanaMonsterQuantity, true, true);
                    bl.setOnOff();
                    break;

                case 4:
                    bl.actionB(action, "xanaDnaAttacks", SavedPreferences.xanaAdnAttacks, true, true);
                    bl.setOnOff();
                    break;

                case 5:
                    bl.actionB(action, "xanaEarthAttacks", SavedPreferences.xanaEarthAttacks, true, true);
                    bl.setOnOff();
                    break;

                case 6:
                    bl.actionB(action, "xanaSectorAttacks", SavedPreferences.xanaSectorAttacks, true, true);
                    bl.setOnOff();
                    break;

                case 7:
                    bl.actionB(action, "xanaCoreAttacks", SavedPreferences.xanaCoreAttacks, true, true);
                    bl.setOnOff();
                    break;

                case 8:
                    bl.actionB(action, "xanaSkidbladnirAttacks", SavedPreferences.xanaSkidbladnirAttacks, true, true);
                    bl.setOnOff();
                    break;


                case 9:
                    bl.actionB(action, "xanaScyphozoaUse", SavedPreferences.xanaScyphozoaUse, true, true);
                    bl.setOnOff();
                    break;

                case 10:
                    bl.actionB(action, "xanaGuardianUse", SavedPreferences.xanaGuardianUse, true, true);
                    bl.setOnOff();
                    break;

                case 11:
                    bl.actionB(action, "xanaPolymorphUse", SavedPreferences.xanaPolymorphUse, true, true);
                    bl.setOnOff();
                    break;

                case 12:
                    bl.actionB(action, "xanaKolossusUse", SavedPreferences.xanaKolossusUse, true, true);
                    bl.setOnOff();
                    break;

                case 13:
                    bl.actionB(action, "xanaReplikaQuantity", SavedPreferences.xanaReplikaQuantity, true, true);
                    bl.setOnOff();
                    break;

            }
        }
        #endregion


        #region options
        // Options work in both contexts; only id 26 checks isPAUSEMENU.
        if (currentMenuMode == MenuBaseModes.options)
        {
            if (action == BtnLineAction.Click)
            {
                BanqueSonore.Instance.sourceBruitagesMenu.PlayOneShot(BanqueSonore.Instance.sonMenuBtnOptionSelect);
            }

            switch (bl.id)
            {

                case 0:
                    bl.actionB(action, "quality", SavedPreferences.quality, true);
                    if (action == BtnLineAction.Click)
                    {
                        // Applied only on a click, using the value actionB has just set.
                        QualitySettings.SetQualityLevel(SavedPreferences.quality.currentValue);
                    }
                    break;

                case 1:
                    if (action == BtnLineAction.Click)
                    {
                        // Fullscreen is switched directly and is not stored in SavedPreferences.
                        // The label uses the value just assigned because Unity applies a
                        // fullscreen change only when the frame ends, so reading Screen.fullScreen
                        // back at once would still give the old state.
                        if (Screen.fullScreen == true)
                        {
                            Screen.fullScreen = false;
                            bl.setText(action, "fullscreen", "off", true);
                        }
                        else
                        {
                            Screen.fullScreen = true;
                            bl.setText(action, "fullscreen", "on", true);
                        }
                    }
                    else
                    {
                        if (Screen.fullScreen == true)
                        {
                            bl.setText(action, "fullscreen", "on", true);
                        }
                        else
                        {
                            bl.setText(action, "fullscreen", "off", true);
                        }
                    }
                    break;


                case 2:
                    bl.actionB(action, "camSensibility", SavedPreferences.camSensibility, true);
                    break;

                case 3:
                    bl.actionB(action, "superComputerBGNoise", SavedPreferences.superComputerBGNoise, true);
                    // Called for every action on this line, not only for clicks.
                    BanqueSonore.checkSuperC_noise();
                    break;

                case 4:
                    bl.actionB(action, "difficulty", SavedPreferences.difficultyLevel, false);
                    // LEVEL0 shows easy, LEVEL1 shows normal, and any other value shows hard.
                    if (SavedPreferences.difficultyLevel.currentValue == VarG.DIFFICULTY_LEVEL.LEVEL0)
                    {
                        bl.setText(action, "difficulty", MSG.getWord("easy"), true, false, string.Empty);
                    }
                    else if (SavedPreferences.difficultyLevel.currentValue == VarG.DIFFICULTY_LEVEL.LEVEL1)
                    {
                        bl.setText(action, "difficulty", MSG.getWord("normal"), true, false, string.Empty);
                    }
                    else
                    {
                        bl.setText(action, "difficulty", MSG.getWord("hard"), true, false, string.Empty);
                    }
                    break;

                case 5:
                    if (action == BtnLineAction.Click) {

                        filtreChargement.lancer();
                        Screen.fullScreen = false;

                        // Creates the folder, including any missing parent folders, so that
                        // OpenURL receives a path that exists.
                        if (Directory.Exists(VarG.screenshotPath) == false) {
                            Directory.CreateDirectory(VarG.screenshotPath);
                        }

                        Application.OpenURL(VarG.screenshotPath);
                    } else {
                        bl.setText(action, "screenFolder", string.Empty, true, true, string.Empty);
                    }

                    break;

                // Reset is offered only outside the pause menu.
                case 26:
                    if(!isPAUSEMENU)
                    {
                    if(action == BtnLineAction.Click)
                    {
                        SavedPreferences.resetToDefault();
                        // Requesting options again reruns initialisation. Since the mode being
                        // left is options, it saves the freshly reset preferences, then
                        // reinitializes every line with them.
                        newMainMenuMode = MenuBaseModes.options;
                    }
                    else {
                            bl.setText(action, "resetAll", string.Empty, true, true, string.Empty);
                    }
                    }
                    break;
            }
        }
        #endregion

        // Any mode other than nothing, even the current one, reruns initialisation.
        if (newMainMenuMode != MenuBaseModes.nothing)
        {
            initialisation(newMainMenuMode);
        }
    }
}
