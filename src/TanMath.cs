/*
 * Static math helpers: absolute values, picking the nearer of two points, and drawing random
 * integers with or without repeats.
 */
using UnityEngine;
using System;

public class TanMath
{
    public static float Abs(float number)
    {
        if (number < 0)
        {
            return -number;
        }
        else if (number > 0)
        {
            return number;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Takes an int but returns its magnitude as a float.
    /// </summary>
    public static float Abs(int number)
    {
        if (number < 0)
        {
            return -number;
        }
        else if (number > 0)
        {
            return number;
        }
        else
        {
            return 0;
        }
    }

    public static Vector2 whichOneIsNearer(Vector2 a, Vector2 b, Vector2 pivot)
    {
        float distance1 = Vector2.Distance(a, pivot);
        float distance2 = Vector2.Distance(b, pivot);

        // On a tie, the second point, b, is returned.
        if (distance1 < distance2)
        {
            return a;
        }
        else
        {
            return b;
        }
    }

    public static int[] randomUniqueValues(int min, int max, int numberOfNumber)
    {
        int[] result = new int[numberOfNumber];
        int randomValue;
        int cursor = 0;
        bool isDuplicate = false;

        // When the range holds exactly as many values as requested, the result is min through max
        // - 1 in ascending order with no random draw. With min 0, max 3 and count 3, it is {0, 1,
        // 2}.
        if (isNumberOfCaseEqualOne(min, max, numberOfNumber))
        {
            for (int i = 0; i < numberOfNumber; i++)
            {
                result[i] = min + i;            
            }
            return result;
        }

        // Draws repeat until enough distinct values are kept. With min 0, max 5 and count 3, the
        // draws 2, 2, 4, 1 keep {2, 4, 1}.
        while (true)
        {
            // Random.Range with int arguments excludes max, so values fall from min to max - 1.
            randomValue= UnityEngine.Random.Range(min, max);

            // The search covers only the first cursor slots, so the array's default zeros don't
            // count as duplicates before they are filled.
            isDuplicate = Array.IndexOf(result, randomValue, 0, cursor) >= 0;

            if (!isDuplicate)
            {
                result[cursor] = randomValue;
                cursor++;

                if (numberOfNumber.Equals(cursor))
                {
                    return result;
                }           
            }

            isDuplicate = false;
        }  
    }

    static bool isNumberOfCaseEqualOne(int min, int max, int numberOfNumber)
    {
        if ((max - min).Equals(numberOfNumber))
        {
            return true;
        }

        return false;
    }

    public static bool isContain(int[] array, int checkElement)
    {
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i].Equals(checkElement))
            {
                return true;
            }
        }

        return false;
    }

    public static int[] randomValues(int min, int max, int numberOfNumber)
    {
        int[] result = new int[numberOfNumber];

        for (int i = 0; i < result.Length; i++)
        {
            // Each value is drawn independently from min to max - 1, so repeats are possible.
            result[i] = UnityEngine.Random.Range(min, max);
        }

        return result;
    }
}
