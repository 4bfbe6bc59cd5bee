/*
 * Holds the upper buttons; initialisation calls MajNames, which asks each button to refresh its
 * name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class InterfaceBoutonsHaut : MonoBehaviour
{
    public List<UpperButton> buttons = new List<UpperButton>();

    public InterfaceBoutonsHaut()
    {
    }

    public void initialisation()
    {
        MajNames();
    }

    public void MajNames()
    {
        foreach (UpperButton button in buttons)
        {
            button.MajName();
        }
    }
}
