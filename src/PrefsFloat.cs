/// <summary>
/// Inspector-editable float pref key and the default that PrefManager writes when that key is
/// missing.
/// </summary>
[System.Serializable]
public class PrefsFloat
{
	public string name;
	public float initValue;
}
