/*
 * Serializable data record pairing a character's display name and sprite with its CharacterType.
 */
using UnityEngine;

[System.Serializable]
public class Character 
{
    public string characterName;
    public Sprite sprite;
    public CharacterType type;
}
