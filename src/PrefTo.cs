/*
 * Base for components that react to whether an integer pref equals targetPrefValue. updateBehavior
 * reads the pref and calls one of two empty virtual hooks for subclasses to override. Nothing
 * happens until something calls updateBehavior.
 */
using UnityEngine;

public class PrefTo : MonoBehaviour
{
    public string prefName;
    public int targetPrefValue;
    
    public void updateBehavior()
    {
        if (PrefManager.instance.getIntValue(prefName).Equals(targetPrefValue))
        {
            onTargetPrefMatchValue();    
        }
        else
        {
            onTargetPrefNOTMatchValue();
        }
    }

    public virtual void onTargetPrefMatchValue()
    {
        
    }

    public virtual void onTargetPrefNOTMatchValue()
    {
        
    }
	
}
