/*
 * Turns its GameObject off a set time after each enable. It can first move the object back under a
 * parent found by tag in Awake. Subclasses can extend OnEnable.
 */
using UnityEngine;

public class SelfDeactivater : MonoBehaviour
{
    public float after;
    const string DEACTIVATE = "deactivate";
    public bool deactivateOnEnable = true;

    public bool isReturnParent;
    public string parentTag;

    GameObject parentGo;
    Transform parentTrans;

    GameObject thisGameObject;
    Transform thisTrans;

    void Awake()
    {
        thisGameObject = gameObject;
        thisTrans = transform;

        if (isReturnParent)
        {
            // The tagged parent is looked up once in Awake, so an object tagged later is not
            // found.
            parentGo = GameObject.FindGameObjectWithTag(parentTag);
            parentTrans = parentGo.transform;
        }
    }

	protected virtual void OnEnable()
    {
        if (deactivateOnEnable)
        {
            // Invoke works by method name, so renaming deactivate means changing DEACTIVATE too.
            Invoke(DEACTIVATE, after);   
        }
    }

    public void deactivate()
    {
        if (isReturnParent)
        {
            // Re-parenting happens before SetActive(false), so the object is already back under
            // the parent when it goes inactive.
            returnParent();
        }

        thisGameObject.SetActive(false);
    }

    public void returnParent()
    {
        if (parentGo != null)
        {
            thisTrans.parent = parentTrans;
        }
    }
}
