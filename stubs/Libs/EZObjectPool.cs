// Stands in for the EZ Object Pools asset: a pool of ready-made objects (the host fills ObjectList)
// handed out by activating the first inactive one.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools {
	public class EZObjectPool : MonoBehaviour {
		public List<GameObject> ObjectList = new List<GameObject>();

		/// <summary>Places the first inactive object at position/rotation and activates it; false and null when all are in use.</summary>
		public bool TryGetNextObject(Vector3 pos, Quaternion rot, out GameObject obj) {
			foreach (GameObject go in ObjectList) {
				if (go != null && !go.activeSelf) {
					go.transform.position = pos;
					go.transform.rotation = rot;
					go.SetActive(true);
					obj = go;
					return true;
				}
			}
			obj = null;
			return false;
		}
	}
}
