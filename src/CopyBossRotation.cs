/*
 * Copies the target's local rotation onto this object each time it is enabled.
 */
using UnityEngine;

public class CopyBossRotation : MonoBehaviour 
{
    public Transform targetTrans;
    Transform thisTrans;
    void Awake()
    {
        thisTrans = transform;
    }

    void OnEnable()
    {
        thisTrans.localRotation = targetTrans.localRotation;
    }
}
