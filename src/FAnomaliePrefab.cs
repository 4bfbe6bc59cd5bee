using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Contenu de la fenêtre d'anomalie : un numéro et un chrono qui tourne tant que la fenêtre est ouverte.
/// </summary>
public class FAnomaliePrefab : FContentPrefab
{
    public Text titreTXT;
    public Text timerTXT;
    public bool timerActif = false;
    public float temps = 0f;

    public void startTimer(int numero)
    {
        titreTXT.text = "#" + (numero + 1);
        temps = 0f;
        timerActif = true;
        majTXT();
    }

    public void razTimer()
    {
        timerActif = false;
        temps = 0f;
        majTXT();
    }

    void Update()
    {
        if (timerActif)
        {
            temps += Time.deltaTime;
            majTXT();
        }
    }

    void majTXT()
    {
        int s = Mathf.FloorToInt(temps);
        timerTXT.text = (s / 60).ToString("00") + ":" + (s % 60).ToString("00");
    }
}
