/*
 * Destroys its game object unless CONTROLLER.STORE equals platform, then asks uiTable to
 * reposition at Start and again 1.5 seconds later.
 */
using UnityEngine;

public class CheckThisWithPlatform : MonoBehaviour
{
	public string platform;

	public UITable uiTable;

	private void Start()
	{
		if (!CONTROLLER.STORE.Equals(this.platform))
		{
			UnityEngine.Object.DestroyObject(base.gameObject);
		}
		if (this.uiTable != null)
		{
			this.uiTable.repositionNow = true;
		}
		base.Invoke("repositionNow", 1.5f);
	}

	private void repositionNow()
	{
		if (this.uiTable != null)
		{
			this.uiTable.repositionNow = true;
		}
	}
}
