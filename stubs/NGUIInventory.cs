// Stand-in for NGUI's inventory example classes (not NGUI): item kinds and items, the item database,
// equipment that attaches item models, slots that swap items by clicks, and item storage.
using System;
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public string name;
	public Slot slot;
	public int minItemLevel = 1, maxItemLevel = 1;
	// The model that attachment points show while the item is equipped.
	public GameObject model;
}

public class InvGameItem
{
	public enum Quality { Quality0, Quality1, Quality2, Quality3, Quality4, Quality5, Quality6, Quality7, Quality8, Quality9, Quality10, Quality11 }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem item)
	{
		this.id = id;
		baseItem = item;
	}
}

public class InvDatabase : MonoBehaviour
{
	// The databases in the scene.
	public static List<InvDatabase> list = new List<InvDatabase> ();
	public List<InvBaseItem> items = new List<InvBaseItem> ();

	void Awake ()
	{
		list.RemoveAll (db => !db);
		list.Add (this);
	}

	// An id is the item's index in its database's list.
	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list) {
			if (db && id >= 0 && id < db.items.Count) {
				return db.items [id];
			}
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] _items = new InvGameItem[Enum.GetValues (typeof (InvBaseItem.Slot)).Length];

	public void Equip (InvGameItem item) { Replace (item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot) { return _items [(int)slot]; }

	// Puts the item in the slot and returns the one taken out; an item of another slot comes back.
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) {
			return item;
		}
		InvGameItem old = _items [(int)slot];
		_items [(int)slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint> ()) {
			if (point.slot == slot) {
				point.Attach (item != null ? item.baseItem.model : null);
			}
		}
		return old;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The item the pointer carries from slot to slot.
	public static InvGameItem held;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		if (held != null || observedItem != null) {
			held = Replace (held);
		}
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	InvGameItem[] _items;

	InvGameItem[] items { get { return _items ?? (_items = new InvGameItem[maxItemCount]); } }

	public InvGameItem GetItem (int slot) { return slot < items.Length ? items [slot] : null; }

	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot >= items.Length) {
			return item;
		}
		InvGameItem old = items [slot];
		items [slot] = item;
		return old;
	}
}
