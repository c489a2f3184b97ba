using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A fixed number of places for items, such as a bag.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Item Storage")]
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem (int slot) { return (slot < mItems.Count) ? mItems[slot] : null; }

	/// <summary>
	/// Put the item in the place and return what was there. Outside the places the item is handed back.
	/// </summary>

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}
