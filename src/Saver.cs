/*
 * Stores the first Saver to wake in a static property and exposes a BestScore property.
 */
using UnityEngine;

public class Saver : MonoBehaviour
{
    public static Saver instance { get; set; }

    long bestScore;

    void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<Saver>();
        }
    }

    public long BestScore
    {
        get
        {
            return 0;
        }
        set
        {
            
        }
    }
}
