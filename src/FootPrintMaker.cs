/*
 * While switched on, each makeFootPrint call takes the next object from the pool and places it at
 * the target's position with its local rotation; switched off, the call does nothing. isOn starts
 * false, so makeFootPrintOn must run first.
 */
using UnityEngine;
using EZObjectPools;

public class FootPrintMaker : MonoBehaviour
{
    public EZObjectPool footPool;
    public float distance;
    public Transform targetTrans;
    public TimeTicker timeTicker;
    bool isOn;

    public void makeFootPrintOn()
    {
        isOn = true;
    }

    public void makeFootPrintOff()
    {
        isOn = false;
    }

    public void makeFootPrint()
    {
        if (!isOn)
        {
            return;
        }

        GameObject footPrint;

        footPool.TryGetNextObject(targetTrans.position, targetTrans.localRotation, out footPrint);
    }
}
