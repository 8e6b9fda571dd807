/*
 * Holds the current and challenge stage numbers, copies every property write into PrefManager, and
 * maps stages to boss lists and enemy counts. Start loads both numbers and turns the inspector's
 * bossSequence enums into per-entry lists of numeric indexes. Every fifth stage is a boss stage:
 * stage s uses entry s/5 - 1, stages from 500 up use entry 99, and any other stage gets null.
 * Start must run before the getters, and it reads PrefManager.instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoBehaviour {

    // current Stage prefs of end game 
	private int currentStage;

    // challenge Stage clear prefs of end game
    private int challengeStage; 

    /// <summary>
    /// The outer index matches the bossSequence index.
    /// </summary>
    List<List<int>> bossIndexes = new List<List<int>>();

    public static StageManager instance { get; set; }

    /// <summary>
    /// Writing through this property saves the value; writing the field directly does not.
    /// </summary>
    public int CurrentStage {

        get { return currentStage; }

        set { 
            currentStage = value; 
            PrefManager.instance.setIntValue("currentStage", value);
        }
    }

    public int ChallengeStage {

        get { return challengeStage; }

        set {  
            challengeStage = value;
            PrefManager.instance.setIntValue("challengeStage", value);
        }
    }

    public bossTypeData[] bossSequence;

    [Serializable]
    public struct bossTypeData {
        public bossType[] bossTypes;
    }

	void Awake()
    {
        if (instance == null) {
            instance = GetComponent<StageManager>();
        }
    }

    void Start()
    {
        // The fields are assigned directly so loading doesn't write the same values back.
        currentStage = PrefManager.instance.getIntValue("currentStage");
        challengeStage = PrefManager.instance.getIntValue("challengeStage");
        bossSequenceToIndexes();
    }

    void bossSequenceToIndexes()
    {
        for (int i = 0; i < bossSequence.Length; i++)
        {
            bossIndexes.Add(new List<int>());
            for (int j = 0; j < bossSequence[i].bossTypes.Length; j++)
            {
                // Any bossType without a case adds no index, which leaves that inner list shorter
                // than its bossTypes array.
                switch (bossSequence[i].bossTypes[j])
                {
                    case bossType.COMMANDER_DAMAGE:
                        bossIndexes[i].Add(11);
                        break;

                    case bossType.COMMANDER_HEIST:
                        bossIndexes[i].Add(4);
                        break;

                    case bossType.COMMANDER_BOTH:
                        bossIndexes[i].Add(12);
                        break;

                    case bossType.PALADIN:
                        bossIndexes[i].Add(9);
                        break;

                    case bossType.HEALER:
                        bossIndexes[i].Add(5);
                        break;

                    case bossType.FIRE_ELEMENTAL:
                        bossIndexes[i].Add(6);
                        break;

                    case bossType.THUNDER_ELEMENTAL:
                        bossIndexes[i].Add(7);
                        break;

                    case bossType.WATER_ELEMENTAL:
                        bossIndexes[i].Add(8);
                        break;
                    case bossType.DRAGON:
                        bossIndexes[i].Add(10);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Logs each index as entry, position and value.
    /// </summary>
    void Display()
    {
        for (int i = 0; i < bossIndexes.Count; i++)
        {

            for (int j = 0; j < bossIndexes[i].Count; j++)
            {
                Debug.Log("" + i + " " + j + " : " +  bossIndexes[i][j]);
            }
        }
    }

    public List<int> getBossesIndex()
    {

        int bossIndex = getBossIndexOfCurrentStage(); 

        // -1 marks a stage without a boss list.
        if (bossIndex.Equals(PrefManager.NULL))
        {
            return null;
        }

        // bossIndexes must reach this entry: stage 20 needs at least 4 entries, and stages from
        // 500 up need 100.
        return bossIndexes[bossIndex];
    }

    public List<int> getBossesIndex(int stage)
    {

        int bossIndex = getBossIndexOfStage(stage);

        if (bossIndex.Equals(PrefManager.NULL))
        {
            return null;
        }

        return bossIndexes[bossIndex];
    }

    private int getBossIndexOfCurrentStage()
    {
        int stage = currentStage;

        // Examples: stage 25 gives entry 4, stage 7 gives -1, and stage 0 computes 0/5 - 1 = -1,
        // which also reads as no boss.
        if (currentStage >= 500)
        {
            return 99;
        }

        if ((stage % 5).Equals(0))
        {
            return stage / 5 - 1;
        }

        else
        {
            return PrefManager.NULL;
        }
    }

    /// <summary>
    /// Like the version without a parameter, for the given stage.
    /// </summary>
    private int getBossIndexOfStage(int stage)
    {

        // This applies the same rule as the current-stage version, with 500 and above mapped to
        // 99.
        if (stage >= 500)
        {
            return 99;
        }

        if ((stage % 5).Equals(0))
        {
            return stage / 5 - 1;
        }

        else
        {
            return PrefManager.NULL;
        }
    }

    public int getEnemyNumber()
    {
        // Integer division adds one enemy per five stages; stage 12 adds 2.
        return LevelManager.initEnemyNumber + currentStage / 5;
    }

    public int getEnemyNumber(int stage)
    {
        // Same count, for the given stage.
        return LevelManager.initEnemyNumber + stage / 5;
    }
}
