/*
 * Loads targetScene when the component starts, if goOnStart is set, either directly or in the
 * background with optional delayed activation.
 */
using UnityEngine;
using System.Collections;

public class GoTo : MonoBehaviour
{
    public string targetScene;
    public bool goOnStart = true;
    public bool isAsync;
    public float loadSec;
    AsyncOperation async;

    void Start()
    {
        if (goOnStart)
        {
            if (isAsync)
            {
                StartCoroutine(loadSceneAsync());
            }
            else
            {
                Application.LoadLevel(targetScene);   
            }
        }
    }

    IEnumerator loadSceneAsync()
    {
        async = Application.LoadLevelAsync(targetScene);
        // With activation off, the scene loads in the background but does not replace the current
        // one until activation is turned back on.
        async.allowSceneActivation = false;

        // With loadSec 2, the new scene activates no earlier than two seconds after Start; with 0
        // it activates as soon as loading finishes.
        if (!loadSec.Equals(0.0f))
        {
            yield return new WaitForSeconds(loadSec);
            async.allowSceneActivation = true;  
        }
        else
        {
            async.allowSceneActivation = true;
        }
    }
}
