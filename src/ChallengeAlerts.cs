/*
 * Handles the alert panel as a whole. removeAllalert asks the game server to remove all of the
 * user's alerts and, on success, destroys every row listed in MainMenuUI.alertGridItems.
 * hideChallengeAlerts closes the panel and resets home-screen state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChallengeAlerts : MonoBehaviour
{
	public UILabel Popup;

	public static ChallengeAlerts instance;

	private void Start()
	{
		ChallengeAlerts.instance = this;
	}

	private void Update()
	{
	}

	public void removeAllalert()
	{
		base.StartCoroutine(this.removeallAlerts());
	}

	private IEnumerator errorPopup()
	{
		yield return new WaitForSeconds(1f);
		this.Popup.text = string.Empty;
		yield break;
	}

	/// <summary>
	/// Sends removealerts without an alert id. Status 1 resets the empty-list text and the timer
	/// even when alertGridItems is null, and status 0 shows "try again later" for one second.
	/// Errors and other statuses change nothing.
	/// </summary>
	public IEnumerator removeallAlerts()
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "removealerts");
		form.AddField("userid", CONTROLLER.solviraUserID);
		WWW download = new WWW("https://www.gameserver.example/service/unity.php", form);
		yield return download;
		if (string.IsNullOrEmpty(download.error))
		{
			SimpleJSON.JSONNode jNode = SimpleJSON.JSONNode.Parse(download.text);
			int status = jNode["removealerts"]["status"].AsInt;
			if (status == 1)
			{
				if (MainMenuUI.instance.alertGridItems != null)
				{
					using (List<GameObject>.Enumerator enumerator = MainMenuUI.instance.alertGridItems.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							GameObject alertItem = enumerator.Current;
							NGUITools.Destroy(alertItem);
						}
					}
					// Destroying the objects does not shrink the list, so it is cleared here to
					// drop the stale references.
					MainMenuUI.instance.alertGridItems.Clear();
					MainMenuUI.instance.clearAll.SetActive(false);
				}
				MainMenuUI.instance.noAlerts.text = "No Alerts To Show";
				MainMenuUI.instance.timer = 120f;
				MainMenuUI.instance.timerOn1 = false;
				MainMenuUI.instance.objNative.Call("showTheToast", new object[]
				{
					"Clearing... "
				});
			}
			else if (status == 0)
			{
				this.Popup.text = "try again later";
				base.StartCoroutine(this.errorPopup());
			}
		}
		yield break;
	}

	public void hideChallengeAlerts()
	{
		base.gameObject.SetActive(false);
		MainMenuUI.instance.HomeScreenResetVariables();
		UnityEngine.Debug.Log("homescreenresetvariables====4");
	}
}
