/*
 * Compares several int prefs against their targets using one comparison type for all of them. It
 * returns true only when every element passes, and with no elements it returns true.
 */
using UnityEngine;
using System;

public class PrefsChecker : MonoBehaviour {
	public Type type;
	public Element[] element;
	
	public virtual bool isAllPass()
	{
		bool result = true;
		int prefValue = 0;

		switch (type)
		{
			case Type.EQUAL:
				for (int i = 0; i < element.Length; i++)
				{
					// Unknown pref names read as -1, so for example LOWER with target 0 passes.
					prefValue = PrefManager.instance.getIntValue(element[i].prefName);
					result &= prefValue.Equals(element[i].targetValue);
				}
		    break;

			case Type.UPPER:
				for (int i = 0; i < element.Length; i++)
				{
                    prefValue = PrefManager.instance.getIntValue(element[i].prefName);
					// The comparison is strict: a value of 5 against a target of 5 fails UPPER.
					result &= prefValue > element[i].targetValue;
				}
				break;

			case Type.LOWER:
				for (int i = 0; i < element.Length; i++)
				{
                    prefValue = PrefManager.instance.getIntValue(element[i].prefName);
					result &= prefValue < element[i].targetValue;
				}
				break;
		}

		return result;
	}

	[Serializable]
	public struct Element
	{
		public string prefName;
		public int targetValue;
	}

	public enum Type
	{
		EQUAL,
		UPPER,
		LOWER
	}
}
