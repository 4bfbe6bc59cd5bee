using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Classe mère des fenêtres. Une fenêtre est un GameObject (fGameObject) qui porte le contenu
/// instancié depuis le prefab REFfcp. etat : 0 fermée, 1 en ouverture, 2 ouverte, 3 en fermeture.
/// L'ouverture et la fermeture finissent après l'animation (dureeAnim), donc sur une frame suivante.
/// </summary>
public class ActionsF
{
    // Fenêtres uniques, créées par GameScene
    static public ActionsCarteVirtuelle carteVirtuelle;
    static public ActionsSuperscan superscan;
    static public ActionsTransition transition;
    static public ActionsJournalJeremie journalJeremie;
    static public ActionsJournalDecrypt journalDecrypt;
    static public ActionsReboot reboot;
    static public ActionsConnexion connexionLyoko;
    static public ActionsConnexion connexionCoeurVirtuel;
    static public ActionsXanaCode xanaCode;
    static public ActionsReseauElectrique reseauElectrique;
    static public ActionsCarthageElementZoom carthageElementZoom;
    static public ActionsMatAelita matAelita;
    static public ActionsFlecheLaser flecheLaser;
    static public ActionsOvervehicule overbike;

    /// <summary>
    /// Toutes les fenêtres créées, dans l'ordre de création.
    /// </summary>
    static public List<ActionsF> liste = new List<ActionsF>();
    static public bool allActionsLoaded = false, firstLoadConfirmed = false, allCreated = false;
    /// <summary>
    /// Parent des fenêtres (donné par GameScene) ; à la racine si null.
    /// </summary>
    static public Transform conteneur;
    /// <summary>
    /// Barre basse de l'écran (donnée par GameScene) ; créée vide si absente.
    /// </summary>
    static public GameObject barreBasse;
    static public float dureeAnim = 0.2f;
    // porte les coroutines des fenêtres, toujours actif même quand la fenêtre ne l'est pas
    static FContentPrefab _animateur;
    static protected FContentPrefab animateur
    {
        get
        {
            if (_animateur == null)
                _animateur = new GameObject("animationsFenetres").AddComponent<FContentPrefab>();
            return _animateur;
        }
    }

    public string nomFenetre;
    public string REFfcp;
    public int etat = 0;
    public GameObject fGameObject;
    public FContentPrefab contenu;
    public AudioSource audioSourceFenetre;
    public bool LYOKOCONNECTneed;
    public int sizeX, sizeY;
    int animID = 0;

    public ActionsF(string REFfcp, float crdX, float crdY, string Nfenetre, bool LYOKOCONNECTneed, int sizeX, int sizeY)
    {
        this.REFfcp = REFfcp;
        nomFenetre = Nfenetre;
        this.LYOKOCONNECTneed = LYOKOCONNECTneed;
        this.sizeX = sizeX;
        this.sizeY = sizeY;
        fGameObject = new GameObject(Nfenetre);
        if (conteneur != null)
            fGameObject.transform.SetParent(conteneur, false);
        fGameObject.transform.localPosition = new Vector3(crdX, crdY, 0f);
        audioSourceFenetre = fGameObject.AddComponent<AudioSource>();
        fGameObject.SetActive(false); // créée en veille

        GameObject modele = Resources.Load(REFfcp) as GameObject;
        GameObject go;
        if (modele != null)
        {
            go = Object.Instantiate(modele) as GameObject;
            go.name = modele.name;
        }
        else
        {
            Debug.LogWarning("fenêtre " + Nfenetre + " : prefab introuvable " + REFfcp);
            go = new GameObject("contenu");
        }
        go.transform.SetParent(fGameObject.transform, false);
        contenu = go.GetComponent<FContentPrefab>();
        if (contenu == null)
            contenu = go.AddComponent<FContentPrefab>();
        if (contenu.btnFermer != null)
        {
            contenu.btnFermer.gameObject.name = Nfenetre + "_fermer";
            contenu.btnFermer.onClick.AddListener(fermer);
        }
        liste.Add(this);
        initialisation(contenu);
    }

    static public ActionsF getByName(string n)
    {
        foreach (ActionsF f in liste)
            if (f.nomFenetre == n)
                return f;
        return null;
    }

    /// <summary>
    /// Vide les registres des fenêtres, avant que GameScene les recrée.
    /// </summary>
    static public void razFenetres()
    {
        liste.Clear();
        ActionsAnomalie.liste.Clear();
        ActionsCombat.liste.Clear();
        ActionsComCarte.liste.Clear();
        ActionsComCarte.razLock();
        ActionsCarteScann.razListe();
        allActionsLoaded = firstLoadConfirmed = allCreated = false;
    }

    /// <summary>
    /// Reçoit le script du contenu de la fenêtre, une fois créé.
    /// </summary>
    public virtual void initialisation(FContentPrefab fenetreGameObject)
    {
    }

    /// <summary>
    /// Ouvre la fenêtre, si la connexion Lyoko le permet quand la fenêtre en a besoin.
    /// </summary>
    public void execution(bool withErrorMessage)
    {
        if (LYOKOCONNECTneed && connexionLyoko != null && connexionLyoko != this && !connexionLyoko.estConnecte())
        {
            if (withErrorMessage)
                MSG.aff2(nomFenetre + " : " + MSG.getWord("indispo"));
            return;
        }
        ouvrir();
    }

    /// <summary>
    /// Ouvre la fenêtre sans condition (ouverture voulue par le jeu).
    /// </summary>
    public void ouvrir()
    {
        if (etat == 1 || etat == 2)
            return;
        etat = 1;
        fGameObject.SetActive(true);
        onOpenStarted();
        lancerAnim(true);
    }

    public void fermer()
    {
        if (etat == 0 || etat == 3)
            return;
        etat = 3;
        onCloseStarted();
        lancerAnim(false);
    }

    void lancerAnim(bool ouverture)
    {
        animID++;
        animateur.StartCoroutine(finAnim(animID, ouverture));
    }

    IEnumerator finAnim(int id, bool ouverture)
    {
        yield return new WaitForSeconds(dureeAnim);
        // une ouverture ou fermeture plus récente a pris la main
        if (id != animID)
            yield break;
        if (ouverture)
        {
            etat = 2;
            onOpenFinished();
        }
        else
        {
            etat = 0;
            fGameObject.SetActive(false);
            onCloseFinished();
        }
    }

    public bool isVisible()
    {
        return etat == 1 || etat == 2;
    }

    public virtual void onOpenStarted() { }
    public virtual void onOpenFinished() { }
    public virtual void onCloseStarted() { }
    public virtual void onCloseFinished() { }
    public virtual void raz() { }

    /// <summary>
    /// Renomme l'objet de la fenêtre d'après son nom actuel (une carte de com prend le nom de son guerrier).
    /// </summary>
    public void UpdateName()
    {
        ActionsComCarte ac = this as ActionsComCarte;
        fGameObject.name = (ac != null && ac.nom != string.Empty) ? nomFenetre + "_" + ac.nom : nomFenetre;
    }

    public GameObject GetBarreBasse()
    {
        if (barreBasse == null)
            barreBasse = new GameObject("barreBasse");
        return barreBasse;
    }
}
