using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items a character has equipped, one per slot, shown at its attachment points.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equipment")]
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>
	/// Equip the item in its template's slot, returning what the slot held.
	/// </summary>

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>
	/// Put the item (or nothing) in the slot and return what it held. An item meant for another
	/// slot is handed back unchanged.
	/// </summary>

	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || (baseItem != null && baseItem.slot != slot)) return item;

		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;

		foreach (InvAttachmentPoint ip in GetComponentsInChildren<InvAttachmentPoint>())
			if (ip.slot == slot) ip.Attach((baseItem != null) ? baseItem.attachment : null);
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}
}
