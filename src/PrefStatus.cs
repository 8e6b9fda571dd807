/*
 * Copies the named integer pref into the public currValue field every 0.1 seconds for as long as
 * its coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class PrefStatus : MonoBehaviour
{
    public string prefName;
    public int currValue;
	void Start () 
    {
        StartCoroutine(display());
	}
	
    IEnumerator display()
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);

        while (true)
        {
            currValue = PrefManager.instance.getIntValue(prefName);

            yield return wait;
        }
    }
}
