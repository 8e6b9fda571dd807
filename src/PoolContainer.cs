/*
 * Name-keyed registry of pools, filled by Pool components in their Awake and read after this
 * object's Start. isAfterAwake only logs an error when a lookup comes earlier; the lookup still
 * proceeds.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolContainer : MonoBehaviour {
    private Dictionary<string, EZObjectPools.EZObjectPool> pools = new Dictionary<string, EZObjectPools.EZObjectPool>();

    private bool isAfterAwake;

    // Use this for initialization
    void Start () {
        isAfterAwake = true;
    }

    public void regist(string name, EZObjectPools.EZObjectPool pool) {
        // Dictionary.Add throws ArgumentException for a name already registered.
        pools.Add(name, pool);
    }

    public GameObject getObject(string gameObjectName) {
        if(!isAfterAwake) {
            Debug.LogError("Pool Must be called after Awake");
        }

        GameObject resultObject;

        // getPool returns null for an unregistered name, so the name must be registered before
        // getObject is called.
        getPool(gameObjectName).TryGetNextObject(Vector3.zero, Quaternion.identity, out resultObject);

        return resultObject;
    }

    public EZObjectPools.EZObjectPool getPool(string gameObjectName) {
        if (!isAfterAwake) {
            Debug.LogError("Pool Must be called after Awake");
        }

        EZObjectPools.EZObjectPool pool;

        pools.TryGetValue(gameObjectName, out pool);

        return pool;
    }
}
