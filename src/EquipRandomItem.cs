using UnityEngine;

/// <summary>
/// Attach this script to any button in order to be able to equip a random item from the inventory each time it's clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database in the list is drawn from. An empty item list leaves the
		// equipment unchanged.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int randomIndex = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem baseItem = items[randomIndex];

		// The list index serves as the item id here.
		InvGameItem itemOfRandomQuality = new InvGameItem(randomIndex, baseItem);
		// The integer Random.Range excludes its maximum, so quality is 0 to 11.
		itemOfRandomQuality.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, maxQuality);
		itemOfRandomQuality.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(itemOfRandomQuality);
	}
}
