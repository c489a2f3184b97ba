using UnityEngine;

/// <summary>
/// Inventory item template: what every item made from it shares.
/// </summary>

[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
	}

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// Model shown at the character's attachment point when the item is equipped.
	/// </summary>

	public GameObject attachment;
}
