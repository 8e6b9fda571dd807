/// <summary>
/// A single value, Character, which is 0 as the enum's first member.
/// </summary>
public enum CharacterType {
	Character
}
