using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds the two top-left info buttons.
/// </summary>
public class IconesHautGauche : MonoBehaviour
{//attention: en GameScenePremier.cs !!!
    public GameObject btn01;//btns infos01 et infos02
    public GameObject btn02;

    void Start()
    {

    }

    void Update()
    {

    }



}
