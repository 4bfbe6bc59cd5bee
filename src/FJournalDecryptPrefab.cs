using UnityEngine.UI;
using System.Collections;
using Edelweiss.Coroutine;

/// <summary>
/// Contenu du journal de décryptage : le chrono du décryptage en cours.
/// </summary>
public class FJournalDecryptPrefab : FContentPrefab
{
    /// <summary>
    /// Tourne tant qu'un décryptage est en cours.
    /// </summary>
    public SafeCoroutine coroutineTIMERdecryptage;
    public Text timerTXT;

    public IEnumerator timerDecryptage(float secondes)
    {
        for (float reste = secondes; reste > 0f; reste -= UnityEngine.Time.deltaTime)
        {
            timerTXT.text = UnityEngine.Mathf.CeilToInt(reste) + " s";
            yield return null;
        }
        timerTXT.text = string.Empty;
    }
}
