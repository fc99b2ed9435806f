/*
 * Places coins on the board for trick-shot layouts and then records where they ended up. The
 * single-player method picks its layout from the level stored under the PlayerPrefs key "Level",
 * which defaults to 1. It can log an analytics start event, and in one pass-and-play case it
 * negates each coin's world z. The multi method picks its layout from
 * MainMenuUI.instance.trickRandomval and never mirrors. Both methods write into the shared
 * GameController's coins, then rebuild every coin's p0, p1 and the TrickShotCoinPos list from the
 * placed transforms, so those transforms are the final source of the stored positions.
 */
using UnityEngine;

/// <summary>
/// Unity component that owns no coins of its own; it only edits the coin array and related state
/// reached through Main. Main is a public field, so it can be assigned in the Inspector, and it
/// must be set before either public method runs, otherwise the first Main access throws a
/// NullReferenceException.
/// </summary>
public class Levels : MonoBehaviour
{
    /// <summary>
    /// Shared game state this component edits. Through it the methods read and write coin, read
    /// noOfCoins, reset isHittedInOneShot and rebuild TrickShotCoinPos. Every coin index used below
    /// must be within Main.coin: the red, coin1 and coin2 arguments, the coin3 field (5), and the
    /// literal 3 and 4 in the last multi case. The rebuild loop also reads every index below
    /// noOfCoins.
    /// </summary>
    public GameController Main;

    /// <summary>
    /// Level number that selects the single-player layout. It starts at 1 and is replaced by the
    /// stored "Level" value only when that key exists, so a first run uses layout 1. Nothing in
    /// this class changes it between the read near the top of SetTheLevelOfShot and the write at
    /// its end, so the saved value is the one that was loaded.
    /// </summary>
    int val = 1;

    /// <summary>
    /// Unity calls this once before the first frame. It is empty, so all coin setup happens only
    /// when one of the two public methods is called.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Unity calls this every frame. It is empty, so this component does no per-frame work;
    /// positions change only during the public calls.
    /// </summary>
    void Update()
    {

    }
    /// <summary>
    /// Fixed coin index 5, used as a fourth coin in some layouts; unlike red, coin1 and coin2 it is
    /// not a parameter. If a caller passes 5 for one of those, both names reach the same coin, and
    /// the later assignment in a case wins. Example: single level 12 with coin2 == 5 first places
    /// (0, 0), then (-220, 191), leaving that coin at (-220, 191).
    /// </summary>
    int coin3 = 5;
    /// <summary>
    /// Sets up a single-player trick shot for the coins at indices red, coin1 and coin2, plus
    /// coin3. Steps run in this order: clear the one-shot flag, load the level, log the start,
    /// place the coins for that level, rebuild positions from the transforms, then save the level.
    /// Coins a case does not name keep their position and coinStatus. A level outside 0 to 30
    /// matches no case, so no coin moves, but the rebuild and the save still run.
    /// </summary>
    public void SetTheLevelOfShot(int red, int coin1, int coin2)
    {

        // Reset at the start of every setup, so the flag reads false until other game code sets it
        // again during this attempt. Moving this line below the switch would not change the
        // result, because nothing in between reads it.
        Main.isHittedInOneShot = false;

        // PlayerPrefs.GetInt returns 0 for a missing key, and 0 is itself a valid layout (case 0).
        // Checking HasKey first keeps the default of 1 on a first run instead of silently choosing
        // layout 0.
        if (PlayerPrefs.HasKey("Level"))
        {
            val = PlayerPrefs.GetInt("Level");
        }
        // The event is logged only when the connectivity check returns true; otherwise it is
        // skipped, and this method does not retry it. The event name includes the level, so level
        // 7 sends "TrickShotLevels- 7" with "TrickShotStart" as the second argument. The switch
        // below runs whether or not logging happened.
        if (MainMenuUI.instance.checkTheInternet())
        {
            AnalyticsController.Instance.LogEvent("TrickShotLevels- " + val, "TrickShotStart");
        }
        // For each coin, every case writes board coordinates into p0 and p1 and moves the coin's
        // clip to world (x, 1, y), where the board y becomes world z. When the three-part
        // pass-and-play check holds, the clip goes to (x, 1, -y) instead. Non-red coins are also
        // marked "onBoard". The world height of 1 is the same in every case.
        switch (val)
        {
            // Level 0 moves only red, to (210, 181.7), and it skips the mirror check, so red lands
            // at world z 181.7 in every mode. Neither coin1 nor coin2 is touched: they are not
            // moved and not marked "onBoard", so they stay wherever earlier play left them.
            case 0:
                //Layouts (1)
                Main.coin[red].p0 = new Vector2(210f, 181.7f);
                // Vector2 is a struct, so p1 receives its own copy of p0's value; changing p0
                // later would not change p1. Both are overwritten by the rebuild loop after the
                // switch in any case.
                Main.coin[red].p1 = Main.coin[red].p0;
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                break;

            // Level 1 is also the layout used on a first run, when no "Level" key exists. Red goes
            // to (33.2, -70.3), coin1 to (204, 205) and coin2 to (-204, 205). When mirrored, red
            // lands at world z 70.3 and both other coins at world z -205, with x unchanged.
            case 1:

                //New Layouts (1)

                Main.coin[red].p0 = new Vector2(33.2f, -70.3f);
                // Writing p1 as a new Vector2 with the same numbers gives the same result as
                // copying p0, which is what the later cases do.
                Main.coin[red].p1 = new Vector2(33.2f, -70.3f);
                // Mirror check, repeated before each coin placement. It needs all three to hold:
                // the pass-and-play flag is set, strikeByForPassandPlay equals "computer" exactly
                // (the comparison is case-sensitive), and CONTROLLER.passAndPlayMode is 1. Only z
                // is negated and x is kept, so the layout flips across world z = 0 rather than
                // turning about the centre.
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    // Mirrored placement. Red's board point (33.2, -70.3) becomes world (33.2, 1,
                    // 70.3). The rebuild loop later reads this back as p0 (33.2, 70.3), so the
                    // stored board value carries the flip.
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    // Used whenever any one of the three checks fails, which includes every run
                    // outside pass-and-play. Here board y maps straight to world z.
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                // Setting coinStatus to "onBoard" puts this coin back in play whatever its earlier
                // status was. Red is never given a coinStatus anywhere in this file, so its status
                // stays as it was.
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = new Vector2(204f, 205f);
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = new Vector2(-204f, 205f);
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 2 differs from level 1 only in red, which now sits at (33.2, 112.9); coin1 and
            // coin2 keep (204, 205) and (-204, 205). When mirrored, red moves to world z -112.9,
            // and the other two again go to world z -205.
            case 2:

                //New Layouts Modified (2);

                Main.coin[red].p0 = new Vector2(33.2f, 112.9f);
                Main.coin[red].p1 = new Vector2(33.2f, 112.9f);
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = new Vector2(204f, 205f);
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = new Vector2(-204f, 205f);
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 3 puts red at (92, 93) and reuses the coin1 and coin2 spots of levels 1 and 2.
            // When mirrored, red goes to world (92, 1, -93).
            case 3:

                //New Layouts Modified (3);

                Main.coin[red].p0 = new Vector2(92f, 93f);
                Main.coin[red].p1 = new Vector2(92f, 93f);
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = new Vector2(204f, 205f);
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = new Vector2(-204f, 205f);
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Levels 4 to 10 all reuse coin1 at (204, 205) and coin2 at (-204, 205) and change
            // only red. Here red is at (56, 1), almost on the board's x axis, so mirroring barely
            // moves it: its world z goes from 1 to -1.
            case 4:

                //New Layouts (4)

                Main.coin[red].p0 = new Vector2(56f, 1f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 5 puts red at (-93, 91). When mirrored it goes to world (-93, 1, -91), while
            // coin1 and coin2 drop to world z -205. Level 8 uses the same red point with x
            // positive.
            case 5:

                //New Layouts (5)

                Main.coin[red].p0 = new Vector2(-93f, 91f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 6 puts red at (-47.2, -72.3), below the x axis, so mirroring raises it to
            // world z 72.3 while coin1 and coin2 move to world z -205.
            case 6:

                //New Layouts (6)

                Main.coin[red].p0 = new Vector2(-47.2f, -72.3f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 7 puts red at (91, -88). Level 9 uses the same point with x negated, and multi
            // case 6 repeats this whole layout without mirroring.
            case 7:

                //New Layouts (7)

                Main.coin[red].p0 = new Vector2(91f, -88f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 8 puts red at (93, 91), level 5's point with x made positive. When mirrored,
            // red is at world (93, 1, -91).
            case 8:

                //New Layouts (8)

                Main.coin[red].p0 = new Vector2(93f, 91f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 9 puts red at (-91, -88), level 7's point reflected in x. When mirrored it
            // moves to world z 88.
            case 9:

                //New Layouts (9)

                Main.coin[red].p0 = new Vector2(-91f, -88f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 10 puts red at the origin (0, 0). Mirroring negates a zero z to negative zero,
            // which compares equal to 0, so red's position is the same in both modes; only coin1
            // and coin2 move.
            case 10:

                //New Layouts (10)


                Main.coin[red].p0 = new Vector2(0f, 0f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 11 puts red at (166, -75), coin1 at (204, -205) and coin2 at (204, 205). Their
            // z values are opposites, so mirroring swaps them: coin1 lands at world z 205 and
            // coin2 at -205, and the same two spots are filled either way. Level 30 reuses these
            // two spots.
            case 11:

                //New Layouts (11)

                Main.coin[red].p0 = new Vector2(166, -75);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 12 is the first layout with four coins. Red is at (-93.2, -90.7), coin1 at
            // (204, -205), coin2 at the origin and coin3 (index 5) at (-220, 191). Level 14 places
            // red, coin1 and coin3 at these points with x negated.
            case 12:

                //New Layouts (12)

                Main.coin[red].p0 = new Vector2(-93.2f, -90.7f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(0f, 0f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                // coin3 is the field value 5, not an argument, so this always places Main.coin[5],
                // whichever indices the caller passed.
                Main.coin[coin3].p0 = new Vector2(-220f, 191f);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 13 puts red at (-166, -75), level 11's red with x negated, coin1 at (204,
            // -205) and coin2 at (-220, 191). coin3 is not placed, so index 5 keeps its earlier
            // position and status.
            case 13:

                //New Layouts (13)

                Main.coin[red].p0 = new Vector2(-166, -75);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220f, 191f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 14 puts red at (93.2, -90.7), coin1 at (-204, -205), coin2 at the origin and
            // coin3 at (220, 191). Apart from coin2, which stays at the origin, this is level 12
            // reflected in x.
            case 14:
                //New Layouts (14)

                Main.coin[red].p0 = new Vector2(93.2f, -90.7f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(0f, 0f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(220f, 191f);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                // Here coin3 is placed without the mirror check, so in the mirrored mode it lands
                // at world z 191 while the other three coins use negated z.
                Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                break;

            // Level 15 puts red at (166, 42), coin1 at (204, -205), coin2 at (220, 195) and coin3
            // at (-204, 205). Level 19 is this layout with every x negated.
            case 15:

                //New Layouts (15)

                Main.coin[red].p0 = new Vector2(166f, 42f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(220f, 195f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                // Like level 14's coin3, this coin3 skips the mirror check and sits at world z 205
                // in every mode, even when the other coins are flipped.
                Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                break;

            // Level 16 puts red at (-60, -111), coin1 at (-204, -205), coin2 at (-220, 195) and
            // coin3 at (204, 205). Level 18 is this layout with every x negated.
            case 16:

                //New Layouts (16)

                Main.coin[red].p0 = new Vector2(-60, -111);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220f, 195f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 17 uses three coins low on the board: red at (63.65, -210.3), coin1 at (203,
            // -220) and coin2 at (-203, -220). When mirrored, all three move to positive world z,
            // for example red to z 210.3. Level 20 is this layout reflected in x.
            case 17:

                //New Layouts (17)


                Main.coin[red].p0 = new Vector2(63.65f, -210.3f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(203f, -220f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";

                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-203f, -220f);
                // Whatever value p1 receives here, the rebuild loop after the switch replaces it
                // with coin2's own transform position, so the stored p1 ends up equal to coin2's
                // p0.
                Main.coin[coin2].p1 = Main.coin[coin1].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 18 puts red at (60, -111), coin1 at (204, -205), coin2 at (220, 195) and coin3
            // at (-204, 205). Multi case 8 repeats exactly these four points, unmirrored.
            case 18:

                //New Layouts (18)

                Main.coin[red].p0 = new Vector2(60f, -111f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 19 puts red at (-166, 42), coin1 at (-204, -205), coin2 at (-220, 195) and
            // coin3 at (204, 205), which is level 15 reflected in x. Unlike level 15, this coin3
            // does go through the mirror check.
            case 19:

                //New Layouts (19)

                Main.coin[red].p0 = new Vector2(-166, 42);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 20 puts red at (-63.65, -210.3), coin1 at (-203, -220) and coin2 at (203,
            // -220), level 17 with x negated. coin3 is untouched.
            case 20:

                //New Layouts (20)

                Main.coin[red].p0 = new Vector2(-63.65f, -210.3f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-203, -220);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(203, -220);
                // As in level 17, p1 set here is replaced by the rebuild loop, which reads coin2's
                // own transform for both p0 and p1.
                Main.coin[coin2].p1 = Main.coin[coin1].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 21 puts red at (-125.5, -145), coin1 at (204, -205), coin2 at (-220, 195) and
            // coin3 at (-204, -205). When mirrored, coin1 and coin3 move to world z 205 and coin2
            // to z -195.
            case 21:

                // New Layouts (21 )

                Main.coin[red].p0 = new Vector2(-125.5f, -145f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, -205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 22 puts red at (-164, 36.5), coin1 at (-204, 205), coin2 at (220, 195) and
            // coin3 at (-204, -205). coin1 and coin3 have opposite z, so mirroring swaps which of
            // them holds each of the two spots on x -204. Level 28 is this layout with x negated.
            case 22:

                //New Layouts (22)

                Main.coin[red].p0 = new Vector2(-164f, 36.5f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, 205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, -205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 23 puts red at (51, -67.7), coin1 at (-204, 205), coin2 at (220, 195) and
            // coin3 at (220, -195). coin2 and coin3 have opposite z, so mirroring swaps them
            // between those two spots.
            case 23:

                //New Layouts (23)

                Main.coin[red].p0 = new Vector2(51f, -67.7f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, 205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(220, -195);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 24 places red at (108, 171.7), coin1 at (-204, -205) and coin3 at (204, 205),
            // but it never assigns coin2. That coin keeps its earlier transform and coinStatus,
            // and the rebuild loop records wherever it already is.
            case 24:

                //New Layouts (24)

                Main.coin[red].p0 = new Vector2(108f, 171.7f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 25 is level 24 reflected in x: red at (-108, 171.7), coin1 at (204, -205) and
            // coin3 at (-204, 205). Again coin2 is left untouched.
            case 25:

                //New Layouts (25)

                Main.coin[red].p0 = new Vector2(-108f, 171.7f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 26 puts red at (-99.3, -97.5), coin1 at (-204, 205) and coin2 at (-220, -195).
            // coin3 is not placed here, so index 5 keeps its earlier position and status.
            case 26:

                //New Layouts (26)

                Main.coin[red].p0 = new Vector2(-99.3f, -97.5f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, 205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220, -195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;

            // Level 27 puts red at (137, -141), coin1 at (204, -205), coin2 at (220, 195) and
            // coin3 at (-204, -205). When mirrored, coin1 and coin3 move to world z 205 and coin2
            // to z -195.
            case 27:

                //New Layouts (27)

                Main.coin[red].p0 = new Vector2(137f, -141f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(-204, -205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 28 puts red at (164, 36.5), coin1 at (204, 205), coin2 at (-220, 195) and
            // coin3 at (204, -205). Multi case 1 uses exactly these four points without mirroring.
            case 28:

                //New Layouts (28)

                Main.coin[red].p0 = new Vector2(164f, 36.5f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, 205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(204, -205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 29 puts red at (-40.5, -76.5) and reuses level 16's other three points: coin1
            // (-204, -205), coin2 (-220, 195) and coin3 (204, 205).
            case 29:

                //New Layouts (29)

                Main.coin[red].p0 = new Vector2(-40.5f, -76.5f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(-204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(-220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                Main.coin[coin3].p0 = new Vector2(204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, -Main.coin[coin3].p0.y);
                }
                else
                {
                    Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                }
                break;

            // Level 30 is the highest case. Red sits at (107, -88), and coin1 and coin2 take level
            // 11's spots (204, -205) and (204, 205), which mirroring swaps. Any stored level of 31
            // or more matches no case.
            case 30:

                //New Layouts (30)

                Main.coin[red].p0 = new Vector2(107f, -88f);
                Main.coin[red].p1 = Main.coin[red].p0;
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, -Main.coin[red].p0.y);
                }
                else
                {
                    Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                }
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, -Main.coin[coin1].p0.y);
                }
                else
                {
                    Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                }
                Main.coin[coin2].p0 = new Vector2(204, 205);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                if (MainMenuUI.instance.isFrommpassandPlay && MainMenuUI.instance.MainGameController.strikeByForPassandPlay == "computer" && CONTROLLER.passAndPlayMode == 1)
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, -Main.coin[coin2].p0.y);
                }
                else
                {
                    Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                }
                break;
        }
        // Emptied before the refill so the list holds exactly one entry per coin for this setup,
        // in coin index order. Without this, entries from earlier setups would stay in front of
        // the new ones.
        Main.TrickShotCoinPos.Clear();
        // Runs over indices 0 to noOfCoins - 1, including coins the chosen case never moved, so
        // every coin's p0 and p1 are reset to where its clip actually is. If noOfCoins is 0, the
        // list stays empty and no coin is rebuilt.
        for(int i = 0; i < Main.noOfCoins; i++)
        {
            // Reads world x and z back, so mirrored placements are stored with the negated value:
            // board (204, 205) placed at world (204, 1, -205) ends with p0 (204, -205). The world
            // height of 1 is dropped here.
            Main.coin[i].p0 = new Vector2(Main.coin[i].clip.transform.position.x, Main.coin[i].clip.transform.position.z);
            Main.coin[i].p1 = new Vector2(Main.coin[i].clip.transform.position.x, Main.coin[i].clip.transform.position.z);
            // Each entry uses height 0, not the placement height of 1, and list index i matches
            // coin i. The mirrored coin above gives (204, 0, -205).
            Main.TrickShotCoinPos.Add(new Vector3(Main.coin[i].p0.x, 0, Main.coin[i].p0.y));
        }
        // Saves the level that was loaded, because val is not changed in this method. A first run
        // therefore stores 1, and later runs store back the value they read.
        PlayerPrefs.SetInt("Level", val);

    }
    /// <summary>
    /// Multiplayer counterpart. The layout comes from MainMenuUI.instance.trickRandomval (cases 1
    /// to 10) instead of PlayerPrefs, and every coin goes to world (x, 1, y) with no mirror check.
    /// It does not reset isHittedInOneShot, log analytics or write PlayerPrefs, but it ends with
    /// the same rebuild. A value with no case, such as 0, moves nothing, yet the rebuild still
    /// runs.
    /// </summary>
    public void SetTheLevelOfShotForMulti(int red, int coin1, int coin2)
    {
        // The case labels do not line up with the single-player levels. Multi case 1 equals single
        // level 28, case 6 equals level 7 and case 8 equals level 18; the other cases use their
        // own points, often the (±212, ±167.3) spots.
        switch (MainMenuUI.instance.trickRandomval)
        {
            // Four coins at the same points as single level 28: red at (164, 36.5), coin1 at (204,
            // 205), coin2 at (-220, 195) and coin3 at (204, -205). Because nothing is mirrored,
            // world z always equals these y values.
            case 1:

                //New Layouts (15)

                Main.coin[red].p0 = new Vector2(164f, 36.5f);
                Main.coin[red].p1 = Main.coin[red].p0;
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(-220f, 195f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                Main.coin[coin3].p0 = new Vector2(204, -205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                break;
            // Red reuses single level 2's point (33.2, 112.9). coin1 and coin2 go to (-212, 167.3)
            // and (212, 167.3), spots that cases 3, 5, 7 and 10 share. coin3 is untouched.
            case 2:

                //New Layouts Modified (2);

                Main.coin[red].p0 = new Vector2(33.2f, 112.9f);
                Main.coin[red].p1 = new Vector2(33.2f, 112.9f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // Red at (-33.2, 72.9), with coin1 and coin2 on the same (-212, 167.3) and (212,
            // 167.3) spots as case 2. coin3 keeps its earlier state.
            case 3:

                //New Layouts Modified (3);

                Main.coin[red].p0 = new Vector2(-33.2f, 72.9f);
                Main.coin[red].p1 = new Vector2(-33.2f, 72.9f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // Red at (155.3, -154.3), coin1 at (-204, -205) and coin3 at (204, 205). coin2 is
            // never assigned, so it keeps its earlier position and status, and the rebuild records
            // it as it stands.
            case 4:

                //New Layouts (4)

                Main.coin[red].p0 = new Vector2(155.3f, -154.3f);
                Main.coin[red].p1 = Main.coin[red].p0;
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-204f, -205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin3].p0 = new Vector2(204f, 205f);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                break;

            // Red at (-97, -91.9), with coin1 and coin2 again at (-212, 167.3) and (212, 167.3),
            // three coins in all.
            case 5:

                //New Layouts (5)

                Main.coin[red].p0 = new Vector2(-97f, -91.9f);
                Main.coin[red].p1 = new Vector2(-97f, -91.9f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // The same three points as single level 7: red at (91, -88), coin1 at (204, 205) and
            // coin2 at (-204, 205). Here they are never mirrored.
            case 6:

                //New Layouts (6)

                Main.coin[red].p0 = new Vector2(91f, -88f);
                Main.coin[red].p1 = Main.coin[red].p0;
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(204f, 205f);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(-204f, 205f);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // Red at (13, 168), with coin1 at (-212, 167.3) and coin2 at (212, 167.3). Red's y is
            // only 0.7 above theirs, so the three coins lie almost on one horizontal line.
            case 7:

                //New Layouts (7)

                Main.coin[red].p0 = new Vector2(13f, 168f);
                Main.coin[red].p1 = new Vector2(13f, 168f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // The four points of single level 18: red at (60, -111), coin1 at (204, -205), coin2
            // at (220, 195) and coin3 at (-204, 205).
            case 8:

                //New Layouts (8)

                Main.coin[red].p0 = new Vector2(60f, -111f);
                Main.coin[red].p1 = Main.coin[red].p0;
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(204, -205);
                Main.coin[coin1].p1 = Main.coin[coin1].p0;
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(220, 195);
                Main.coin[coin2].p1 = Main.coin[coin2].p0;
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                Main.coin[coin3].p0 = new Vector2(-204, 205);
                Main.coin[coin3].p1 = Main.coin[coin3].p0;
                Main.coin[coin3].coinStatus = "onBoard";
                Main.coin[coin3].clip.transform.position = new Vector3(Main.coin[coin3].p0.x, 1, Main.coin[coin3].p0.y);
                break;

            // Red at (-164, -79.3), with coin1 at (-212, -167.3) and coin2 at (-212, 167.3). Both
            // coins share x -212 and have opposite y.
            case 9:

                //New Layouts (9)

                Main.coin[red].p0 = new Vector2(-164f, -79.3f);
                Main.coin[red].p1 = new Vector2(-164f, -79.3f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, -167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, -167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);
                break;

            // The only layout with five coins. Red sits at (33.2, -79.3), and the other four fill
            // every sign combination of (±212, ±167.3): coin1 at (-212, 167.3), coin2 at (212,
            // 167.3), then index 3 and index 4 in the lower half.
            case 10:

                //New Layouts (10) 2P


                Main.coin[red].p0 = new Vector2(33.2f, -79.3f);
                Main.coin[red].p1 = new Vector2(33.2f, -79.3f);
                Main.coin[red].clip.transform.position = new Vector3(Main.coin[red].p0.x, 1, Main.coin[red].p0.y);
                Main.coin[coin1].p0 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].p1 = new Vector2(-212f, 167.3f);
                Main.coin[coin1].coinStatus = "onBoard";
                Main.coin[coin1].clip.transform.position = new Vector3(Main.coin[coin1].p0.x, 1, Main.coin[coin1].p0.y);
                Main.coin[coin2].p0 = new Vector2(212f, 167.3f);
                Main.coin[coin2].p1 = new Vector2(212f, 167.3f);
                Main.coin[coin2].coinStatus = "onBoard";
                Main.coin[coin2].clip.transform.position = new Vector3(Main.coin[coin2].p0.x, 1, Main.coin[coin2].p0.y);

                // Literal indices 3 and 4 are used here, not coin3 (which is 5). If red, coin1 or
                // coin2 equals 3 or 4, these later lines decide that coin's final spot. Main.coin
                // needs at least five entries for this case.
                Main.coin[3].p0 = new Vector2(212f, -167.3f);
                Main.coin[3].p1 = new Vector2(212f, -167.3f);
                Main.coin[3].coinStatus = "onBoard";
                Main.coin[3].clip.transform.position = new Vector3(Main.coin[3].p0.x, 1, Main.coin[3].p0.y);

                Main.coin[4].p0 = new Vector2(-212f, -167.3f);
                Main.coin[4].p1 = new Vector2(-212f, -167.3f);
                Main.coin[4].coinStatus = "onBoard";
                Main.coin[4].clip.transform.position = new Vector3(Main.coin[4].p0.x, 1, Main.coin[4].p0.y);

                break;
        }
        // Same rebuild as in the single-player method: clearing first keeps one entry per coin for
        // this setup only.
        Main.TrickShotCoinPos.Clear();
        // Every coin below noOfCoins is read back, moved or not. With no mirroring, each moved
        // coin's p0 equals the board point set in its case; for example, coin3 in case 1 reads
        // back as (204, -205).
        for (int i = 0; i < Main.noOfCoins; i++)
        {
            Main.coin[i].p0 = new Vector2(Main.coin[i].clip.transform.position.x, Main.coin[i].clip.transform.position.z);
            Main.coin[i].p1 = new Vector2(Main.coin[i].clip.transform.position.x, Main.coin[i].clip.transform.position.z);
            // List entries use height 0 and follow coin index order, so entry i describes
            // Main.coin[i] at its freshly placed x and z.
            Main.TrickShotCoinPos.Add(new Vector3(Main.coin[i].p0.x, 0, Main.coin[i].p0.y));
        }
    }
}
