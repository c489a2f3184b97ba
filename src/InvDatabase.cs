using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of item templates. Every database in the scene is listed in InvDatabase.list.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Database")]
public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>
	/// The databases of the current scene; those of an unloaded scene drop out.
	/// </summary>

	static public List<InvDatabase> list { get { mList.RemoveAll(db => !db); return mList; } }

	void OnEnable () { if (!mList.Contains(this)) mList.Add(this); }

	/// <summary>
	/// The item template with the given ID, or null when no database holds one.
	/// </summary>

	static public InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id == id) return item;
		return null;
	}
}
