using UnityEngine;

/// <summary>
/// Storage slot is able to interact with a storage system, such as UIItemStorage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// With no storage linked, the slot observes nothing and shows as empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage, the item is returned as it came, so a drop does nothing.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
