/*
 * Holds a PatternGenerator and appends every turn passed to genShurikenOn to a list, duplicates
 * included.
 */
using UnityEngine;
using System.Collections.Generic;

public class PatternGenDelegator : MonoBehaviour
{
    public PatternGenerator generator;

    private List<long> genTurns = new List<long>();

    public void genShurikenOn(long turn)
    {
        genTurns.Add(turn);
    }

    public void onTurnChanged()
    {

    }
}
