using System.Collections;
using UnityEngine;

/// <summary>
/// Loading overlay shown for a moment before an external link opens.
/// </summary>
public class FiltreChargement : MonoBehaviour
{
    public float duree = 1f;

    public void initialisation()
    {
        gameObject.SetActive(false);
    }

    public void lancer()
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(cacher());
    }

    IEnumerator cacher()
    {
        yield return new WaitForSeconds(duree);
        gameObject.SetActive(false);
    }
}
