using UnityEngine;

public class ProbTable : MonoBehaviour
{
    [System.Serializable]
    public struct Element
    {
        public int id;
        public float prob;
    }

    [System.Serializable]
    public struct ProbTableCol
    {
        public Element[] col;
        public float minInClusivePeriod;
        public float maxExclusivePeriod;
    }

    public ProbTableCol[] probTable;

    /// <summary>
    /// Draws an integer from 0 to 99 and walks the column's probs cumulatively, so probs act as
    /// percentages. With probs 30 and 70, draws 0-29 give the first id and 30-99 the second.
    /// Returns -1 if no range contains period or the sum never passes the draw.
    /// </summary>
    public int getRandomId(float period)
    {
        int index = indexOf(period);

        if (index.Equals(-1))
        {
            return -1;
        }

        int randomValue = Random.Range(0, 100);

        float probSum = 0;

        for (int i = 0; i < probTable[index].col.Length; i++)
        {
            probSum += probTable[index].col[i].prob;

            if (randomValue < probSum)
            {
                return probTable[index].col[i].id;
            }
        }

        return -1;
    }

    /// <summary>
    /// Ranges are min-inclusive and max-exclusive, and the first match wins. Returns -1 when no
    /// range contains period.
    /// </summary>
    public int indexOf(float period)
    {
        for(int i=0; i < probTable.Length; i++)
        {
            if (probTable[i].minInClusivePeriod <= period && period < probTable[i].maxExclusivePeriod)
            {
                return i;
            }
        }

        return -1;
    }
}
