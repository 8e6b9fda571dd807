/*
 * Component whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;
using EZObjectPools;

public class SideShuriken : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
