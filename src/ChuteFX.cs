using System.Collections;
using UnityEngine;

/// <summary>
/// Short-lived effect left where a guide fell out of its territory.
/// </summary>
public class ChuteFX : MonoBehaviour
{
    public static float duree = 1.5f;

    public static void create(Vector3 pos, Territoire t, int layer)
    {
        GameObject go = new GameObject("ChuteFX");
        if (t) go.transform.SetParent(t.graph.transform, false);
        go.transform.localPosition = pos;
        go.layer = layer;
        ChuteFX fx = go.AddComponent<ChuteFX>();
        fx.StartCoroutine(fx.disparaitre());
    }

    IEnumerator disparaitre()
    {
        yield return new WaitForSeconds(duree);
        Destroy(gameObject);
    }
}
