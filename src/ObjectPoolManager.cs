/*
 * Keeps pools in a singleton array and hands out an object from pools[id]; id must be a valid
 * index, and the pool's success result is dropped.
 */
using UnityEngine;

public class ObjectPoolManager : MonoBehaviour {
    public EZObjectPools.EZObjectPool[] pools;

    public static ObjectPoolManager instance { get; set; }

    void Awake() {
        if (instance == null) {
            instance = GetComponent<ObjectPoolManager>();
        }
    }

    public void pool(int id, Vector3 position, Quaternion rotation, out GameObject obj) {
        pools[id].TryGetNextObject(position, rotation, out obj);
    }
}
