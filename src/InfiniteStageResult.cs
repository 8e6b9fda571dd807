/*
 * A static hit-percentage value that any code can read or set.
 */
using UnityEngine;

public class InfiniteStageResult {

    public static float hitPercent;
}
