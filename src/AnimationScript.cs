/*
 * Plays NGUI tweens on game objects, keeping each live tween component in one of four fixed pools,
 * one each for position, rotation, scale and alpha. Each play method takes the first empty slot of
 * its pool, reuses or adds the matching component on the target, sets it up and starts it forward.
 * A finish callback destroys the component and empties the slot, so slots free up as tweens end,
 * while reset clears every pool at once. Awake must run before any play or reset call, since it
 * creates the pools.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationScript : MonoBehaviour {

	private TweenColor tweenColor;
	private TweenPosition[] tweenPosition;
	private TweenScale[] tweenScale;
	private TweenRotation[] tweenRotation;
	private TweenAlpha[] tweenAlpha;
	private TweenTransform tweenTransform;

    public Vector3 fromScale = new Vector3(0f, 0f, 0f);
    public Vector3 toScale = new Vector3(1f, 1f, 1f);

    public Transform uiGoatsCaptured;

    /// <summary>
    /// Gives each pool six slots, so at most six tweens of one kind are tracked at a time. A
    /// seventh call while all six are busy finds no empty slot and plays nothing.
    /// </summary>
    void Awake()
    {
        tweenPosition = new TweenPosition[6];
        tweenScale = new TweenScale[6];
        tweenRotation = new TweenRotation[6];
        tweenAlpha = new TweenAlpha[6];
    }

    /// <summary>
    /// Destroys every pooled tween component and nulls its slot, freeing all four pools at once.
    /// One index walks all four pools because Awake gives them the same length.
    /// </summary>
    public void reset()
    {

        for (int i = 0; i < tweenPosition.Length; i++)
        {

           

            if (tweenPosition[i] != null)
            {
                NGUITools.Destroy(tweenPosition[i]);
                tweenPosition[i] = null;
            }

            if (tweenScale[i] != null)
            {
                NGUITools.Destroy(tweenScale[i]);
                tweenScale[i] = null;
            }

            if (tweenRotation[i] != null)
            {
                NGUITools.Destroy(tweenRotation[i]);
                tweenRotation[i] = null;
            }

            if (tweenAlpha[i] != null)
            {
                NGUITools.Destroy(tweenAlpha[i]);
                tweenAlpha[i] = null;
            }


        }
    }

    #region ByPosition

    public void playTheAnimationByPosition(GameObject obj, Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method, UITweener.Style style, float delay)
    {

        for (int i = 0; i < tweenPosition.Length; i++)
        {
            // Only an empty slot is taken, and the break below ends the search. For example, if
            // slots 0 and 1 hold running tweens, slot 2 is used.
            if (tweenPosition[i] == null)
            {
                // An existing TweenPosition on the object is reused before a new one is added, so
                // the object keeps a single component of this type.
                tweenPosition[i] = obj.GetComponent<TweenPosition>();

                if (tweenPosition[i] == null)
                {
                    tweenPosition[i] = obj.AddComponent<TweenPosition>();
                }

               

                // Returns the tween to its starting state before the new values are applied.
                tweenPosition[i].ResetToBeginning();
                tweenPosition[i].from = fromPosition;
                tweenPosition[i].to = toPosition;
                tweenPosition[i].style = style;
                tweenPosition[i].method = method;
                tweenPosition[i].duration = duration;
                tweenPosition[i].delay = delay;
                // The callback captures the loop variable i. Since the loop breaks right after
                // this setup, i keeps this slot's index and the callback frees the right slot.
                // After freeing it, the callback tells the main menu that a multiplayer animation
                // ended, but only while the quick play panel is shown.
                tweenPosition[i].AddOnFinished(delegate
                {
                    NGUITools.Destroy(tweenPosition[i]);
                    tweenPosition[i] = null;

                    if(CONTROLLER.isMultiPlayer && MainMenuUI.instance.obj_QuickPlayPanel.activeSelf)
                        MainMenuUI.instance.EndOfMultiAnim();

                }
                );
                tweenPosition[i].PlayForward();
                break;//Once it finds a free slot, it breaks out from the loop
            }
        }

    }

    /// <summary>
    /// Uses the same slot search and setup as the position path, but on the rotation pool. Here
    /// fromPosition and toPosition are the TweenRotation start and end values.
    /// </summary>
    public void playTheAnimationByRotation(GameObject obj, Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method, UITweener.Style style, float delay)
    {

        for (int i = 0; i < tweenRotation.Length; i++)
        {
            if (tweenRotation[i] == null)
            {
                tweenRotation[i] = obj.GetComponent<TweenRotation>();

                if (tweenRotation[i] == null)
                {
                    tweenRotation[i] = obj.AddComponent<TweenRotation>();
                }



                tweenRotation[i].ResetToBeginning();
                tweenRotation[i].from = fromPosition;
                tweenRotation[i].to = toPosition;
                tweenRotation[i].style = style;
                tweenRotation[i].method = method;
                tweenRotation[i].duration = duration;
                tweenRotation[i].delay = delay;
                tweenRotation[i].AddOnFinished(delegate
                {
                    NGUITools.Destroy(tweenRotation[i]);
                    tweenRotation[i] = null;

                    if (CONTROLLER.isMultiPlayer && MainMenuUI.instance.obj_QuickPlayPanel.activeSelf)
                        MainMenuUI.instance.EndOfMultiAnim();

                }
                );

                tweenRotation[i].PlayForward();
                break;//Once it finds a free slot, it breaks out from the loop
            }
        }

    }

    #endregion

    #region ByScale

    /// <summary>
    /// Follows the position path on the scale pool, but without a ResetToBeginning call before
    /// setup and without the multiplayer notice in the finish callback.
    /// </summary>
    public void playTheAnimationByScale(GameObject obj, Vector3 fromPosition, Vector3 toPosition, float duration, UITweener.Method method, UITweener.Style style, float delay)
    {

        for (int i = 0; i < tweenScale.Length; i++)
        {
            if (tweenScale[i] == null)
            {
                tweenScale[i] = obj.GetComponent<TweenScale>();

                if (tweenScale[i] == null)
                {
                    tweenScale[i] = obj.AddComponent<TweenScale>();
                }

                tweenScale[i].from = fromPosition;
                tweenScale[i].to = toPosition;
                tweenScale[i].style = style;
                tweenScale[i].method = method;
                tweenScale[i].duration = duration;
                tweenScale[i].delay = delay;
                tweenScale[i].AddOnFinished(delegate
                {
                    NGUITools.Destroy(tweenScale[i]);
                    tweenScale[i] = null;
                }
                );

                tweenScale[i].PlayForward();
                break;//Once it finds a free slot, it breaks out from the loop
            }
        }

    }

    #endregion

    #region ByAlpha

    /// <summary>
    /// Works like the scale path but on the alpha pool, tweening a single float from fromPosition
    /// to toPosition.
    /// </summary>
    public void playTheAnimationByAlpha(GameObject obj, float fromPosition, float toPosition, float duration, UITweener.Method method, UITweener.Style style, float delay)
    {

        for (int i = 0; i < tweenAlpha.Length; i++)
        {
            if (tweenAlpha[i] == null)
            {
                tweenAlpha[i] = obj.GetComponent<TweenAlpha>();

                if (tweenAlpha[i] == null)
                {
                    tweenAlpha[i] = obj.AddComponent<TweenAlpha>();
                }

                tweenAlpha[i].from = fromPosition;
                tweenAlpha[i].to = toPosition;
                tweenAlpha[i].style = style;
                tweenAlpha[i].method = method;
                tweenAlpha[i].duration = duration;
                tweenAlpha[i].delay = delay;
                // Freeing the slot here lets later alpha calls reuse it. A tween that never
                // finishes, such as one with a looping style, keeps its slot until reset runs.
                tweenAlpha[i].AddOnFinished(delegate
                {
                    NGUITools.Destroy(tweenAlpha[i]);
                    tweenAlpha[i] = null;
                }
                );

                tweenAlpha[i].PlayForward();
                break;//Once it finds a free slot, it breaks out from the loop
            }
        }

    }

    #endregion

}
