/*
 * Freezes game time by setting the time scale to zero on Awake, then logs the current time scale
 * every frame.
 */
using UnityEngine;

public class IdleTime : MonoBehaviour 
{
    public float time;
    public float deltaTime;

	void Awake()
    {
        Time.timeScale = 0;
    }

    void Update()
    {
        Debug.Log("time go " + Time.timeScale);
    }
}
