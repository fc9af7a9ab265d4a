using UnityEngine;

/// <summary>
/// Simple script showing how easy it is to create custom equipment slots that can link to any actual InvEquipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
    public InvBaseItem.Slot slot;

	// Returns the item this slot is linked to.
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// With no equipment linked, the item is handed back unchanged, so nothing is swapped into the
	/// slot.
	/// </summary>
	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
