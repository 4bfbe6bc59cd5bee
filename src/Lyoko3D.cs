/*
 * maj always shows Carthage and shows each other region only when its VarG entry is not marked
 * unavailable.
 */
using UnityEngine;

public class Lyoko3D : MonoBehaviour
{
    public GameObject carthage;
    public GameObject montagne;
    public GameObject desert;
    public GameObject foret;
    public GameObject banquise;
    public void maj()
    {
        carthage.SetActive(true);
        montagne.SetActive(!VarG.montagne.getIndispo());
        desert.SetActive(!VarG.desert.getIndispo());
        foret.SetActive(!VarG.foret.getIndispo());
        banquise.SetActive(!VarG.banquise.getIndispo());
    }
}
