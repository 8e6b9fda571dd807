/*
 * Spawns a random burst of pooled particles from a pool found by tag. draw starts a coroutine that
 * takes objects one at a time with short random gaps and gives each a random x and y within the
 * ranges. Each object goes either under a UI root in local space or straight into world space.
 */
using UnityEngine;
using System.Collections;
using EZObjectPools;

public class RandomParticleMaker : MonoBehaviour
{
	public string poolTagName;
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public float z;
	public Vector3 rotation;
	public int minParticleNum;
	public int maxParticleNum;
	public bool isUI;
	public Transform uiRootTransform;

	private EZObjectPool particlePool;

	void Awake()
	{
		particlePool = GameObject.FindGameObjectWithTag(poolTagName).GetComponent<EZObjectPool>();
	}

	public void draw()
	{
		StartCoroutine("drawParicleByDivision");
	}

	IEnumerator drawParicleByDivision()
	{
		// The int overload of Random.Range excludes its maximum, hence the +1; min 3 and max 5
		// gives 3, 4 or 5 particles.
		int randomNumberOfParticle = Random.Range(minParticleNum, maxParticleNum + 1);
		for (int i = 0; i < randomNumberOfParticle; i++)
		{
			drawParticle();
			// Each wait lasts at least until the next frame, so particles appear roughly one per
			// frame.
			yield return new WaitForSeconds(Random.Range(0f, 0.005f));
		}
	}

	void drawParticle()
	{
		//generate particles on the preserved position.
		float x = Random.Range(minX, maxX);
		float y = Random.Range(minY, maxY);

		GameObject go;
		if(isUI)
		{
			Quaternion rot = Quaternion.identity;
			rot.eulerAngles = rotation;
			// TryGetNextObject fails when the pool has no free object, which leaves go null.
			if (!particlePool.TryGetNextObject(Vector3.zero, rot, out go))
			{
				return;
			}
			// Reparenting before setting localPosition makes x, y and z relative to
			// uiRootTransform.
			go.transform.parent = uiRootTransform;
			go.transform.localPosition = new Vector3(x, y, z);
		}
		else
		{
			// In world mode the rotation field is not applied, and a failed take simply spawns
			// nothing.
			particlePool.TryGetNextObject(new Vector3(x, y, z), Quaternion.identity, out go);
		}
	}
}
