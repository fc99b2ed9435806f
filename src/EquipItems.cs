using UnityEngine;

/// <summary>
/// Example script showing how items can be added to the inventory programmatically.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// Contents of the shopping cart.
	/// </summary>

	public int[] itemIDs;

	/// <summary>
	/// Equips each listed ID with a random quality and level, adding InvEquipment if it is missing,
	/// and then removes this component. Unknown IDs log a warning and are skipped.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			int qMax = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					// The integer Random.Range excludes the upper bound, so _LastDoNotUse itself
					// is never chosen.
					item.quality = (InvGameItem.Quality)Random.Range(0, qMax);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// This script is only used for testing and thus can be removed once the player gets something to play with
		Destroy(this);
	}
}
