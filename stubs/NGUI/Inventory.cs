// Stand-in for NGUI's example inventory scripts (InvDatabase, InvBaseItem, InvGameItem, InvEquipment) used by EquipItems/EquipRandomItem.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item template: where it is worn and the level range of the items made from it.</summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Hands, Feet, Trinket, _LastDoNotUse }

	public int id16;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

/// <summary>One made item: a template with a quality and a level.</summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Superior, Epic, Legendary, _LastDoNotUse }

	[SerializeField] int mBaseItemID;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;
	[System.NonSerialized] InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	public InvBaseItem baseItem { get { if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID); return mBaseItem; } }
}

/// <summary>A database of item templates; an item's 32-bit id is (databaseID &lt;&lt; 16) | id16.</summary>
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>Every enabled database.</summary>
	public static InvDatabase[] list { get { return mList.ToArray(); } }

	void OnEnable() { if (!mList.Contains(this)) mList.Add(this); }
	void OnDisable() { mList.Remove(this); }

	public static InvBaseItem FindByID(int id32)
	{
		int dbID = (id32 >> 16) & 0xFFFF, id16 = id32 & 0xFFFF;
		foreach (InvDatabase db in mList)
			if (db.databaseID == dbID)
				foreach (InvBaseItem item in db.items)
					if (item.id16 == id16) return item;
		return null;
	}
}

/// <summary>What a character wears: one item per slot.</summary>
public class InvEquipment : MonoBehaviour
{
	[SerializeField] InvGameItem[] mItems;

	/// <summary>Puts the item in its template's slot and returns the item it replaced (the item itself if it has no slot).</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null || item.baseItem.slot == InvBaseItem.Slot.None) return item;
		if (mItems == null || mItems.Length == 0) mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];
		int i = (int)item.baseItem.slot - 1;
		InvGameItem prev = mItems[i];
		mItems[i] = item;
		return prev;
	}
}
