using UnityEngine;

/// <summary>
/// This script should be applied to a UIItemSlot-derived class. It inherits from it and monitors the inventory.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// With no storage assigned the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// With no storage the item is handed back unchanged, so nothing is lost.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
