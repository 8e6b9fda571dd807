/*
 * Holds a static playTime counter shared across scenes, starting at zero each time the app runs.
 */
using UnityEngine;

public static class StaticData 
{
    public static int playTime = 0;
}
