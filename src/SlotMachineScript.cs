/*
 * Builds a single-row strip of slot items under an NGUI grid and spins it by scrolling the scroll
 * view each frame with a decaying speed. setTheSpinner fills the grid, optionally after shuffling
 * coinsValue, and setTheNeededItemNo cycles a target index kept in the input button's tag.
 * startTheSlotMachine arms Update, which slows the scroll and, when a target is set, keeps nudging
 * the strip until that item stops under the reference x1. The landing item is then bounced with
 * two scale tweens held in the two-slot tweenScale array, and the spin button is re-enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class SlotMachineScript : MonoBehaviour
{
	public int noofitems;
	public string[] coinsValue;
	public bool isShuffle;
	public float speed;
	public int multipleOfnoofitemsToDisplay = 1;
	public GameObject prefabSlotItem;
	public UIScrollView scrollViewSlot;
	public UIGrid uiGridSlot;
	/// <summary>
	/// -1 means no target; 0 to noofitems-1 selects an index into coinsValue.
	/// </summary>
	public int neededItemNo = -1;
	/// <summary>
	/// Update does nothing unless both startNow and findResult are true; startTheSlotMachine sets
	/// both and showing a result clears both.
	/// </summary>
	bool startNow;
	UIPanel uiPanelScrollview;
	Vector3 fromScale = new Vector3 (0, 0, 0);
	Vector3 toScale = new Vector3 (1, 1, 1);
	/// <summary>
	/// Keeps the configured speed as the base for each spin and as the divisor of the per-frame
	/// decay.
	/// </summary>
	float tempSpeed;
	TweenScale[] tweenScale;
	int totalItemsToLoop;
	float eachItemWidth;
	public UIButton spinButton;
	public GameObject inputButton;
	List<Transform> list;
	bool findResult;

	void Awake ()
	{
		setTheSpinner ();
		// Two slots hold the shrink tween and the grow tween that are started together on the
		// result item.
		tweenScale = new TweenScale[2];
	}

	public void setTheSpinner ()
	{
		if (isShuffle) {
			shuffleTheContent ();
		}
		// The tag stores the selection index, with noofitems meaning none, so setTheNeededItemNo
		// can cycle through noofitems+1 states.
		if (neededItemNo == -1) {
			inputButton.tag = "" + noofitems;
		} else {
			inputButton.tag = "" + neededItemNo;
		}

		if (neededItemNo > -1) {
			inputButton.GetComponentInChildren<UILabel> ().text = coinsValue [neededItemNo];
		} else {
			inputButton.GetComponentInChildren<UILabel> ().text = "0";
		}

		// For example, noofitems 5 and multiple 3 gives 15 children; child a shows sprite
		// spinItem(a%5) and coinsValue[a%5], and its tag holds a.
		totalItemsToLoop = noofitems * multipleOfnoofitemsToDisplay;
		uiPanelScrollview = scrollViewSlot.GetComponent<UIPanel> ();
		uiGridSlot.maxPerLine = totalItemsToLoop;
		tempSpeed = speed;
		eachItemWidth = uiGridSlot.cellWidth;
		for (byte a = 0; a < totalItemsToLoop; a++) {
			GameObject newItem = NGUITools.AddChild (uiGridSlot.gameObject, prefabSlotItem);
			UISprite itemsprite = newItem.GetComponentInChildren<UISprite> ();
			itemsprite.spriteName = "spinItem" + (a % noofitems);
			UILabel label = newItem.GetComponentInChildren<UILabel> ();
			label.text = coinsValue [a % noofitems];
			newItem.name = "slotItem " + a;
			newItem.tag = "" + a;
			newItem.SetActive (true);
		}
		startNow = false;
	}
	//shuffling coinsValue by fisher-yates-shuffle
	public void shuffleTheContent ()
	{
		int itemAtIndex = 0;
		int index = noofitems;
		for (byte i = 0; i < noofitems; i++) {
			// Picks from the unshuffled prefix [0, index) and swaps the pick into the prefix's
			// last slot, so the prefix shrinks by one each pass.
			itemAtIndex = Random.Range (0, index);
			string temp = coinsValue [index - 1];
			coinsValue [index - 1] = coinsValue [itemAtIndex];
			coinsValue [itemAtIndex] = temp;
			index--;
		}
	}

	public void setTheNeededItemNo ()
	{
		// With noofitems 4 the tag goes 0,1,2,3,4,0 and so on, and 4 becomes -1 (no target, label
		// "0").
		int itemNo = ((int.Parse (inputButton.tag) + 1) % (noofitems + 1));
		inputButton.tag = "" + itemNo;
		if (itemNo == noofitems) {
			itemNo = -1;
		}

		if (itemNo > -1) {
			inputButton.GetComponentInChildren<UILabel> ().text = coinsValue [itemNo];
		} else {
			inputButton.GetComponentInChildren<UILabel> ().text = "0";
		}
		neededItemNo = itemNo;
	}

	float difference;
	float x1;
	float x2;
	
	/// <summary>
	/// Returns the tag of the first active child whose span (x2, x2+eachItemWidth) strictly
	/// contains x1, or -1 if none does. It also refreshes list, which Update indexes with the
	/// returned value.
	/// </summary>
	int getTheCurrentItem ()
	{
		list = null;
		list = uiGridSlot.GetChildList ();
		
		for (byte a = 0; a < list.Count; a++) {
			if (list [a].gameObject.activeSelf) {
				x2 = uiPanelScrollview.clipOffset.x - list [a].localPosition.x - eachItemWidth / 2;
				
				if (x2 < x1 && (x2 + eachItemWidth) > x1) {
					return int.Parse (uiGridSlot.GetChild (a).tag);
				}
			}
		}
		
		return -1;
	}
	public void enableTheSpinButton ()
	{
		spinButton.SetState (UIButtonColor.State.Normal, true);
		spinButton.gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// The collider is switched off too, so the disabled button also ignores clicks.
	/// </summary>
	public void disableTheSpinButton ()
	{
		spinButton.SetState (UIButtonColor.State.Disabled, true);
		spinButton.gameObject.GetComponent<BoxCollider> ().enabled = false;
	}
	void Update ()
	{
		if (startNow && findResult) {
			if (speed > 0.0255) {
				// Below 0.6071059 with a target set, a non-target item under x1 gets a fixed push
				// and speed is reset to 0.0255 times a random 4 to 17, so the strip keeps bouncing
				// until the target arrives. If no item covers x1, nothing scrolls that frame.
				if (speed < 0.6071059 && neededItemNo > -1) {
					int preResult = getTheCurrentItem ();
					if (preResult > -1) {
						if ((int.Parse (uiGridSlot.GetChild (preResult).tag) % noofitems) != neededItemNo) {
							
							scrollViewSlot.Scroll (0.018213177f);
							speed = speed - speed / tempSpeed;
							int bounceRandomeValue = Random.Range (4, 18);
							speed = 0.0255f * bounceRandomeValue;
						} else {
							scrollViewSlot.Scroll (0.04f * speed);
							speed = speed - speed / tempSpeed;
							
						}
					}
				} else {
					// Subtracting speed/tempSpeed multiplies speed by (1 - 1/tempSpeed); for
					// example, tempSpeed 10 removes a tenth per frame.
					scrollViewSlot.Scroll (0.05f * speed);
					speed = speed - speed / tempSpeed;
				}
			} else {
				if (findResult) {
					Debug.Log ("neededItemNo:" + neededItemNo);
					int finalresult = getTheCurrentItem ();
					// Once stopped, the item is accepted only if x1 lies more than 5 units from
					// both edges of its cell; otherwise small scrolls keep moving it.
					if (finalresult > -1) {
						if (neededItemNo > -1) {
							if ((int.Parse (uiGridSlot.GetChild (finalresult).tag) % noofitems) == neededItemNo) {
								
								x2 = uiPanelScrollview.clipOffset.x - list [finalresult].localPosition.x - eachItemWidth / 2;
								
								if (((x1 - x2) > 5) && Mathf.Abs (x1 - (x2 + eachItemWidth)) > 5) {
									
									// Shrinks the item to zero, then after the 0.8 delay grows it
									// back, filling both tween slots.
									playTheAnimationByScale (uiGridSlot.GetChild (finalresult).gameObject, toScale, fromScale, 0.8f, UITweener.Method.BounceIn, UITweener.Style.Once, 0);
									playTheAnimationByScale (uiGridSlot.GetChild (finalresult).gameObject, fromScale, toScale, 0.8f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.8f);
									Debug.Log ("Result:" + uiGridSlot.GetChild (finalresult).tag);
									
									findResult = false;
									startNow = false;
									enableTheSpinButton ();
								} else {
									Debug.Log ("====adjusting gap 1===============");
									scrollViewSlot.Scroll (0.002f);
								}
							} else {
								scrollViewSlot.Scroll (0.003f);
							}
							
						} else {
                            // With no target, whichever item stops under x1 is the result, under
                            // the same edge margin.
                            x2 = uiPanelScrollview.clipOffset.x - list[finalresult].localPosition.x - eachItemWidth / 2;
							
							if (((x1 - x2) > 5) && Mathf.Abs (x1 - (x2 + eachItemWidth)) > 5) {
								
								playTheAnimationByScale (uiGridSlot.GetChild (finalresult).gameObject, toScale, fromScale, 0.8f, UITweener.Method.BounceIn, UITweener.Style.Once, 0);
								playTheAnimationByScale (uiGridSlot.GetChild (finalresult).gameObject, fromScale, toScale, 0.8f, UITweener.Method.BounceIn, UITweener.Style.Once, 0.8f);
								
								Debug.Log ("Result:" + uiGridSlot.GetChild (finalresult).tag);
								findResult = false;
								startNow = false;
								enableTheSpinButton ();
							} else {
								Debug.Log ("====adjusting gap 2===============");
								scrollViewSlot.Scroll (0.002f);
							}
						}
					}
				}
			}
		}
	}
	
	public void startTheSlotMachine ()
	{
		if (!startNow) {
			// A random extra of 0 to 100 varies where each spin stops, and the startNow guard
			// ignores presses while a spin is running.
			speed = tempSpeed + Random.Range (0f, 100f);
			startNow = true;
			findResult = true;
			disableTheSpinButton ();
		}
	}
	
	public void reset ()
	{
		// Destroys any tweens still alive and frees their slots.
		for (int index = 0; index < tweenScale.Length; index++) {
			if (tweenScale [index] != null) {
				NGUITools.Destroy (tweenScale [index]);
				tweenScale [index] = null;
			}
		}
	}
	
	public void playTheAnimationByScale (GameObject obj, Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method, UITweener.Style style, float delay)
	{
		// Uses the first empty slot, and if both are busy nothing is played. The loop breaks right
		// after filling a slot, so index is unchanged and the finish callback frees that same
		// slot.
		for (int index = 0; index < tweenScale.Length; index++) {
			if (tweenScale [index] == null) {
				tweenScale [index] = obj.AddComponent<TweenScale> ();
				tweenScale [index].from = fromPosition;
				tweenScale [index].to = toPosition;
				tweenScale [index].style = style;
				tweenScale [index].method = method;
				tweenScale [index].duration = duration;
				tweenScale [index].delay = delay;
				tweenScale [index].AddOnFinished (() => {
					NGUITools.Destroy (tweenScale [index]);
					tweenScale [index] = null;
				});
				tweenScale [index].PlayForward ();
				break;
			}
		}
	}
}
