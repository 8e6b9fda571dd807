/*
 * Keeps the character list and three tier colors on a component that the first Awake stores in a
 * static property for global access. Later instances leave the property unchanged.
 */
using UnityEngine;

public class CharacterData : MonoBehaviour 
{
    public Character[] infos;
    public static CharacterData instance
    {
        get; set;
    }
    public const string NORMAL = "NORMAL";
    public const string UNIQUE = "UNIQUE";
    public const string LEGEND = "LEGEND";

    public Color normal = new Color(1f, 1f, 1f);
    public Color unique = new Color(1f, 0.76f, 0f);
    public Color legend = new Color(1f, 0f, 0.22f);
  
    void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<CharacterData>();
        }
    }
}
