/*
 * Holds one named Procedure per game procedure as public fields. It also builds the "procedure
 * unavailable" text from two translated words (stringPasDispo), which msg_pas_init_sansNom shows
 * through MSG.aff2.
 */
using UnityEngine;

public class GestionnaireProcedures
{
    public void msg_pas_init_sansNom()
    {
        MSG.aff2(stringPasDispo());
    }

    public string stringPasDispo()
    {
        return MSG.getWord("procedure") + " " + MSG.getWord("indispo");
    }


    // identifiant des gestion des procédures actives

    public Procedure transf = new Procedure("transf");
    public Procedure transp = new Procedure("transp");
    public Procedure virt = new Procedure("virt");
    public Procedure transition = new Procedure("transition");
    public Procedure cdprog = new Procedure("cd prog");
    public Procedure rvlp = new Procedure("retour temporel");
    public Procedure modif_voix = new Procedure("modif voix");
    public Procedure carteville = new Procedure("carte ville");
    public Procedure inhibiteurs_crack = new Procedure("acces inhibiteurs");
    public Procedure cryptosmasher = new Procedure("cryptosmash");
    public Procedure spiraleWeb = new Procedure("spirale web access");
    public Procedure carthageAccess = new Procedure("carthage access");
    public Procedure tunnel = new Procedure("gestion tunnel");
    public Procedure montecharge = new Procedure("monte-charges");
    public Procedure superscan = new Procedure("superscan");
}
