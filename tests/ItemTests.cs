/*
 * Loads the Items scene and lets a frame pass, then reads the models under each attachment point
 * and the slot labels. The tests cover equipping on start, the random-item button, and swapping
 * items between bag and equipment slots by clicking.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The inventory example scripts on the Items scene.
public class ItemTests : Play
{
	/// <summary>
	/// Collect lists the point's own Transform first, so Skip(1) leaves only what hangs under it,
	/// joined by commas; an empty point gives an empty string.
	/// </summary>
	static string Model (string point) { return string.Join (",", Find (point).GetComponentsInChildren<Transform> ().Skip (1).Select (t => t.name)); }

	/// <summary>
	/// The order matches the expected arrays below, and appending Point to a slot gives its
	/// attachment point, as in WeaponPoint.
	/// </summary>
	static InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body };

	[Fact]
	public void EquipItemsEquipsItsKnownIdsWarnsForUnknownOnesAndRemovesItself ()
	{
		Do ("load Items", "wait 0.02");
		Assert.Equal (new [] { "SwordModel(Clone)", "", "ArmorModel(Clone)" }, slots.Select (s => Model (s + "Point")));
		Assert.Contains ("Can't resolve the item ID of 99", printed.ToString ());
		Assert.Null (InvDatabase.FindByID (99));
		Assert.Null (Get<EquipItems> ("Character"));
		InvGameItem sword = Get<InvEquipment> ("Character").GetItem (InvBaseItem.Slot.Weapon);
		Assert.InRange (sword.itemLevel, 1, 50);
	}

	[Fact]
	public void EquipRandomItemEquipsAnItemOfTheFirstDatabase ()
	{
		Do ("load Items", "wait 0.02");
		InvEquipment equipment = Get<InvEquipment> ("Character");
		InvGameItem[] before = slots.Select (equipment.GetItem).ToArray ();
		Do ("click RandomItem");
		// Single fails unless exactly one slot now holds an item it did not hold before the click.
		InvGameItem item = slots.Select (equipment.GetItem).Except (before).Single ();
		Assert.Contains (item.baseItem, InvDatabase.list [0].items);
	}

	[Fact]
	public void AttachmentPointShowsTheEquippedModelReplacesItAndRemovesIt ()
	{
		Do ("load Items", "wait 0.02", "click BagSlot0", "click WeaponSlot");
		Assert.Equal ("AxeModel(Clone)", Model ("WeaponPoint"));
		Do ("click BagSlot0", "click WeaponSlot");
		Assert.Equal ("", Model ("WeaponPoint"));
		// No assertion follows, so this line passes as long as clicking the empty third bag slot
		// throws nothing.
		Do ("click BagSlot2");
	}

	[Fact]
	public void SlotsShowTheirItemsAndSwapThemWithTheItemInHand ()
	{
		Do ("load Items", "wait 0.02");
		Assert.Equal (new [] { "Axe", "Buckler", "", "Sword", "", "Armor" }, new [] { "BagSlot0", "BagSlot1", "BagSlot2", "WeaponSlot", "ShieldSlot", "BodySlot" }.Select (Text));
		Do ("click BagSlot0", "click WeaponSlot", "click ShieldSlot", "click BagSlot0", "wait 0.02");
		Assert.Equal (new [] { "Sword", "Axe", "" }, new [] { "BagSlot0", "WeaponSlot", "ShieldSlot" }.Select (Text));
	}
}
