using UnityEngine;

/// <summary>
/// Attach it to some game object within your scene, and it will equip its attached inventory with the specified item when the game starts.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equip = GetComponent<InvEquipment>();
			// Adds an equipment component if the object has none, so the IDs always have somewhere
			// to go.
			if (equip == null) equip = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

				if (item != null)
				{
					InvGameItem gi = new InvGameItem(id, item);
					// The integer Random.Range excludes its maximum, so quality is 0 to 11.
					gi.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, maxQuality);
					gi.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
					equip.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Runs once. Only this component is removed; the equipped items stay.
		Destroy(this);
	}
}
