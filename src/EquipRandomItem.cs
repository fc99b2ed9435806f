/*
 * On click, picks a random entry from the first database's item list, gives it a random quality
 * and a level within the item's range, and equips it on the assigned equipment.
 */
using UnityEngine;

/// <summary>
/// Example script demonstrating how to equip items at runtime.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
	  	if (equipment == null) return;
		// Only the first database in the list is drawn from.
		System.Collections.Generic.List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Random.Range with int arguments excludes the upper bound, so quality never takes the
		// _LastDoNotUse marker value.
		int qMax = (int)InvGameItem.Quality._LastDoNotUse;

        int id = UnityEngine.Random.Range(0, items.Count);
		InvBaseItem baseItem = items[id];
		InvGameItem item = new InvGameItem(id, baseItem);
		item.quality = (InvGameItem.Quality)UnityEngine.Random.Range(0, qMax);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
