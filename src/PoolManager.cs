/*
 * Deactivates every object listed by each enemy pool, the thumb pool and the dead-particle pool;
 * each array entry and both single pools must be assigned.
 */
using UnityEngine;

public class PoolManager : MonoBehaviour {
    public EZObjectPools.EZObjectPool[] enemyPools;

    public EZObjectPools.EZObjectPool thumbPool;

    public EZObjectPools.EZObjectPool deadParticlePool;

    public void resetPool() {
        for (int i = 0; i < enemyPools.Length; i++) {
            for (int j = 0; j < enemyPools[i].ObjectList.Count; j++) {
                enemyPools[i].ObjectList[j].SetActive(false);
            }
        }

        for (int i = 0; i < thumbPool.ObjectList.Count; i++) {
            thumbPool.ObjectList[i].SetActive(false);
        }

        for (int i = 0; i < deadParticlePool.ObjectList.Count; i++) {
            deadParticlePool.ObjectList[i].SetActive(false);
        }
    }
}
