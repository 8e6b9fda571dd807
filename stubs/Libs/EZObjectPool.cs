// Stands in for the EZ Object Pools asset: a pool of ready-made objects (the host fills ObjectList)
// handed out by activating the first inactive one; a pool set to AutoResize grows by a copy of its Template.
using System.Collections.Generic;
using UnityEngine;

namespace EZObjectPools {
	public class EZObjectPool : MonoBehaviour {
		public List<GameObject> ObjectList = new List<GameObject>();
		public bool AutoResize;
		public GameObject Template;

		/// <summary>Places the first inactive object at position/rotation and activates it. With every object in use,
		/// an AutoResize pool adds a copy of Template under itself; any other gives false and null.</summary>
		public bool TryGetNextObject(Vector3 pos, Quaternion rot, out GameObject obj) {
			obj = ObjectList.Find(go => go != null && !go.activeSelf);
			if (obj == null && AutoResize) {
				obj = Instantiate(Template);
				obj.transform.SetParent(transform, false);
				ObjectList.Add(obj);
			}
			if (obj == null) return false;
			obj.transform.position = pos;
			obj.transform.rotation = rot;
			obj.SetActive(true);
			return true;
		}
	}
}
