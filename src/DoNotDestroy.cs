/*
 * Marks its GameObject at Start so Unity keeps it alive across scene loads.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
