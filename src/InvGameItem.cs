/// <summary>
/// An item as owned: its template together with its own quality and level.
/// </summary>

[System.Serializable]
public class InvGameItem
{
	/// <summary>
	/// The twelve grades, from 0 to 11.
	/// </summary>

	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
	}

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	public InvBaseItem baseItem { get { return mBaseItem; } }
	public string name { get { return (mBaseItem != null) ? mBaseItem.name : null; } }
}
