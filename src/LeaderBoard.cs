using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Leaderboard page. The daily, weekly and monthly boards come from the game server
/// ("GetLeaderboard", duration 0, 1 or 2: rank, name and XP of the best players); the GameOn contest boards are filled by MainMenuUI,
/// which uses the holder, prefabs and headers kept here. Every row added to the holder goes into
/// _tempStoreObjectToDestroy so _clearScroll can remove it.
/// </summary>
public class LeaderBoard : MonoBehaviour
{
	public static LeaderBoard instance;

	public GameObject daily, weekly, monthly;
	public GameObject backButton;
	public GameObject leaderBoardHeader, leaderBoardHeaderGameon;
	public GameObject myrankContainer;
	public GameObject GameOnLeaderBoardTab, GameOnLeaderBoardWinner;
	public GameObject gps_leaderBoard;
	public GameObject LoadingScreenObject;
	public UILabel ErrorNotificationText;
	public UILabel gameOnDuration;
	public UIScrollView leaderBoardScroll;
	public UITable Holder;
	public RankList MyRankList;
	public GameObject PopulateContentList;
	public GameObject PopulateContentListGameonHeader;
	public GameObject PopulateContentListGameonHeaderList;

	public bool gameonLeaderBoardIndex;
	public JSONNode _Rank, _Name, _Count;
	public List<GameObject> _tempStoreObjectToDestroy = new List<GameObject>();
	public List<GameObject> _tempStoreObjectToDestroy_1 = new List<GameObject>();

	// 0 daily, 1 weekly, 2 monthly.
	public int selectedDuration;
	int requestNo;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Opens the page on the daily board (landing page tag 10).
	/// </summary>
	public void showTheContent()
	{
		gameonLeaderBoardIndex = false;
		gps_leaderBoard.SetActive(CONTROLLER.signedBy == 0 && GoogleRealTime.isSigned);
		LoadTheBoard(0);
	}

	/// <summary>
	/// Daily, weekly and monthly tab buttons; the tag is the duration (0, 1, 2).
	/// </summary>
	public void TabSelected()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		LoadTheBoard(int.Parse(UICamera.selectedObject.tag));
	}

	public void LoadTheBoard(int duration)
	{
		selectedDuration = duration;
		_clearScroll();
		if (!MainMenuUI.instance.checkTheInternet())
		{
			ErrorNotificationText.text = "Please check your Internet connection.";
			MyRankList.displayList("----", "----", "----------");
			return;
		}
		if (!GoogleRealTime.isSigned)
		{
			ErrorNotificationText.text = "Sign in to access these features!";
			MyRankList.displayList("----", "----", "----------");
			return;
		}
		LoadingScreenObject.SetActive(true);
		StartCoroutine(LeaderBoardRequest(duration, requestNo));
	}

	IEnumerator LeaderBoardRequest(int duration, int request)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "GetLeaderboard");
		form.AddField("userid", CONTROLLER.solviraUserID);
		form.AddField("duration", duration);
		WWW download = new WWW("https://game-api.example/minicarrom2/unity/unity.php", form);
		yield return download;
		// The list was cleared while this request ran (another tab, a contest board, back): the
		// answer is dropped.
		if (request != requestNo)
		{
			yield break;
		}
		LoadingScreenObject.SetActive(false);
		if (!string.IsNullOrEmpty(download.error))
		{
			ErrorNotificationText.text = "Oops Server Down...";
			MyRankList.displayList("----", "----", "----------");
			yield break;
		}
		JSONNode node = JSONNode.Parse(download.text)["GetLeaderboard"];
		int count = node["list"].Count;
		if (node["status"].AsInt != 1 || count == 0)
		{
			ErrorNotificationText.text = "No data available";
			MyRankList.displayList("----", "----", "----------");
			yield break;
		}
		ErrorNotificationText.text = string.Empty;
		MyRankList.displayList("----", "----", "----------");
		UIScrollView scroll = Holder.GetComponentInParent<UIScrollView>();
		for (int i = 0; i < count; i++)
		{
			JSONNode entry = node["list"][i];
			GameObject row = NGUITools.AddChild(Holder.gameObject, PopulateContentList);
			AnchorPrefab(row, scroll, 0f, 1f);
			_Rank = entry["rank"];
			_Name = entry["name"];
			_Count = entry["xp"];
			row.GetComponent<RankList>().displayList(_Rank, _Name, _Count);
			_tempStoreObjectToDestroy.Add(row);
			// The player's own line repeats its row of the list.
			if ((string)entry["id"] == CONTROLLER.solviraUserID)
			{
				MyRankList.displayList(_Rank, _Name, _Count);
			}
		}
		leaderBoardScroll.ResetPosition();
		yield return null;
		Holder.repositionNow = true;
	}

	/// <summary>
	/// Hooks a new row up to the list: dragging the row scrolls the list, and the row's widget
	/// spans the part of the scroll view's width between the relative edges left and right (0..1).
	/// </summary>
	public void AnchorPrefab(GameObject row, UIScrollView scroll, float left, float right)
	{
		if (row == null || scroll == null)
		{
			return;
		}
		foreach (UIDragScrollView drag in row.GetComponentsInChildren<UIDragScrollView>(true))
		{
			drag.scrollView = scroll;
		}
		UIWidget widget = row.GetComponent<UIWidget>();
		if (widget != null && scroll.panel != null)
		{
			widget.width = Mathf.RoundToInt(scroll.panel.GetViewSize().x * (right - left));
		}
	}

	/// <summary>
	/// Removes every row added to the holder and the error text; a daily/weekly/monthly request
	/// still running will not fill the list any more.
	/// </summary>
	public void _clearScroll()
	{
		requestNo++;
		foreach (GameObject row in _tempStoreObjectToDestroy)
		{
			if (row != null)
			{
				NGUITools.Destroy(row);
			}
		}
		foreach (GameObject row in _tempStoreObjectToDestroy_1)
		{
			if (row != null)
			{
				NGUITools.Destroy(row);
			}
		}
		_tempStoreObjectToDestroy.Clear();
		_tempStoreObjectToDestroy_1.Clear();
		ErrorNotificationText.text = string.Empty;
		Holder.repositionNow = true;
	}

	/// <summary>
	/// Back button and Android back. From a contest board the player returns to where it was
	/// opened (MainMenuUI.gameOnleaerBoardIndex: 1 contest home page, 2 result screen); otherwise
	/// to the landing page.
	/// </summary>
	public void BackSelected()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		_clearScroll();
		LoadingScreenObject.SetActive(false);
		MainMenuUI menu = MainMenuUI.instance;
		if (CONTROLLER.isFromGameOn || GameOnLeaderBoardTab.activeSelf || GameOnLeaderBoardWinner.activeSelf)
		{
			gameonLeaderBoardIndex = false;
			menu.obj_LeaderBoardPage.SetActive(false);
			if (menu.gameOnleaerBoardIndex == 2)
			{
				menu.obj_Result.SetActive(true);
			}
			else if (menu.gameOnleaerBoardIndex == 1 || CONTROLLER.isFromGameOn)
			{
				menu.gameOnHomepage.SetActive(true);
			}
			else
			{
				menu.goToHome();
			}
			menu.gameOnleaerBoardIndex = 0;
			return;
		}
		menu.goToHome();
	}
}
