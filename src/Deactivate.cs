/*
 * Lets events turn its GameObject on or off. When the flag is set, it schedules its own
 * deactivation sec seconds after each enable.
 */
using UnityEngine;

public class Deactivate : MonoBehaviour 
{
    public bool isDeactivateAfterSec;
    public float sec;

    void OnEnable()
    {
        if (isDeactivateAfterSec)
        {
            Invoke("deactivate", sec);
        }
    }

    public void deactivate()
    {
        gameObject.SetActive(false);
    }

    public void activate()
    {
        gameObject.SetActive(true);
    }
}
