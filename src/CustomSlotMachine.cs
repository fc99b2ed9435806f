/*
 * Places the first three items in a row 200 units apart, starting at x = 100 - Screen.width/2; for
 * a width of 1080 that gives -440, -240 and -40.
 */
using UnityEngine;

public class CustomSlotMachine : MonoBehaviour
{
	public UIRoot root;

	public GameObject[] items;

	public GameObject temp;

	private string pos;

	private void Start()
	{
		int num = -(Screen.width / 2) + 100;
		this.items[0].transform.localPosition = new Vector3((float)num, 0f, 0f);
		this.items[1].transform.localPosition = new Vector3((float)(num + 200), 0f, 0f);
		this.items[2].transform.localPosition = new Vector3((float)(num + 400), 0f, 0f);
	}

	private void Update()
	{
	}
}
