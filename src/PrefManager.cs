/*
 * Stores game settings in ObscuredPrefs, using inspector-configured int/long and float keys plus
 * numbered "character" flags. Awake sets the static instance, writes defaults for missing keys,
 * and resets everything when testClearAll is set. Getters return stored values only for registered
 * names or character keys and give NULL (-1) otherwise, while setters write any key. Add and
 * subtract read and then write, so an unregistered name starts from -1.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PrefManager : MonoBehaviour {

	public Prefs[] prefs;
	public PrefsFloat[] prefsFloat;
	public int numOfCharacter;

	public bool testClearAll;

	public const int TRUE = 1;
	public const int FALSE = 0;
	public const int NULL = -1;

	public const string CHARACTER_PREF_NAME = "character";
	public const string CURRENT_CHARACTER_PREF_NAME = "currentCharacter";

	/// <summary>
	/// Only the first PrefManager to wake sets this, but every instance still runs initPrefs.
	/// </summary>
	public static PrefManager instance { get; set; }

	void Awake()
	{
		if (instance == null)
		{
			instance = GetComponent<PrefManager>();
		}
		
		initPrefs();
		
		if (testClearAll)
		{
			clearAll();
		}
	}

	void initPrefs()
	{
		for (int i = 0; i < prefs.Length; i++)
		{
			if (ObscuredPrefs.HasKey(prefs[i].name) == false)
			{
				if (prefs[i].isLongType)
				{
					ObscuredPrefs.SetLong(prefs[i].name, prefs[i].initValue);
				}

				else {
					// Non-long entries store initValue cast to int, which truncates it.
					ObscuredPrefs.SetInt(prefs[i].name, (int) prefs[i].initValue);
				}
			}
		}
		
		for (int i = 0; i < prefsFloat.Length; i++)
		{
			if (ObscuredPrefs.HasKey(prefsFloat[i].name) == false)
			{
				ObscuredPrefs.SetFloat(prefsFloat[i].name, prefsFloat[i].initValue);
			}
		}

		// Character 0 is forced to TRUE on every Awake, while the other characters default to
		// FALSE only when their key is missing.
		ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + 0, TRUE);
		
		for (int i = 1; i < numOfCharacter; i++)
		{
			if (ObscuredPrefs.HasKey(CHARACTER_PREF_NAME + i) == false)
			{
				ObscuredPrefs.SetInt(CHARACTER_PREF_NAME+i, FALSE);
			}
		}
	}

	#region Util
	/// <summary>
	/// Unlike initPrefs, this overwrites existing values.
	/// </summary>
	public void clearAll()
	{
		for (int i = 0; i < prefs.Length; i++)
		{
			if (prefs[i].isLongType) {
				ObscuredPrefs.SetLong(prefs[i].name, prefs[i].initValue);
			}

			else {
				ObscuredPrefs.SetInt(prefs[i].name, (int) prefs[i].initValue);
			}
		}
		
		for (int i = 0; i < prefsFloat.Length; i++) {
			ObscuredPrefs.SetFloat(prefsFloat[i].name, prefsFloat[i].initValue);
		}

		ObscuredPrefs.SetInt(CHARACTER_PREF_NAME + 0, TRUE);
		
		for (int i = 1; i < numOfCharacter; i++) {
			ObscuredPrefs.SetInt(CHARACTER_PREF_NAME+i, FALSE);
		}
	}

	public int getIntValue(string name)
	{

		for (int i = 0; i < prefs.Length; i++)
		{
			if (prefs[i].name.Equals(name)) {
				return ObscuredPrefs.GetInt(prefs[i].name);
			}
		}
		
		// Character keys are matched for indexes 0 to numOfCharacter - 1, after the registered
		// names.
		for (int i = 0; i < numOfCharacter; i++)
		{
			if (name.Equals(CHARACTER_PREF_NAME+i)) {
				return ObscuredPrefs.GetInt(CHARACTER_PREF_NAME+i);
			}
		}

		return NULL; // -1
	}

	public long getLongValue(string name)
	{

		for (int i = 0; i < prefs.Length; i++)
		{
			if (prefs[i].name.Equals(name)) {
				return ObscuredPrefs.GetLong(prefs[i].name);
			}
		}
		
		for (int i = 0; i < numOfCharacter; i++)
		{
			if (name.Equals(CHARACTER_PREF_NAME+i)) {
				// Character flags are read as ints even here.
				return ObscuredPrefs.GetInt(CHARACTER_PREF_NAME+i);
			}
		}

		return NULL; // -1
	}

	public float getFloatValue(string name)
	{

		for (int i = 0; i < prefsFloat.Length; i++)
		{
			if (prefsFloat[i].name.Equals(name)) {
				return ObscuredPrefs.GetFloat(prefsFloat[i].name);
			}
		}

		// Only registered float keys are found; anything else returns -1f.
		return NULL; // -1
	}
	#endregion

	#region Set, Add, Subtract 
	public void setIntValue(string name, int intValue)
	{
		ObscuredPrefs.SetInt(name, intValue);
	}

	public void setLongValue(string name, long longValue)
	{
		ObscuredPrefs.SetLong(name, longValue);
	}

	public void setFloatValue(string name, float floatValue)
	{
		ObscuredPrefs.SetFloat(name, floatValue);
	}

	public void addIntValue(string name, int addtionValue)
	{
		// For an unregistered name this stores -1 plus the amount, for example 4 after adding 5,
		// yet later reads still return -1.
		setIntValue(name, getIntValue(name) + addtionValue);
	}
	
	public void addLongValue(string name, long addtionValue)
	{
		setLongValue(name, getLongValue(name) + addtionValue);
	}

	public void subtractIntValue(string name, int subtractionValue)
	{
		setIntValue(name, getIntValue(name) - subtractionValue);
	}
	
	public void subtractLongValue(string name, long subtractionValue)
	{
		setLongValue(name, getLongValue(name) - subtractionValue);
	}
	#endregion 
}
