/*
 * A settings entry with a current value, a maximum and an initial value. Every constructed
 * instance is appended to the static liste. Increase cycles the value, resetValue restores the
 * initial choice, and toBool and toLevelValue read the value.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LevelPreference
{
    public static List<LevelPreference> liste = new List<LevelPreference>();

    public string nom = string.Empty;
    public int maxValue = 2; // 0 - 1
    private int initialValue;
    public int currentValue;

    //valeurs modifiables :
    public LevelPreference(string newNom, int newMaxValues = 2, int initialChoice = 0)
    {
        nom = newNom;
        maxValue = newMaxValues;
        initialValue = initialChoice;
        currentValue = initialChoice;
        liste.AddMany(this);
    }

    public void resetValue()
    {

        currentValue = initialValue;

    }

    /// <summary>
    /// Any nonzero value counts as true. A maxValue above 2 logs a warning, but a value is still
    /// returned.
    /// </summary>
    public bool toBool() //0 - 1
    {
        if (maxValue > 2) { Debug.LogWarning("errorLevelPreferenceValue is not meant to be a Boolean"); }
        if (currentValue == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public void Increase()
    {//0 - ?

        // Wraps to 0 at or past maxValue, so with maxValue 2 it goes 0, 1, 2, 0.
        if (currentValue >= maxValue) //maximum By Defaut
        {
            currentValue = 0;
        }
        else
        {
            currentValue++;
        }

    }

    /// <summary>
    /// A maxValue of 1 gives off or on. Otherwise 0 to 3 map to the translated low, normal, high
    /// and veryhigh, and any other value, such as 4, falls back to low.
    /// </summary>
    public string toLevelValue() //0 - 1 - 2 - 3
    {
        if (maxValue == 1)
        {
            if (currentValue == 0)
            {
                return "off";
            }
            else
            {
                return "on";
            }


        }
        else
        {
            if (currentValue == 3)
            {
                return MSG.getWord("veryhigh");
            }
            else if (currentValue == 2)
            {
                return MSG.getWord("high");
            }
            else if (currentValue == 1)
            {
                return MSG.getWord("normal");
            }
            else
            {
                return MSG.getWord("low");
            }

        }

    }

}
