/*
 * Turns on ten lightning objects in sequence when enabled, the first after 0.4 s and each next one
 * delayTime (0.1 s) later, so the tenth appears at 1.3 s. OnDisable cancels any pending step and
 * hides all ten, so enabling the object again restarts the sequence from the first.
 */
using UnityEngine;

public class RandomLightning : MonoBehaviour 
{
    public GameObject lightning1;
    public GameObject lightning2;
    public GameObject lightning3;
    public GameObject lightning4;
    public GameObject lightning5;
    public GameObject lightning6;
    public GameObject lightning7;
    public GameObject lightning8;
    public GameObject lightning9;
    public GameObject lightning10;

    float delayTime = 0.1f;
    void OnEnable()
    {
        Invoke("activate1", 0.4f);
    }

    /// <summary>
    /// Each step activates one bolt and schedules the next one by name.
    /// </summary>
    void activate1()
    {
        lightning1.SetActive(true);
        Invoke("activate2", delayTime);
    }

    void activate2()
    {
        lightning2.SetActive(true);
        Invoke("activate3", delayTime);
    }
    void activate3()
    {
        lightning3.SetActive(true);
        Invoke("activate4", delayTime);
    }
    void activate4()
    {
        lightning4.SetActive(true);
        Invoke("activate5", delayTime);
    }
    void activate5()
    {
        lightning5.SetActive(true);
        Invoke("activate6", delayTime);
    }
    void activate6()
    {
        lightning6.SetActive(true);
        Invoke("activate7", delayTime);
    }
    void activate7()
    {
        lightning7.SetActive(true);
        Invoke("activate8", delayTime);
    }
    void activate8()
    {
        lightning8.SetActive(true);
        Invoke("activate9", delayTime);
    }
    void activate9()
    {
        lightning9.SetActive(true);
        Invoke("activate10", delayTime);
    }
    void activate10()
    {
        lightning10.SetActive(true);
    }
    void OnDisable()
    {
        // Cancelling first stops a pending activation from turning a bolt back on after the reset
        // below.
        CancelInvoke();
        lightning1.SetActive(false);
        lightning2.SetActive(false);
        lightning3.SetActive(false);
        lightning4.SetActive(false);
        lightning5.SetActive(false);
        lightning6.SetActive(false);
        lightning7.SetActive(false);
        lightning8.SetActive(false);
        lightning9.SetActive(false);
        lightning10.SetActive(false);
    }
}
