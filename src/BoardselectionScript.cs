using System;
using UnityEngine;

/// <summary>
/// Board shop and choice page (MainMenuUI.obj_BoardSelection). Ownership is kept like the
/// strikers' in BuyStriker: PlayerPrefs "BoardMaterial" holds one "index|lock|current" entry per
/// board, each ending in '*' (lock "0" = owned, current "0" = in use); board 0 is free. The board
/// in use is also kept as "BoardIndex". A board unlocked by a rewarded video or offered by the
/// server (googlePlayScript.offerBoardunlockIndex, entries from 1 on) can be played without being
/// owned: it is chosen through tempSelectedBoaerdindex and never saved.
/// Board buttons carry the board index in their tag.
/// </summary>
public class BoardselectionScript : MonoBehaviour
{
	public string[] boardNames = { "Classic", "Wooden", "Marble", "Royal", "Ocean", "Desert", "Forest", "Night" };
	public int[] boardPrices = { 0, 500, 750, 1000, 1500, 2000, 2500, 3000 };
	public Texture2D[] boardTextures = new Texture2D[8];
	// The board's mesh on the game screen.
	public Renderer boardRenderer;

	// Per board: shown when it can be played, its child 0 is the status label.
	public GameObject[] afterUnlocked = new GameObject[8];
	public GameObject[] Lock = new GameObject[8];
	public GameObject[] watchVideoBoard = new GameObject[8];
	public UILabel[] boardPriceText = new UILabel[8];
	public UILabel[] offerExpiryTime = new UILabel[8];
	public UILabel labelTotalCoins;

	public GameObject successfullyPurchasedPopup;
	public UILabel popupBoardName, popupDescription;

	public int selectedBoardIndex;
	public int tempSelectedBoaerdindex = -1;
	int videoBoardIndex = -1;

	void Update()
	{
		string[] offers = MainMenuUI.instance.googlePlayScript.offerBoardunlockIndex;
		if (offers == null || CONTROLLER.boardOfferUnlockExpiryTime == -1)
		{
			return;
		}
		TimeSpan t = MainMenuUI.instance.getTime(CONTROLLER.boardOfferUnlockExpiryTime) - MainMenuUI.instance.getTime(GlobalTimer.instanse.getGameOnCurrentTimeStamp());
		if (t.TotalSeconds <= 0)
		{
			return;
		}
		string left = t.Days > 0 ? string.Format("{0:D2}d:{1:D2}h:{2:D2}m", t.Days, t.Hours, t.Minutes)
			: t.Hours > 0 ? string.Format("{0:D2}h:{1:D2}m:{2:D2}s", t.Hours, t.Minutes, t.Seconds)
			: t.Minutes > 0 ? string.Format("{0:D2}m:{1:D2}s", t.Minutes, t.Seconds)
			: string.Format("{0:D2}s", t.Seconds);
		for (int i = 1; i < offers.Length; i++)
		{
			int board = int.Parse(offers[i]);
			if (board >= 0 && board < BoardCount && !IsOwned(Boards(), board))
			{
				offerExpiryTime[board].text = left;
			}
		}
	}

	int BoardCount { get { return boardNames.Length; } }

	/// <summary>
	/// Opens the page over whatever page is showing.
	/// </summary>
	public void showTheBoardSelection()
	{
		MainMenuUI menu = MainMenuUI.instance;
		if (CONTROLLER.CurrentPage != null)
		{
			CONTROLLER.CurrentPage.SetActive(false);
		}
		menu.obj_LandingPage.SetActive(false);
		CONTROLLER.CurrentPage = menu.obj_BoardSelection;
		menu.obj_BoardSelection.SetActive(true);
		successfullyPurchasedPopup.SetActive(false);
		for (int i = 0; i < offerExpiryTime.Length; i++)
		{
			offerExpiryTime[i].text = string.Empty;
		}
		setTheLastUsedBoard();
	}

	/// <summary>
	/// Next button: the striker page follows the board page.
	/// </summary>
	public void goToStrikerSelection()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		successfullyPurchasedPopup.SetActive(false);
		MainMenuUI.instance.ChangeStrikerScreen();
	}

	public void closeTheBoardSelection()
	{
		successfullyPurchasedPopup.SetActive(false);
		MainMenuUI.instance.obj_BoardSelection.SetActive(false);
	}

	public void closeThePopup()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		successfullyPurchasedPopup.SetActive(false);
	}

	/// <summary>
	/// Back button and Android back: a contest goes back to its home page, online modes to the
	/// mode panel's own back path, anything else to the landing page.
	/// </summary>
	public void goBackFromBoardSelection()
	{
		if (successfullyPurchasedPopup.activeSelf)
		{
			closeThePopup();
			return;
		}
		MainMenuUI menu = MainMenuUI.instance;
		CONTROLLER.temporaryBoardIndex = -1;
		if (CONTROLLER.isFromGameOn)
		{
			closeTheBoardSelection();
			menu.gameOnHomepage.SetActive(true);
			return;
		}
		if (CONTROLLER.singleAndMultiplayerMode == 2)
		{
			menu.closeSIngleOrMultiPlayerPlayPanel();
			closeTheBoardSelection();
			return;
		}
		CONTROLLER.CurrentPage = menu.obj_BoardSelection;
		Singleton<AdIntegrate>.instance.ShowBannerAd();
		menu.goToHome();
		closeTheBoardSelection();
	}

	/// <summary>
	/// Board button. A board that can be played becomes the board in use; a locked one is bought
	/// with coins (online and signed in only).
	/// </summary>
	public void selectTheBoard()
	{
		if (SoundController.instance != null)
		{
			SoundController.instance.playButtonSnd();
		}
		int board = int.Parse(UICamera.selectedObject.tag);
		string[][] boards = Boards();
		if (IsOwned(boards, board))
		{
			UseOwnedBoard(boards, board);
		}
		else if (IsOffered(board) || CONTROLLER.temporaryBoardIndex == board)
		{
			tempSelectedBoaerdindex = board;
			CONTROLLER.tempTemporaryBoardIndex = board;
			setTheBoardInRenderer();
			SetTheStatusOfBoards();
		}
		else if (!MainMenuUI.instance.checkTheInternet())
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
		}
		else if (!GoogleRealTime.isSigned)
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Sign in to access these features!", 0);
		}
		else if (int.Parse(CONTROLLER.coinsValue) >= boardPrices[board])
		{
			PurchaseTheBoard(boards, board);
		}
		else
		{
			MainMenuUI.instance.StorePopup.SetActive(true);
		}
	}

	void PurchaseTheBoard(string[][] boards, int board)
	{
		int price = boardPrices[board];
		boards[board][1] = "0";
		UseOwnedBoard(boards, board);
		CONTROLLER.coinsValue = (int.Parse(CONTROLLER.coinsValue) - price).ToString();
		MainMenuUI.instance.offlineSpendCoins(price);
		MainMenuUI.instance.UpdatePoints();
		labelTotalCoins.text = CONTROLLER.coinsValue;
		if (MainMenuUI.instance.checkTheInternet() && GoogleRealTime.isSigned)
		{
			MainMenuUI.instance.updateBoardsOrStrikers("b", board, PlayerPrefs.GetString("BoardMaterial"));
			AnalyticsController.Instance.LogEvent("BoardPurchase- " + board + " -Board", " Purchased");
		}
		ShowThePopup(board, "You have successfully purchased the board");
	}

	void UseOwnedBoard(string[][] boards, int board)
	{
		for (int i = 0; i < boards.Length; i++)
		{
			boards[i][2] = i == board ? "0" : "1";
		}
		SaveBoards(boards);
		selectedBoardIndex = board;
		tempSelectedBoaerdindex = -1;
		PlayerPrefs.SetInt("BoardIndex", board);
		PlayerPrefs.Save();
		setTheBoardInRenderer();
		SetTheStatusOfBoards();
	}

	/// <summary>
	/// Watch-video button of a locked board (the board index in its tag): the rewarded video
	/// unlocks that board for now (unlockASelectedBoard).
	/// </summary>
	public void purchaseTheBoardTemp()
	{
		if (MainMenuUI.instance.checkTheInternet())
		{
			videoBoardIndex = int.Parse(UICamera.selectedObject.tag);
			CONTROLLER.isFromBoardUnlockREwardedVideo = true;
			MainMenuUI.instance.earnTheCoinsByRewardedVideo();
		}
		else
		{
			MainMenuUI.instance.obj_PopUp.ShowThePopup("Please check your Internet connection.", 0);
		}
	}

	/// <summary>
	/// Reward of the board video: that board is played until the match ends (ResultScreen puts
	/// the player back on board 0).
	/// </summary>
	public void unlockASelectedBoard()
	{
		CONTROLLER.isFromBoardUnlockREwardedVideo = false;
		if (videoBoardIndex < 0 || videoBoardIndex >= BoardCount)
		{
			return;
		}
		CONTROLLER.temporaryBoardIndex = videoBoardIndex;
		CONTROLLER.tempTemporaryBoardIndex = videoBoardIndex;
		tempSelectedBoaerdindex = videoBoardIndex;
		setTheBoardInRenderer();
		SetTheStatusOfBoards();
		ShowThePopup(videoBoardIndex, "You have temporarily unlocked the board");
		videoBoardIndex = -1;
	}

	void ShowThePopup(int board, string text)
	{
		popupBoardName.text = boardNames[board];
		popupDescription.text = text;
		successfullyPurchasedPopup.SetActive(true);
	}

	/// <summary>
	/// Takes the saved board back (board 0 if it is not owned) and redraws the page.
	/// </summary>
	public void setTheLastUsedBoard()
	{
		LoadTheSavedBoard();
		// A temporary board stays chosen only for a play-again of its match.
		if (!CONTROLLER.isFromPlayAgain && tempSelectedBoaerdindex != CONTROLLER.temporaryBoardIndex)
		{
			tempSelectedBoaerdindex = -1;
		}
		setTheBoardInRenderer();
		SetTheStatusOfBoards();
	}

	void LoadTheSavedBoard()
	{
		selectedBoardIndex = PlayerPrefs.GetInt("BoardIndex", 0);
		if (selectedBoardIndex < 0 || selectedBoardIndex >= BoardCount || !IsOwned(Boards(), selectedBoardIndex))
		{
			selectedBoardIndex = 0;
		}
	}

	/// <summary>
	/// Game screen set-up: the board of this match goes on the board mesh, the temporary board if
	/// one is chosen, else the saved board (ResultScreen sets board 0 after a temporary board).
	/// </summary>
	public void setTheLastBoardInGamePlay()
	{
		if (tempSelectedBoaerdindex == -1)
		{
			LoadTheSavedBoard();
		}
		setTheBoardInRenderer();
	}

	/// <summary>
	/// Puts the chosen board's picture on the board mesh: the temporary board if one is chosen,
	/// else the board in use.
	/// </summary>
	public void setTheBoardInRenderer()
	{
		int board = tempSelectedBoaerdindex != -1 ? tempSelectedBoaerdindex : selectedBoardIndex;
		if (board >= 0 && board < boardTextures.Length && boardTextures[board] != null && boardRenderer != null)
		{
			boardRenderer.material.mainTexture = boardTextures[board];
		}
	}

	void SetTheStatusOfBoards()
	{
		string[][] boards = Boards();
		int current = tempSelectedBoaerdindex != -1 ? tempSelectedBoaerdindex : selectedBoardIndex;
		for (int i = 0; i < BoardCount; i++)
		{
			bool owned = IsOwned(boards, i);
			bool playable = owned || IsOffered(i) || CONTROLLER.temporaryBoardIndex == i;
			afterUnlocked[i].SetActive(playable);
			Lock[i].SetActive(!playable);
			watchVideoBoard[i].SetActive(!playable);
			boardPriceText[i].text = boardPrices[i].ToString();
			StatusLabel(i).text = i == current ? "CURRENT BOARD" : owned ? "UNLOCKED" : "TRY NOW";
		}
		labelTotalCoins.text = CONTROLLER.coinsValue;
	}

	UILabel StatusLabel(int board)
	{
		Transform holder = afterUnlocked[board].transform;
		if (holder.childCount == 0)
		{
			GameObject label = new GameObject("status");
			label.transform.parent = holder;
			label.AddComponent<UILabel>();
		}
		return holder.GetChild(0).gameObject.GetComponent<UILabel>();
	}

	bool IsOffered(int board)
	{
		string[] offers = MainMenuUI.instance.googlePlayScript.offerBoardunlockIndex;
		if (offers == null)
		{
			return false;
		}
		for (int i = 1; i < offers.Length; i++)
		{
			if (offers[i] == board.ToString())
			{
				return true;
			}
		}
		return false;
	}

	static bool IsOwned(string[][] boards, int board)
	{
		return board >= 0 && board < boards.Length && boards[board][1] == "0";
	}

	/// <summary>
	/// The saved entries, one per board; a missing or short list is completed with locked boards
	/// (board 0 owned).
	/// </summary>
	string[][] Boards()
	{
		string[] saved = PlayerPrefs.GetString("BoardMaterial", string.Empty).Split('*');
		string[][] boards = new string[BoardCount][];
		for (int i = 0; i < BoardCount; i++)
		{
			string[] entry = i < saved.Length ? saved[i].Split('|') : null;
			boards[i] = entry != null && entry.Length == 3 ? entry : new[] { i.ToString(), i == 0 ? "0" : "1", i == 0 ? "0" : "1" };
		}
		return boards;
	}

	static void SaveBoards(string[][] boards)
	{
		string data = string.Empty;
		for (int i = 0; i < boards.Length; i++)
		{
			data += string.Join("|", boards[i]) + "*";
		}
		PlayerPrefs.SetString("BoardMaterial", data);
	}
}
