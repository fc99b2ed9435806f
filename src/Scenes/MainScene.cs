using System;
using UnityEngine;

/// <summary>
/// Scene 1, "MainMenu": the menu pages and every menu script once, the board (BoardObjects) and
/// the list-row templates that the scripts copy. Pages and widgets not built here are filled in
/// by the engine when the scene loads (blank, inactive).
/// </summary>
public static class MainScene
{
	public static void Build()
	{
		// The two controllers come first so that their Awake runs before the other scripts'; the
		// board controller first, as the menu's Awake resets the board.
		GameController game = GameScenes.Add<GameController>("GameController");
		MainMenuUI menu = GameScenes.Add<MainMenuUI>("MainMenuUI");
		game.ObjMainMenu = menu;

		Transform ui = GameScenes.Add<UIRoot>("UI Root").transform;
		ui.gameObject.AddComponent<UIPanel>();
		GameScenes.Add<Camera>("Camera", ui).gameObject.AddComponent<UICamera>();
		Transform prefabs = GameScenes.Obj("Prefabs", null, false).transform;

		GameScenes.Add<SplashScript>("01_SplashPanel", ui);
		BuildLandingPage(menu, ui, prefabs);

		// Menu scripts, each on its own object.
		foreach (Type t in new[] {
			typeof(GoogleRealTime), typeof(MultiPlayerScript), typeof(StoreScript), typeof(StoreInit), typeof(BuyStriker),
			typeof(PauseScreen), typeof(SettingsScript), typeof(BoardselectionScript), typeof(StrikerSelectionScript),
			typeof(GameScreen), typeof(PopUPScript), typeof(AchievementsScript), typeof(FBManager), typeof(ShareApp),
			typeof(ShareTheScreenShot), typeof(SignOutScript), typeof(NamepickerGui), typeof(ResultScreen),
			typeof(TournamentMode), typeof(AnimationScript), typeof(PhotonBoltScript),
			typeof(PhotonMatchGui), typeof(InviteSearch), typeof(UserProfile), typeof(ChallengeAlerts),
			typeof(ReJoinPopup), typeof(SurpassedYourFriend), typeof(DeeplinkPopup), typeof(GameOn), typeof(PHPManager),
			typeof(OnlineSyncingPopup), typeof(TimerBarScript), typeof(MultiplayerTimerBar),
			typeof(CinematicAnim), typeof(TrickShotsMode), typeof(Levels), typeof(FullAdBanner),
			typeof(GGCustomRenderer), typeof(GreedyNativeAdsScript), typeof(SoundController),
			typeof(CameraController), typeof(SliderValuePrinter), typeof(RewardVideoLoadingScreen),
			typeof(DotIndicatorForPages), typeof(controlGuideLine), typeof(CheckThisWithPlatform) })
		{
			GameScenes.Obj(t.Name, ui).AddComponent(t);
		}
		GameScenes.Add<UIPanel>("SafeArea", ui).gameObject.AddComponent<SafeAreaNGUIPanel>();
		// The online waiting room: its countdown and bot fallback (TossScript.Update) run only while it is open.
		menu.obj_MultiPlayerSelection = GameScenes.Obj("MultiPlayerSelection", ui, false);
		GameScenes.Add<TossScript>("TossScript", menu.obj_MultiPlayerSelection.transform);
		SizeLists(menu, game);
		// The message popup is its own panel (ShowThePopup opens the script's object, CloseThePopup closes popupPanel): closed at first.
		PopUPScript popup = UnityEngine.Object.FindObjectOfType<PopUPScript>();
		popup.popupPanel = popup.gameObject;
		popup.gameObject.SetActive(false);
		// The challenge banner of the game screen slides in and out.
		TweenPosition invitation = GameScenes.Add<TweenPosition>("ChallengeInvitation", ui);
		invitation.enabled = false;
		UnityEngine.Object.FindObjectOfType<GoogleRealTime>().gameScreenChallengeInvitation = invitation;
		GameScenes.Add<OnNewIntentScript>("OnNewIntent");
		GameScenes.Add<UIInput>("ChatInput", ui).gameObject.AddComponent<UiInputCustomize>();
		GameScenes.Add<Camera>("ViewportCamera", ui).gameObject.AddComponent<UIViewport>();

		// Pages whose script reads the page's own parts, or which must wait until opened.
		menu.obj_HelpPage = BuildHelpPage(ui, prefabs).gameObject;
		// The pause screen shows and hides the same pages as the menu.
		PauseScreen pause = UnityEngine.Object.FindObjectOfType<PauseScreen>();
		pause.Obj_LandingScreen = menu.obj_LandingPage;
		pause.Obj_HelpScreen = menu.obj_HelpPage;
		menu.obj_GameScreen = pause.Obj_GameScreen = GameScenes.Obj("GameScreen", ui, false);
		menu.obj_BGpanel = pause.Obj_BGScreen = GameScenes.Obj("BGPanel", ui, false);
		menu.obj_PauseScreen = pause.Obj_PauseScreen = GameScenes.Obj("PauseScreen", ui, false);
		menu.Obj_SettingsScreen = pause.Obj_SettingsScreen = GameScenes.Obj("SettingsScreen", ui, false);
		// Its OnEnable parses CONTROLLER.coinsValue, which MainMenuUI.Awake sets first.
		menu.Obj_EntryFee = BuildEntryFeePage(ui).gameObject;
		menu.obj_InvitePage = GameScenes.Add<PlayerInviteCardScript>("InvitePage", ui, false).gameObject;
		menu.obj_LeaderBoardPage = BuildLeaderBoard(ui, prefabs).gameObject;
		menu.obj_ShareCoins = BuildShareCoins(ui, prefabs).gameObject;
		menu.obj_TrickShotPage = BuildTrickShotPage(ui).gameObject;
		BuildFriendsList(ui, prefabs);
		BuildChat(ui, prefabs);
		BuildRows(menu, ui, prefabs);
		BuildMenuLabels(menu, game, ui, prefabs);

		WireParts(menu, game, ui);
		BuildMatchScreens(menu, game, ui);
		BoardObjects.Build(game);
	}

	/// <summary>Objects that the scripts expect to carry a particular component: anchored game-screen widgets, buttons with colliders, toggles, cameras.</summary>
	static void WireParts(MainMenuUI menu, GameController game, Transform ui)
	{
		Transform screen = GameScenes.Obj("GameScreenWidgets", ui).transform;
		foreach (string anchored in new[] { "Jitbar", "BlitzTimerLabel", "gamescreenPauseBtn", "ins" })
		{
			GameScenes.Wire(game, anchored, screen, false, typeof(UIAnchor));
		}
		foreach (string anchored in new[] { "passandUiPlayer1", "passandUiPlayer2" })
		{
			GameScenes.Wire(menu, anchored, screen, false, typeof(UIAnchor));
		}
		foreach (string field in new[] { "passAndPlayPlayer1EntryField", "passAndPlayPlayer1EntryFieldOpp" })
		{
			GameScenes.Wire(menu, field, screen, false, typeof(BoxCollider));
		}
		GameScenes.Wire(game, "EarnBtn1", screen, false, typeof(UIButton), typeof(BoxCollider));
		GameScenes.Wire(game, "EarnBtn2", screen, false, typeof(UIButton), typeof(BoxCollider));
		GameScenes.Wire(menu, "ok1", ui, false, typeof(UIButton), typeof(BoxCollider));
		// Hidden in the inspector but set in the scene: the waiting room's opponent name.
		GameScenes.Wire(menu, "OpponentplayerName", menu.obj_MultiPlayerSelection.transform, true, typeof(UILabel));
		GameScenes.Wire(menu, "ok2", ui, false, typeof(UIButton), typeof(BoxCollider));
		GameScenes.Wire(UnityEngine.Object.FindObjectOfType<MultiPlayerScript>(), "mpOk", ui, false, typeof(UIButton), typeof(BoxCollider));
		// The entry-fee page's two choices, each with its check mark.
		foreach (string choice in new[] { "payCoins", "watchAD" })
		{
			GameObject box = GameScenes.Wire(menu, choice, ui, false, typeof(UIToggle));
			box.GetComponent<UIToggle>().activeSprite = GameScenes.Add<UISprite>("Check", box.transform);
		}
		GameScenes.Wire(menu, "particleAnim", ui, false, typeof(ParticleSystem));
		GameScenes.Wire(UnityEngine.Object.FindObjectOfType<ResultScreen>(), "particleAnim", ui, false, typeof(ParticleSystem));
		GameScenes.Wire(UnityEngine.Object.FindObjectOfType<InGameChat>(), "chatInputfield", ui, false, typeof(UIInput));
		// The profile cards of the player and of a friend.
		foreach (string card in new[] { "buddyPrefab", "userPrefab" })
		{
			GameScenes.Parts(GameScenes.Wire(menu, card, ui, false, typeof(FriendsListItem)).GetComponent<FriendsListItem>());
		}
		// The deep-link banner stays hidden until a deep link asks for it.
		GameObject deeplink = UnityEngine.Object.FindObjectOfType<DeeplinkPopup>().gameObject;
		UnityEngine.Object.FindObjectOfType<GoogleRealTime>().deeplinkpopup = deeplink;
		deeplink.SetActive(false);
		// The board camera sits in the holder that the game turns round the board.
		GameObject cameraHolder = GameScenes.Wire(UnityEngine.Object.FindObjectOfType<CameraController>(), "ThreeDcameraHolder", null, true);
		cameraHolder.transform.position = new Vector3(0f, 150f, -95f);
		game.ThreeDCamera = GameScenes.Add<Camera>("BoardCamera", cameraHolder.transform);
		game.CameraHolder = cameraHolder;
	}

	/// <summary>
	/// The labels of the match: each an active child of the screen (or part of it) that shows it, named after its field,
	/// so it shows while that screen is open. Also the tips before a first board, with their text.
	/// </summary>
	static void BuildMatchScreens(MainMenuUI menu, GameController game, Transform ui)
	{
		Transform screen = menu.obj_GameScreen.transform;
		Labels(menu, screen, "UserPoints", "AIPoints", "AIName");
		Labels(game, screen, "UserNameText");
		Labels(game, game.ins.transform, "InsTxt");
		Labels(Live<InGameChat>(), screen, "notification");
		Panel(game, "objChatIncomeMsgPanel", screen, "labelIncomMsg");
		Panel(menu, "TutTxtHolder", Part(menu, "TutScene", screen), "TutTxt");
		TimerBarScript timer = Live<TimerBarScript>();
		Labels(timer, screen, "TimerTxt");
		// The blitz clock closes the same game screen and opens the same result screen as the menu.
		menu.obj_Result = GameScenes.Obj("ResultPage", ui, false);
		timer.GameScreen = menu.obj_GameScreen;
		timer.ResultUI = menu.obj_Result;

		// Tips closed by the player before the first board: the rules, the coin rotation, and the aim of each mode.
		Tip(Part(game, "generalRulesTutorial", screen), "Place the striker on your baseline, aim, then pull back and let go to strike.");
		Tip(Part(game, "AngularRotationTutorial", screen), "Swipe across the board to turn the coins before the first strike.");
		Transform aimCard = Part(menu, "AimCard", screen);
		string[] aims = {
			"Aim: pocket all the coins of your colour, and cover the queen, before the computer does.",
			"Aim: every coin you pocket scores; the higher score when the board is clear wins.",
			"Aim: pocket the marked coins with the strikers you are given.",
			"Aim: reach 25 points over the boards before the computer does.",
			"Aim: pocket your coins before your clock runs out." };
		for (int i = 0; i < aims.Length; i++)
		{
			game.AimGamTxt[i] = GameScenes.Obj("AimGamTxt" + i, aimCard, false);
			Tip(game.AimGamTxt[i].transform, aims[i]);
		}

		// Pass-and-play names, typed side by side or facing each other.
		Transform passAndPlay = Part(menu, "passAndPlaymenuScreen", ui);
		Labels(menu, GameScenes.Wire(game, "passandPlaySameSideui", passAndPlay, true).transform, "passAndPlayPlayer1Name", "passAndPlayPlayer2Name");
		Panel(game, "passandPlayOppsideui", passAndPlay, "passandPlayOppsideuiPlayer1Name", "passandPlayOppsideuiPlayer2Name");

		// The result: the win or loss animation with its texts, then the rewards.
		Transform result = menu.obj_Result.transform;
		ResultScreen results = Live<ResultScreen>();
		Labels(results, result, "animPlayagn");
		Transform anim = Part(results, "ResultAnim", result);
		Labels(results, anim, "Winningtxt1", "Winningtxt2");
		Transform loss = Part(results, "bg2", anim);
		Labels(results, loss, "ResultReason", "lossCoins", "lossXp");
		results.lossCoins.text = "+0 Coins";
		results.lossXp.text = "+0 XP";
		Transform stats = Part(results, "resultHolder", result);
		Panel(results, "WonScreenSinglePlayer", stats,
			"UserPointsSingle", "WSSingle", "BSSingle", "PACSingle", "KOCSingle", "CTQSingle", "WonStreakSingle", "UserXPSSingle", "UserCoinsSingle");
		Panel(results, "WonScreen", stats, "UserPoints", "WS", "BS", "PAC", "KOC", "CTQ", "WonStreak", "UserXPS", "UserCoins", "username", "oppName", "playagainTxt");
		TrickShotsMode trickShots = Live<TrickShotsMode>();
		Panel(trickShots, "stats", result, "userPoints", "OpponentPoints", "ResultTxt", "ResultCoin", "ResultXp");

		// The tournament table, with the points of each board.
		TournamentMode tournament = Live<TournamentMode>();
		Transform table = Part(results, "TournamentTable", result);
		tournament.TournamentTable = table.gameObject;
		Labels(tournament, table, "ResultText", "ResultTitle", "UserTotal", "AITotal", "gameOnTotal");
		for (int i = 0; i < tournament.UserTournamentPoints.Length; i++)
		{
			tournament.UserTournamentPoints[i] = GameScenes.Add<UILabel>("UserTournamentPoints" + i, table);
			tournament.AITournamentPoints[i] = GameScenes.Add<UILabel>("AITournamentPoints" + i, table);
		}

		Labels(Live<PauseScreen>(), menu.obj_PauseScreen.transform, "Title");

		// The waiting room: the stakes, the opponent, and the clock of an online search (hidden while a LAN room waits).
		Transform room = menu.obj_MultiPlayerSelection.transform;
		Labels(menu, room, "OpponentBet");
		Labels(room.gameObject.GetComponentInChildren<TossScript>(true), room, "BetTxt");
		MultiPlayerScript search = Live<MultiPlayerScript>();
		Labels(search, room, "OppoXP");
		PhotonBoltScript bolt = Live<PhotonBoltScript>();
		Labels(search, GameScenes.Wire(bolt, "onlineMultiplayerSearching", room, true).transform, "Timer");
		// A LAN room made here: the code a friend types to join it.
		Panel(bolt, "screenCreatedRoom", ui, "sharableIpAddress", "yourIpAddress1");
	}

	static T Live<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>A closed part of a screen, put in target's GameObject field of that name.</summary>
	static Transform Part(object target, string field, Transform parent)
	{
		return GameScenes.Wire(target, field, parent, false).transform;
	}

	/// <summary>Shown labels put in target's fields of those names.</summary>
	static void Labels(object target, Transform parent, params string[] fields)
	{
		foreach (string field in fields)
		{
			GameScenes.Wire(target, field, parent, true, typeof(UILabel));
		}
	}

	static void Tip(Transform tip, string text)
	{
		GameScenes.Add<UILabel>("TipText", tip).text = text;
	}

	/// <summary>The inspector's list sizes: 21 strikers, 9 store offers, 2 players, up to 8 tournament boards.</summary>
	static void SizeLists(MainMenuUI menu, GameController game)
	{
		GameScenes.Sized(menu, 8, "gameonTextureSource", "gameonprizeTextureSource");
		GameScenes.Sized(menu, 3, "tutorialObj");
		GameScenes.Sized(game, 5, "AimGamTxt");
		GameScenes.Sized(game, 2, "greedyBoardAd");
		GameScenes.Sized(UnityEngine.Object.FindObjectOfType<PopUPScript>(), 4, "popupBtn");
		BuyStriker buy = UnityEngine.Object.FindObjectOfType<BuyStriker>();
		GameScenes.Sized(buy, 21, "StrikerTextValue", "StrikerTextValueForOffer", "renderer", "Lock", "UnlockObj", "BuyBtn", "descrption", "watchVideoStriker");
		// Texture offsets and sheets are read by the 1-based striker id.
		GameScenes.Sized(buy, 22, "OffsetVal");
		GameScenes.Sized(buy, 3, "picture");
		GameScenes.Sized(UnityEngine.Object.FindObjectOfType<StrikerSelectionScript>(), 21, "offerExpiryTime", "coinvalueHolder", "strikers", "offerBg");
		StoreScript store = UnityEngine.Object.FindObjectOfType<StoreScript>();
		GameScenes.Sized(store, 9, "offerHolder", "offertext");
		GameScenes.Sized(store, 7, "titleText");
		GameScenes.Sized(store, 1, "labels");
		GameScenes.Sized(UnityEngine.Object.FindObjectOfType<GoogleRealTime>(), 2, "GameScreenAIName", "GameScreenAITexture");
		// The player's picture shows in three places; pass-and-play sets all three.
		GameScenes.Sized(UnityEngine.Object.FindObjectOfType<GoogleRealTime>(), 3, "GameScreenUserTexture");
		GameScenes.Sized(UnityEngine.Object.FindObjectOfType<TournamentMode>(), 9, "UserTournamentPoints", "UserCurrentBG", "AITournamentPoints", "AICurrentBG",
			"UserTournamentPointsPause", "UserCurrentBGPause", "AITournamentPointsPause", "AICurrentBGPause", "UserTournamentGameScreen", "AITournamentGameScreen");
	}

	/// <summary>
	/// The labels that the menu scripts write, each an active child of the page or popup that shows it and named
	/// after its field (the pages and popups start closed), and the references between those pages.
	/// </summary>
	static void BuildMenuLabels(MainMenuUI menu, GameController game, Transform ui, Transform prefabs)
	{
		// The message popup: its text and four buttons; the first three carry their labels. The striker page's buttons close it.
		PopUPScript popup = Of<PopUPScript>(ui);
		Labels(popup, popup.transform, "popUpTxt");
		for (int i = 0; i < popup.popupBtn.Length; i++)
		{
			popup.popupBtn[i] = GameScenes.Add<UIButton>("popupBtn" + i, popup.transform);
		}
		for (int i = 1; i <= 3; i++)
		{
			Labels(popup, popup.popupBtn[i - 1].transform, "btn" + i);
		}
		BuyStriker buy = Of<BuyStriker>(ui);
		buy.popupObj = popup.gameObject;
		Panel(buy, "obj_popupPanel", buy.transform, "strikername", "descp");

		// The store is its own page, with the packs' prices, coin counts and offers.
		StoreScript store = Of<StoreScript>(ui);
		menu.obj_StorePage = store.gameObject;
		Labels(store, store.transform, "priceLabel0", "priceLabel1", "priceLabel2", "priceLabel3", "priceLabel4", "priceLabel5", "priceLabel6", "priceLabel7", "priceLabelRemoveAd0");
		for (int i = 0; i < store.titleText.Length; i++)
		{
			store.titleText[i] = GameScenes.Add<UILabel>("titleText" + i, store.transform);
		}
		for (int i = 0; i < store.offerHolder.Length; i++)
		{
			store.offerHolder[i] = GameScenes.Obj("offerHolder" + i, store.transform, false);
			store.offertext[i] = GameScenes.Add<UILabel>("offertext" + i, store.offerHolder[i].transform);
		}
		store.gameObject.SetActive(false);

		// The board page: each board's holder of its status label, and the popup naming a bought or unlocked board.
		BoardselectionScript boards = Of<BoardselectionScript>(ui);
		Transform boardPage = GameScenes.Wire(menu, "obj_BoardSelection", ui, false).transform;
		for (int i = 0; i < boards.afterUnlocked.Length; i++)
		{
			boards.afterUnlocked[i] = GameScenes.Obj("afterUnlocked" + i, boardPage, false);
		}
		Panel(boards, "successfullyPurchasedPopup", boardPage, "popupBoardName", "popupDescription");

		// The power bar keeps its own printer; the settings page has one for each volume slider.
		game.SliderScript = game.sliderVal = Of<SliderValuePrinter>(ui);
		SettingsScript settings = Of<SettingsScript>(ui);
		foreach (string field in new[] { "sliderscriptmusic", "sliderscriptSound" })
		{
			SliderValuePrinter printer = GameScenes.Add<SliderValuePrinter>(field, menu.Obj_SettingsScreen.transform);
			printer.slider = GameScenes.Add<UIProgressBar>("slider", printer.transform);
			printer.valueLabel = GameScenes.Add<UILabel>("valueLabel", printer.transform);
			GameScenes.Set(settings, field, printer);
		}

		// Sign-in and account: the profile name on the landing page, the daily bonus, the sign-out card, the e-mail sign-in errors.
		GoogleRealTime google = Of<GoogleRealTime>(ui);
		Labels(google, menu.obj_LandingPage.transform, "playerName");
		Panel(google, "obj_DailyBonus", ui, "DailyBonusTxt");
		SignOutScript signOut = Of<SignOutScript>(ui);
		Panel(signOut, "Popup", signOut.transform, "UserName", "Coins", "XP");
		OnlineSyncingPopup syncing = Of<OnlineSyncingPopup>(ui);
		Transform newUser = Panel(syncing, "NewUser", syncing.transform);
		Panel(syncing, "NewUserUsernameError", newUser, "NewUserUsernameErrorText");
		Panel(syncing, "NewUserEmailIdError", newUser, "NewUserEmailIdErrorText");
		Panel(syncing, "ReturningUserEmailIdError", Panel(syncing, "ReturningUserEmailId", syncing.transform), "ReturningUserEmailIdErrorText");
		Panel(syncing, "ReturningUserPasscodeError", Panel(syncing, "ReturningUserPasscode", syncing.transform), "ReturningUserPasscodeErrorText");

		// Friends: one profile card, opened from every friend row; the statistics page; the share-coins popups; the challenge card.
		UserProfile profile = Of<UserProfile>(ui);
		GameScenes.Parts(profile);
		profile.gameObject.SetActive(false);
		foreach (FriendsListItem row in prefabs.gameObject.GetComponentsInChildren<FriendsListItem>(true))
		{
			UnityEngine.Object.DestroyImmediate(row.userprofile);
			row.userprofile = profile.gameObject;
		}
		AchievementsScript statistics = Of<AchievementsScript>(ui);
		menu.obj_AchivementPage = statistics.gameObject;
		GameScenes.Parts(statistics);
		statistics.gameObject.SetActive(false);
		ShareCoins share = menu.obj_ShareCoins.GetComponent<ShareCoins>();
		Panel(share, "sharePopUpContainer", share.transform, "sharePopUpLabel");
		Panel(share, "requestPopUpContainer", share.transform, "requestPopUpLabel");
		Panel(share, "messagePopUpContainer", share.transform, "messagePopUpLabel");
		Panel(share, "LoadingScreenContainer", share.transform, "LoadingMessageLabel");
		GameScenes.Parts(menu.obj_InvitePage.GetComponent<PlayerInviteCardScript>());

		// The promo popup and the update notice.
		GameScenes.Parts(Of<DeeplinkPopup>(ui));
		OnNewIntentScript intent = UnityEngine.Object.FindObjectOfType<OnNewIntentScript>();
		Panel(intent, "updatePopUp", intent.transform, "updateLabel");

		// The contest: its home page, the prize popup, and the leaderboard's own line, shown with the rank tabs.
		GameOn gameOn = Of<GameOn>(ui);
		Labels(gameOn, Panel(menu, "gameOnHomepage", ui, "gameonHomepagebannerText"), "gameonContentHead", "gameonContentDesc");
		Panel(menu, "gameonClaimprizePopup", ui, "gameOnClaimPrizeTitle", "gameonClaimprizePopuptext");
		LeaderBoard board = menu.obj_LeaderBoardPage.GetComponent<LeaderBoard>();
		board.myrankContainer = GameScenes.Obj("myrankContainer", board.transform, false);
		board.MyRankList.transform.SetParent(board.myrankContainer.transform, false);

		// The landing page's cross-promo strip: two offers, as the inspector lists them.
		Goodies goodies = menu.obj_LandingPage.GetComponent<Goodies>();
		goodies.GoodiesList.Add(new GoodiesOffer { AdType = "1", Desc = "Play Cricket Stars", SmallCaption = "Install and get", BonusCoins = "500", AppUrl = "https://play.google.com/store/apps/details?id=com.example.cricketstars" });
		goodies.GoodiesList.Add(new GoodiesOffer { AdType = "0", Desc = "Try Ludo Kings", AppUrl = "https://play.google.com/store/apps/details?id=com.example.ludokings" });
	}

	/// <summary>The scene's component of type T under the UI root, open or closed.</summary>
	static T Of<T>(Transform ui) where T : Component
	{
		return ui.gameObject.GetComponentInChildren<T>(true);
	}

	/// <summary>Target's panel or popup (its GameObject field): a closed child of parent holding target's labels.</summary>
	static Transform Panel(object target, string panel, Transform parent, params string[] labels)
	{
		Transform t = Part(target, panel, parent);
		Labels(target, t, labels);
		return t;
	}

	static void BuildLandingPage(MainMenuUI menu, Transform ui, Transform prefabs)
	{
		// Opened by MainMenuUI.goFromSplash when the splash ends.
		Goodies goodies = GameScenes.Add<Goodies>("02_LandingPagePanel", ui, false);
		Transform page = goodies.transform;
		menu.obj_LandingPage = page.gameObject;
		Transform bar = GameScenes.Obj("TopBar", page).transform;
		menu.CoinVal = GameScenes.Add<UILabel>("CoinsLabel", bar);
		menu.XPVal = GameScenes.Add<UILabel>("XPLabel", bar);
		menu.Version = GameScenes.Add<UILabel>("VersionLabel", bar);
		UIScrollView main = GameScenes.Add<UIScrollView>("00_MainScrollView", page);
		main.gameObject.AddComponent<UIPanel>();
		main.movement = UIScrollView.Movement.Vertical;
		goodies.MainScrollView = main;
		goodies.ScrollList = GameScenes.Add<UIScrollView>("GoodiesScrollView", main.transform);
		goodies.ScrollList.gameObject.AddComponent<UIPanel>();
		goodies.goodiesGrid = GameScenes.Add<UIGrid>("GoodiesGrid", goodies.ScrollList.transform);
		// The page's buttons, laid out by the scroll view's second child; the contest tile is one of them.
		menu.gameOnContest = GameScenes.Obj("GameOnContest", GameScenes.Add<UITable>("ButtonTable", main.transform).transform, false);

		// One goodie: banner, labels and a background that drags both scroll views.
		GoodieList item = GameScenes.Add<GoodieList>("GoodieItem", page);
		item.bannerImg = GameScenes.Add<UITexture>("Banner", item.transform).gameObject;
		item.bgGO = GameScenes.Obj("Background", item.transform);
		GameScenes.Add<UIDragScrollView>("DragGoodies", item.bgGO.transform);
		GameScenes.Add<UIDragScrollView>("DragPage", item.bgGO.transform);
		GameScenes.Parts(item);
		goodies.goodiePrefab = item.gameObject;
	}

	static EntryFeePage BuildEntryFeePage(Transform ui)
	{
		// The entry fee flies as coins from each purse into the pot, one coin at a time, each along its path.
		EntryFeePage entryFee = GameScenes.Add<EntryFeePage>("EntryFeePage", ui, false);
		Transform page = entryFee.transform;
		entryFee.waypointArray = Path(page, "UserPath", -300f);
		entryFee.AIwaypointArray = Path(page, "AIPath", 300f);
		entryFee.TrickPointArray = Path(page, "TrickPath", -300f);
		entryFee.Red = Coins<CoinAnimScript>(entryFee, "UserCoin");
		entryFee.AIRed = Coins<AiCoinAnimation>(entryFee, "AICoin");
		entryFee.TrickRed = Coins<TrickShotCoinAnim>(entryFee, "TrickCoin");
		return entryFee;
	}

	static Transform[] Path(Transform page, string name, float fromX)
	{
		Transform path = GameScenes.Obj(name, page).transform;
		return new[] {
			GameScenes.At("From", path, fromX, -150f, 0f).transform,
			GameScenes.At("Over", path, fromX * 0.5f, 120f, 0f).transform,
			GameScenes.At("Pot", path, 0f, 0f, 0f).transform };
	}

	static GameObject[] Coins<T>(EntryFeePage entryFee, string name) where T : MonoBehaviour
	{
		GameObject[] coins = new GameObject[5];
		for (int i = 0; i < coins.Length; i++)
		{
			coins[i] = GameScenes.Add<UISprite>(name + i, entryFee.transform, false).gameObject;
			GameScenes.Set(coins[i].AddComponent<T>(), "entryScript", entryFee);
		}
		return coins;
	}

	static HelpContentLoader BuildHelpPage(Transform ui, Transform prefabs)
	{
		HelpContentLoader help = GameScenes.Add<HelpContentLoader>("HelpPage", ui, false);
		help.textAsset = new TextAsset(HelpText.Xml) { name = "HelpContent" };
		UILabel bullet = GameScenes.Add<UILabel>("BulletedLabel", prefabs);
		bullet.overflowMethod = UILabel.Overflow.ResizeHeight;
		bullet.width = 600;
		help.bulletedLabelPrefab = bullet.gameObject;
		foreach (string scroll in new[] { "SinglePlayerScroll", "MultiPlayerScroll", "GeneralRuleScroll" })
		{
			UIScrollView view = GameScenes.Add<UIScrollView>(scroll, help.transform);
			view.gameObject.AddComponent<UIPanel>();
			view.movement = UIScrollView.Movement.Vertical;
			GameScenes.Set(help, scroll, view);
			string[] topics = scroll == "GeneralRuleScroll" ? new[] { "GeneralRuleObjective", "GeneralRuleFoul", "GeneralRuleAchievements" }
				: Array.ConvertAll(new[] { "QuickPlay", "FreeStyle", "TrickShot", "Tournament", "Timer" }, m => scroll.Replace("Scroll", "") + m);
			UITable sections = GameScenes.Add<UITable>("Sections", view.transform);
			sections.columns = 1;
			foreach (string topic in topics)
			{
				// A section: its background widget (sized by the loader) holding the table of statements.
				UISprite back = GameScenes.Add<UISprite>(topic, sections.transform);
				back.width = 640;
				UITable table = GameScenes.Add<UITable>("Statements", back.transform);
				table.columns = 1;
				GameScenes.Set(help, topic, table.gameObject);
				GameScenes.Set(help, topic + "Widget", back);
				GameScenes.Set(help, topic + "TweenScaleComponent", back.gameObject.AddComponent<TweenScale>());
			}
		}
		return help;
	}

	static TrickShotLevelUI BuildTrickShotPage(Transform ui)
	{
		// Opened from the menu; its stages of ten levels are centred in a horizontal scroll view.
		TrickShotLevelUI levels = GameScenes.Add<TrickShotLevelUI>("TrickShotPage", ui, false);
		levels.scroll = GameScenes.Add<UIScrollView>("StageScroll", levels.transform);
		levels.scroll.gameObject.AddComponent<UIPanel>();
		GameObject stages = GameScenes.Obj("Stages", levels.scroll.transform);
		stages.AddComponent<UIGrid>();
		stages.AddComponent<UICenterOnChild>();
		for (int i = 1; i <= CONTROLLER.TrickShotLevels / 10; i++)
		{
			TrickShotChildArray stage = GameScenes.Add<TrickShotChildArray>("Stage" + i, stages.transform);
			stage.transform.localPosition = new Vector3((i - 1) * 720f, 0f, 0f);
			stage.levl = new UILabel[10];
			stage.LevelButton = new UIButton[10];
			stage.EmptyStar = new GameObject[10];
			stage.Lock = new GameObject[10];
			stage.Star = new GameObject[30];
			stage.UIStar = new GameObject[30];
			for (int j = 0; j < 10; j++)
			{
				stage.LevelButton[j] = GameScenes.Add<UIButton>("Level" + j, stage.transform);
				stage.LevelButton[j].gameObject.AddComponent<BoxCollider>();
				stage.LevelButton[j].gameObject.AddComponent<TrickShotButtonClick>();
				stage.levl[j] = GameScenes.Add<UILabel>("Number", stage.LevelButton[j].transform);
				stage.EmptyStar[j] = GameScenes.Obj("EmptyStar", stage.LevelButton[j].transform, false);
				stage.Lock[j] = GameScenes.Obj("Lock", stage.LevelButton[j].transform);
				for (int k = 0; k < 3; k++)
				{
					stage.Star[3 * j + k] = GameScenes.Add<UISprite>("Star" + k, stage.LevelButton[j].transform, false).gameObject;
					stage.UIStar[3 * j + k] = GameScenes.Add<UISprite>("UIStar" + k, stage.LevelButton[j].transform, false).gameObject;
				}
			}
		}
		return levels;
	}

	static LeaderBoard BuildLeaderBoard(Transform ui, Transform prefabs)
	{
		// Opened from the landing page; hidden until then, as the back key reads it as open.
		LeaderBoard board = GameScenes.Add<LeaderBoard>("LeaderBoardPage", ui, false);
		board.leaderBoardScroll = GameScenes.Add<UIScrollView>("LeaderBoardScroll", board.transform);
		board.leaderBoardScroll.gameObject.AddComponent<UIPanel>();
		board.Holder = GameScenes.Add<UITable>("Holder", board.leaderBoardScroll.transform);
		board.MyRankList = GameScenes.Row<RankList>("MyRank", board.transform);
		board.PopulateContentList = GameScenes.Row<RankList>("RankRow", prefabs).gameObject;
		board.PopulateContentListGameonHeader = GameScenes.Row<RanklistGameOn>("GameOnHeaderRow", prefabs).gameObject;
		board.PopulateContentListGameonHeaderList = GameScenes.Row<RankListgameOnList>("GameOnRankRow", prefabs).gameObject;
		return board;
	}

	static ShareCoins BuildShareCoins(Transform ui, Transform prefabs)
	{
		ShareCoins share = GameScenes.Add<ShareCoins>("ShareCoinsPanel", ui);
		share.holder = GameScenes.Obj("holder", share.transform, false);
		share.gridComponent = GameScenes.Add<UIGrid>("Grid", share.holder.transform);
		share.contentPrefab = GameScenes.Row<ShareCoinListItem>("ShareCoinRow", prefabs).gameObject;
		return share;
	}

	static void BuildFriendsList(Transform ui, Transform prefabs)
	{
		FriendsListScript friends = GameScenes.Add<FriendsListScript>("FriendsList", ui);
		// The friends page sits under its script, which the challenge rows find as its parent.
		UnityEngine.Object.FindObjectOfType<MainMenuUI>().friendsListUi = GameScenes.Obj("friendsListUi", friends.transform, false);
		// The add-friend panel's field reads "Search" until the player types in it.
		friends.ADDfriendNameSearch = GameScenes.Add<UILabel>("ADDfriendNameSearch", friends.transform, false);
		friends.ADDfriendNameSearch.text = "Search";
		foreach (string grid in new[] { "myGrid", "searchFriendGrid", "inviteGrid1", "inviteGrid2", "searchInviteGrid1", "searchInviteGrid2", "randomMyGrid", "recentlyPlayedGrid" })
		{
			GameScenes.Set(friends, grid, GameScenes.Add<UIGrid>(grid, friends.transform));
		}
		foreach (string row in new[] { "contentPrefab", "contentPrefab2", "contentPrefab3", "searchFriendlistPrefab", "randomContentPrefab", "recentlyPlayedContentPrefab" })
		{
			GameScenes.Set(friends, row, GameScenes.Row<FriendsListItem>(row, prefabs).gameObject);
		}
		// Invite rows: the name, then the check box as the second child.
		foreach (string row in new[] { "inviteContentPrefabColumn1", "inviteContentPrefabColumn2", "searchInviteContentPrefabColumn1", "searchInviteContentPrefabColumn2" })
		{
			FriendsListItem item = GameScenes.Add<FriendsListItem>(row, prefabs);
			item.ListContentLabel = GameScenes.Add<UILabel>("Name", item.transform);
			item.inviteFriendsCheckBoxButton = GameScenes.Add<UIToggle>("CheckBox", item.transform);
			GameScenes.Parts(item);
			GameScenes.Set(friends, row, item.gameObject);
		}
		PhotonBoltScript bolt = UnityEngine.Object.FindObjectOfType<PhotonBoltScript>();
		bolt.myGrid = GameScenes.Add<UIGrid>("myGrid", bolt.transform);
		bolt.contentPrefab = GameScenes.Row<FriendsListItem>("LanRoomRow", prefabs).gameObject;
	}

	static void BuildChat(Transform ui, Transform prefabs)
	{
		InGameChat chat = GameScenes.Add<InGameChat>("InGameChat", ui);
		chat.chatGrid = GameScenes.Add<UIGrid>("ChatGrid", chat.transform);
		chat.scrollviewComponent = chat.chatGrid.gameObject.AddComponent<UIScrollView>();
		// A chat line: its text is the first child, the sender's picture sits under the second.
		foreach (string row in new[] { "chattingPrefab", "chattingPrefab1" })
		{
			GameObject line = GameScenes.Obj(row, prefabs);
			GameScenes.Add<UILabel>("Text", line.transform);
			GameScenes.Add<UITexture>("Avatar", GameScenes.Obj("AvatarFrame", line.transform).transform);
			GameScenes.Set(chat, row, line);
		}
	}

	static void BuildRows(MainMenuUI menu, Transform ui, Transform prefabs)
	{
		menu.alertGrid = GameScenes.Add<UIGrid>("AlertGrid", ui);
		menu.alertPrefab = GameScenes.Row<ChallengeAlertItems>("AlertRow", prefabs).gameObject;

		GameOn gameOn = UnityEngine.Object.FindObjectOfType<GameOn>();
		gameOn.myGrid = GameScenes.Add<UIGrid>("PrizeGrid", gameOn.transform);
		gameOn.contentPrefab3 = GameScenes.Row<GameonClaimPrize>("PrizeRow", prefabs).gameObject;

		// The spin wheel popup (opened by nothing in the menus): six prizes, shown four times round,
		// under a marker button that names the prize.
		SlotMachineScript slot = GameScenes.Add<SlotMachineScript>("SlotMachine", ui);
		slot.noofitems = 6;
		slot.coinsValue = new[] { "25", "50", "75", "100", "150", "250" };
		slot.multipleOfnoofitemsToDisplay = 4;
		// The slow-down step its comment gives (10 loses a tenth a frame); a spin then stays within the strip.
		slot.speed = 10f;
		slot.scrollViewSlot = GameScenes.Add<UIScrollView>("SlotScroll", slot.transform);
		slot.scrollViewSlot.gameObject.AddComponent<UIPanel>();
		slot.uiGridSlot = GameScenes.Add<UIGrid>("SlotGrid", slot.scrollViewSlot.transform);
		slot.inputButton = GameScenes.Obj("PrizeButton", slot.transform);
		GameScenes.Add<UILabel>("Prize", slot.inputButton.transform);
		slot.spinButton = GameScenes.Add<UIButton>("SpinButton", slot.transform);
		slot.spinButton.gameObject.AddComponent<BoxCollider>();
		GameObject slotItem = GameScenes.Obj("SlotItem", prefabs);
		GameScenes.Add<UISprite>("Icon", slotItem.transform);
		GameScenes.Add<UILabel>("Amount", slotItem.transform);
		slot.prefabSlotItem = slotItem;
	}
}
