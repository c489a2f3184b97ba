using UnityEngine;

/// <summary>
/// Base of the equipment and storage slots: shows the observed item and swaps it with the item in hand.
/// </summary>

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;

	static InvGameItem mDraggedItem;

	abstract protected InvGameItem observedItem { get; }

	/// <summary>
	/// Put the item in the slot and return what was there.
	/// </summary>

	abstract protected InvGameItem Replace (InvGameItem item);

	/// <summary>
	/// A click puts the item in hand into the slot and takes up what the slot held.
	/// </summary>

	void OnClick ()
	{
		mDraggedItem = Replace(mDraggedItem);
	}

	void Update ()
	{
		if (label != null)
		{
			InvGameItem item = observedItem;
			label.text = (item != null) ? item.name : "";
		}
	}
}
