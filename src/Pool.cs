/*
 * In Awake, registers this GameObject's pool with the PoolContainer on @PoolContainer, keyed by
 * this GameObject's name; a second pool with the same name throws.
 */
using UnityEngine;

public class Pool : MonoBehaviour {
	// Use this for initialization
	void Awake () {
        registToPools();
    }

    private void registToPools() {
        PoolContainer container = GameObject.Find("@PoolContainer").GetComponent<PoolContainer>();
        container.regist(gameObject.name, GetComponent<EZObjectPools.EZObjectPool>());
    }
}
