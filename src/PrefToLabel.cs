/*
 * At Start, copies one stored int or long into this object's UILabel and then removes the
 * component, so later pref changes are not shown.
 */
using UnityEngine;

public class PrefToLabel : MonoBehaviour
{
	public enum DataType {Int, Long};
	public string prefName;
	public DataType type;

	void Awake()
	{
		GetComponent<UILabel>();
	}

	void Start()
	{

		switch (type)
		{
		case DataType.Int: 
			GetComponent<UILabel>().text = "" + PrefManager.instance.getIntValue(prefName);
			break;
		case DataType.Long:
			GetComponent<UILabel>().text = "" + PrefManager.instance.getLongValue(prefName);
			break;
		}
		// Destroy removes only this component; the label keeps its text.
		Destroy(this);
	}
}
