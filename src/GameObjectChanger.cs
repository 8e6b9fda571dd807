/*
 * Replaces every target with a fresh copy of changeTo at the same world position, placed under
 * parent, and destroys the originals.
 */
using UnityEngine;

public class GameObjectChanger : MonoBehaviour 
{
    public GameObject[] target;
    public GameObject changeTo;
    public Transform parent;

	public void change()
    {
        Debug.Log("changed");

        for (int i = 0; i < target.Length; i++)
        {
            GameObject temp = Instantiate(changeTo);
            temp.transform.position = target[i].transform.position;

			// Assigning Transform.parent keeps the world position, so the copy stays where the
			// target was.
			temp.transform.parent = parent;


            // Destroy takes effect at the end of the frame, and the array keeps references to the
            // destroyed objects afterwards.
            Destroy(target[i]);
        }
    }
}
