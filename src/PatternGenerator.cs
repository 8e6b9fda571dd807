/*
 * Schedules monster groups by turn. warnigShuriken picks easy, normal or hard by weight, takes a
 * group from a random pool of that tier at the given position, and queues it for the next turn.
 * When the turn changes, every queued group for the current TurnManager turn has onSpawnEnd called
 * and is then dropped from the queue.
 */
using UnityEngine;
using EZObjectPools;
using System.Collections.Generic;

public class PatternGenerator : MonoBehaviour
{

 #region SecondVersion Genersat Pattern

    public EZObjectPool[] easyGroupPools;
    public EZObjectPool[] normalGroupPools;
    public EZObjectPool[] hardGroupPools;

    public Transform playerTrans;
    public TurnManager turnManager;

    public float easyProb;
    public float normalProb;
    public float hardProb;

    /// <summary>
    /// Filled once in Awake from the three Inspector values; later changes to easyProb, normalProb
    /// or hardProb are not picked up. Its indices match the INDEX_ constants.
    /// </summary>
    private float[] genKindProb;

    private const int INDEX_EASY_PATTERN_GROUP = 0;
    private const int INDEX_NORMAL_PATTERN_GROUP = 1;
    private const int INDEX_HARD_PATTERN_GROUP = 2;
    
    private const float VALUE_BOUND_X = 9.1f;
    private const float VALUE_BOUND_Y = 15.1f;

    private List<PatternElement> pendingGroups = new List<PatternElement>();

    private long genTurn = -1;

    /// <summary>
    /// A value type, so pendingGroups stores a copy of each element.
    /// </summary>
    public struct PatternElement
    {
        public long onTurn;
        public MonsterGroup monsterGroup;
    }

    private void Awake()
    {
        setGroupKindProb();
    }

    private void setGroupKindProb()
    {
        genKindProb = new float[3];
        genKindProb[INDEX_EASY_PATTERN_GROUP] = easyProb;
        genKindProb[INDEX_NORMAL_PATTERN_GROUP] = normalProb;
        genKindProb[INDEX_HARD_PATTERN_GROUP] = hardProb;
    }

    

    public void warnigShuriken(Vector3 position, long turn)
    {
        // A warning on turn 5 schedules its group for turn 6.
        long groupGenTurn = turn + 1;
        randomGroupGenByProb(position, groupGenTurn);
        
    }

    public void onTurnChanged()
    {
        genShuriken(turnManager.getTurn());
    }

    /// <summary>
    /// The first pass spawns the matching groups; the second removes them from the end so that
    /// RemoveAt does not shift unvisited items. For example, queued turns [6, 7, 6] at turn 6 spawn
    /// indices 0 and 2 and leave [7].
    /// </summary>
    public void genShuriken(long turn)
    {
        for (int i = 0; i < pendingGroups.Count; i++)
        {
            PatternElement ele = pendingGroups[i];
            if (ele.onTurn.Equals(turn))
            {
                pendingGroups[i].monsterGroup.onSpawnEnd();
            }
        }
        for (int i = pendingGroups.Count - 1; i >= 0; i--)
        {
            PatternElement ele = pendingGroups[i];
            if (ele.onTurn.Equals(turn))
            {
                pendingGroups.RemoveAt(i);
            }
        }
    }
    
    private void randomGroupGenByProb(Vector3 position, long turn)
    {
        // A kind outside 0 to 2 matches no case, and nothing is queued.
        int groupKind = TanUtil.indexOfGacha(genKindProb);
        int poolIndex = 0;
        GameObject go;
        PatternElement ele;

        switch (groupKind)
        {
            case INDEX_EASY_PATTERN_GROUP:
                // Random.Range with int arguments excludes the upper bound, so any pool in the
                // tier can be chosen.
                poolIndex = UnityEngine.Random.Range(0, easyGroupPools.Length);
                easyGroupPools[poolIndex].TryGetNextObject(position, Quaternion.identity, out go);

                ele.onTurn = turn;
                ele.monsterGroup = go.GetComponent<MonsterGroup>();
                pendingGroups.Add(ele);

                break;
        
            case INDEX_NORMAL_PATTERN_GROUP:
                poolIndex = UnityEngine.Random.Range(0, normalGroupPools.Length);
                normalGroupPools[poolIndex].TryGetNextObject(position, Quaternion.identity, out go);

                ele.onTurn = turn;
                ele.monsterGroup = go.GetComponent<MonsterGroup>();
                pendingGroups.Add(ele);
                break;
        
            case INDEX_HARD_PATTERN_GROUP:
                poolIndex = UnityEngine.Random.Range(0, hardGroupPools.Length);
                hardGroupPools[poolIndex].TryGetNextObject(position, Quaternion.identity, out go);

                ele.onTurn = turn;
                ele.monsterGroup = go.GetComponent<MonsterGroup>();
                pendingGroups.Add(ele);
                break;
        }
        
    }

    #endregion

}
