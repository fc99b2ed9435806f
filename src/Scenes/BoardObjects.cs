using UnityEngine;

/// <summary>
/// The carrom board of the main scene, in the x-z plane with the player's side at -z, in the
/// game's own units (GameController: board 240, coin radius 12, striker 14.5, hole 16, baselines
/// at z = -165 and +165). GameController.Awake finds these objects by name and scales GameHolder
/// by CONTROLLER.MinScaleRatio itself.
/// </summary>
public static class BoardObjects
{
	const float Board = 240f;
	const float Hole = 16f;
	const float Baseline = 165f;
	// Half the baseline between the centres of its end circles.
	const float BaselineEnd = 143f;
	const float CoinHeight = 1.1f;
	const float Striker = 14.5f;
	// The board camera, straight above the pivot of the holder that the game turns to the striking side.
	const float CameraHeight = 450f;

	// The starting layout (GameController's reset of c1..c19): the queen in the centre, an inner
	// ring of six and an outer ring of twelve. White and black alternate round the inner ring;
	// the outer ring has white on its six points and black between them.
	static readonly Vector3[] Layout = {
		new Vector3(-21.8f, CoinHeight, 37.7f), new Vector3(-22f, CoinHeight, -37.5f), new Vector3(0, CoinHeight, -25.1f),
		new Vector3(22f, CoinHeight, 37.3f), new Vector3(22f, CoinHeight, -37.6f), new Vector3(22f, CoinHeight, 12.4f),
		new Vector3(44f, CoinHeight, 0), new Vector3(-44f, CoinHeight, 0), new Vector3(-22f, CoinHeight, 12.6f),
		new Vector3(0f, CoinHeight, 0f), new Vector3(0, CoinHeight, -50.1f), new Vector3(0, CoinHeight, 25.2f),
		new Vector3(-44f, CoinHeight, -24.8f), new Vector3(0, CoinHeight, 50.3f), new Vector3(21.9f, CoinHeight, -12.5f),
		new Vector3(-22f, CoinHeight, -12.4f), new Vector3(43.8f, CoinHeight, -24.9f), new Vector3(43.8f, CoinHeight, 25.2f),
		new Vector3(-43.8f, CoinHeight, 24.9f) };
	static readonly string[] Colours = {
		"Black", "Black", "White", "Black", "Black", "White", "Black", "Black", "White", "Queen",
		"White", "Black", "White", "White", "Black", "Black", "White", "White", "White" };

	public static void Build(GameController game)
	{
		Transform holder = GameScenes.Obj("GameHolder").transform;
		game.GameHolder = holder;
		Transform board = GameScenes.Add<MeshRenderer>("Board", holder).transform;
		// The playing surface that the touch ray casts hit: a touch there aims, the striker follows it along the baseline.
		GameScenes.Add<BoxCollider>("BG", board).size = new Vector3(2f * Board, 0f, 2f * Board);
		game.ThreeDCamera.transform.localPosition = new Vector3(0f, CameraHeight, 0f);
		game.ThreeDCamera.transform.localEulerAngles = new Vector3(90f, 0f, 0f);

		Transform carrom = GameScenes.Obj("CarromGameHolder", holder).transform;
		// The bar of the players' pocketed-coin details beyond the far edge.
		GameScenes.At("PlayerCoinDetail", carrom, 0f, -2f, 292.4f).AddComponent<MeshRenderer>();
		for (int i = 0; i < Layout.Length; i++)
		{
			GameObject coin = GameScenes.At(Colours[i], carrom, Layout[i].x, Layout[i].y, Layout[i].z);
			coin.AddComponent<MeshRenderer>();
			coin.transform.eulerAngles = new Vector3(-90f, 0f, 0f);
			GameScenes.Set(game, "c" + (i + 1), coin);
		}
		// The coins move into CoinsHolder when GameController first reads them; the striker comes after
		// both, so every read numbers the coins 0-18 and the striker 19 (trick-shot layouts place coins 0
		// and 2 as bonus coins).
		GameScenes.Obj("CoinsHolder", carrom);
		GameObject striker = GameScenes.At("Striker", carrom, 0f, 0.01f, -Baseline);
		striker.AddComponent<MeshRenderer>();
		// In its mesh's units: GameController draws the striker at strikerNormalScale (350, 350, 600), y upwards.
		striker.AddComponent<BoxCollider>().size = new Vector3(2f * Striker / 350f, 2f * CoinHeight / 350f, 2f * Striker / 600f);

		// Reference points, hidden by GameController.Awake once it has read them.
		Transform refs = GameScenes.Obj("ProgrammingReferences", holder).transform;
		GameScenes.At("BoardLeftBottom", refs, -Board, 0f, -Board);
		GameScenes.At("BoardLeftTop", refs, -Board, 0f, Board);
		GameScenes.At("BoardRightBottom", refs, Board, 0f, -Board);
		GameScenes.At("BoardRightTop", refs, Board, 0f, Board);
		// Pockets touch both walls of their corner.
		float h = Board - Hole;
		GameScenes.At("Hole_LeftBottom", refs, -h, 0f, -h);
		GameScenes.At("Hole_LeftTop", refs, -h, 0f, h);
		GameScenes.At("Hole_RightBottom", refs, h, 0f, -h);
		GameScenes.At("Hole_RightTop", refs, h, 0f, h);
		GameScenes.At("User_LeftBoundary", refs, -BaselineEnd, 0f, -Baseline);
		GameScenes.At("User_RightBoundary", refs, BaselineEnd, 0f, -Baseline);
		GameScenes.At("Computer_LeftBoundary", refs, -BaselineEnd, 0f, Baseline);
		GameScenes.At("Computer_RightBoundary", refs, BaselineEnd, 0f, Baseline);
		game.redCircleRef1 = GameScenes.At("RedCircle1", refs, -BaselineEnd, 0f, -Baseline);
		game.redCircleRef2 = GameScenes.At("RedCircle2", refs, BaselineEnd, 0f, -Baseline);
		game.redCircleRef3 = GameScenes.At("RedCircle3", refs, -BaselineEnd, 0f, Baseline);
		game.redCircleRef4 = GameScenes.At("RedCircle4", refs, BaselineEnd, 0f, Baseline);
		// Rows beyond each player's edge (the coin indicators' line, z 273) where pocketed coins are lined up, 34 apart.
		GameScenes.At("UserCoin_MenuPosition", refs, -153f, CoinHeight, -273f);
		GameScenes.At("AICoin_MenuPosition", refs, -153f, CoinHeight, 273f);

		GameScenes.At("SelectedCoinGhost", holder, 5000f, 0f, 5000f).AddComponent<MeshRenderer>();
		GameObject ghost = GameScenes.At("GhostBall", holder, 5000f, 0f, 5000f);
		ghost.AddComponent<MeshRenderer>();
		// The striker's ghost where it meets the aimed coin: striker-sized.
		ghost.AddComponent<BoxCollider>().size = new Vector3(2f * Striker, 2f * CoinHeight, 2f * Striker);
		GameScenes.Obj("Reference", holder);
		// The pull: the holder sits on the striker turned to the aim, PullRef behind it by the power.
		game.PullRefHolder = GameScenes.Obj("PullRefHolder", holder);
		game.PullRef = GameScenes.Obj("PullRef", game.PullRefHolder.transform);
		// The aiming arrow and its three projections, each drawn by a ProjectionSkin.
		Transform arrow = GameScenes.Obj("DirectionArrow", holder).transform;
		foreach (string projection in new[] { "Projection", "CueBallReflectionProjection", "TargetBallReflectionProjection" })
		{
			GameScenes.Add<MeshRenderer>("ProjectionSkin", GameScenes.Obj(projection, arrow).transform);
		}
		foreach (string indicator in new[] { "_WhiteCoinIndicator", "_BlackCoinIndicator", "_RotationIndicator" })
		{
			GameScenes.Add<MeshRenderer>(indicator, holder);
		}
		GameScenes.Add<MeshRenderer>("Instructions", holder);

		// Loaded by GameController for trick shots: an arrow with its "Line" and tip, and a ghost striker with
		// its "PlaceForBall". Assets outlive the scene, so they are made once.
		if (Resources.Load("Prefabs/DirectionArrow") != null)
		{
			return;
		}
		GameObject arrowPrefab = GameScenes.Obj("DirectionArrow");
		GameScenes.Add<MeshRenderer>("Line", arrowPrefab.transform);
		// The arrow's tip, where a coin hit by the striker gets its ghost (GameController.UpdateCoins).
		GameScenes.Obj("PlaceForBall", arrowPrefab.transform);
		Resources.Register("Prefabs/DirectionArrow", arrowPrefab);
		GameObject ghostPrefab = GameScenes.Obj("GhostBallForTrick");
		ghostPrefab.AddComponent<MeshRenderer>();
		GameScenes.Obj("PlaceForBall", ghostPrefab.transform);
		Resources.Register("Prefabs/GhostBallForTrick", ghostPrefab);
	}
}
