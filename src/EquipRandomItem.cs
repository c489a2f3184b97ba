/*
 * On click, equips a random base item from the first database list onto the assigned equipment,
 * with a random quality and level. Nothing happens if there is no equipment or the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simple script that will attempt to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// The list index is used as the item ID.
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
