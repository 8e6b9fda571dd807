/*
 * Serializable record naming a pref, its initial value and whether it is stored as a long.
 */
using System;
using UnityEngine;

[Serializable]
public class Prefs 
{
    public string name;
    public long initValue;
    public bool isLongType;
}
