/*
 * Flies one coin along the entry page's TrickPointArray path for the trick-shot fee screen,
 * spinning it and scaling it by how far it has travelled. OnEnable places it at the path start
 * with a speed of 2 units per second, and Update moves it each frame. When the progress passes 1,
 * it sets the page's stopAnim, returns to the first waypoint and deactivates, so each activation
 * plays one flight.
 */
using UnityEngine;

public class TrickShotCoinAnim : MonoBehaviour
{

    public float percentsPerSecond = 5f, currentPathPercent;
    public int rot;
    public EntryFeePage entryScript;

    void Start()
    {

    }
    public void OnEnable()
    {
        currentPathPercent = 0;
        percentsPerSecond = 2f;
        rot = 0;
        iTween.PutOnPath(gameObject, entryScript.TrickPointArray, currentPathPercent);
    }

    void Update()
    {

        if (currentPathPercent <= 1 && gameObject.activeSelf)
        {
            // Values 2 to 8 are possible, so rot grows on about 3 frames in 7 and wraps from 91
            // back to 5.
            int dm = Random.Range(2, 9);
            if (dm < 5)
            {
                rot++;
                if (rot > 90)
                    rot = 5;
            }
            // Below 0.4 the coin grows from nothing to about 0.133, then rescales to progress/5
            // and progress/7 in the later bands.
            if (currentPathPercent < 0.4f)
            {
                gameObject.transform.Rotate(-rot * 2, 0, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 3), (currentPathPercent / 3), (currentPathPercent / 3));
            }
            else if (currentPathPercent < 0.6f)
            {
                gameObject.transform.Rotate(-rot, (rot / 2), 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 5), (currentPathPercent / 5), (currentPathPercent / 5));
            }
            else
            {
                gameObject.transform.Rotate(-rot / 2, rot, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 7), (currentPathPercent / 7), (currentPathPercent / 7));
            }

            // Progress grows with frame time, so a run takes about half a second; the step that
            // passes 1 still places the coin, and the next frame resets it.
            currentPathPercent += percentsPerSecond * Time.deltaTime;
            iTween.PutOnPath(gameObject, entryScript.TrickPointArray, currentPathPercent);
        }
        else
        {
            entryScript.stopAnim = true;
            // With no arguments, iTween.Stop halts every running iTween in the scene.
            iTween.Stop();
            gameObject.transform.position = entryScript.TrickPointArray[0].position;
            gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.8f);
            gameObject.transform.Rotate(77, 0, 0);
            currentPathPercent = 0;
            gameObject.SetActive(false);
            rot = 0;
        }

    }
}
