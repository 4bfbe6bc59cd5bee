/// <summary>
/// Fenêtre de la flèche laser d'Odd ; appel_1_fois_par_virt : déjà utilisée pendant cette virtualisation.
/// </summary>
public class ActionsFlecheLaser : ActionsF
{
    public bool appel_1_fois_par_virt = false;

    public ActionsFlecheLaser(string REFfcp = "", float crdX = 0f, float crdY = 0f, string Nfenetre = "unnamed", bool LYOKOCONNECTneed = false, int sizeX = 0, int sizeY = 0) : base(REFfcp, crdX, crdY, Nfenetre, LYOKOCONNECTneed, sizeX, sizeY)
    {
    }
}
