/*
 * Flies one coin along the entry page's AIwaypointArray path while spinning and rescaling it, then
 * parks it at the first waypoint and switches itself off. OnEnable restarts the flight, so each
 * activation plays it once. Update advances the progress every frame, and once it passes 1 it sets
 * the page's stopAnim flag, which ends EntryFeePage's wrap-around of the AI coin sequence.
 */
using UnityEngine;

public class AiCoinAnimation : MonoBehaviour
{
    public float percentsPerSecond = 5f, currentPathPercent;
    public int rot;
    public EntryFeePage entryScript;

    public void OnEnable()
    {
        // Overrides the inspector value: at 2 path units per second a full flight lasts about half
        // a second, whatever the frame rate.
        percentsPerSecond = 2f;
        currentPathPercent = 0;
        iTween.PutOnPath(gameObject, entryScript.AIwaypointArray, currentPathPercent);
        rot = 0;
    }

    void Update()
    {
        if (currentPathPercent <= 1 && gameObject.activeSelf)
        {
            // Range(2, 9) yields 2 to 8, so rot grows on roughly 3 frames in 7; past 90 it drops
            // back to 5, which keeps the spin speed bounded.
            int dm = Random.Range(2, 9);
            if (dm < 5)
            {
                rot++;
                if (rot > 90)
                    rot = 5;
            }
            if (currentPathPercent < 0.4f)
            {
                gameObject.transform.Rotate(-rot * 2, 0, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 3), (currentPathPercent / 3), (currentPathPercent / 3));
            }
            else if (currentPathPercent < 0.6f)
            {
                gameObject.transform.Rotate(-rot, (rot / 1.5f), 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 5), (currentPathPercent / 5), (currentPathPercent / 5));
            }
            else
            {
                gameObject.transform.Rotate(-rot / 2, rot, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 7), (currentPathPercent / 7), (currentPathPercent / 7));
            }

            currentPathPercent += percentsPerSecond * Time.deltaTime;
            iTween.PutOnPath(gameObject, entryScript.AIwaypointArray, currentPathPercent);
        }
        else
        {
            entryScript.stopAnim = true;
            // With no arguments, iTween.Stop halts every running iTween in the scene, not only
            // this coin's.
            iTween.Stop();
            gameObject.transform.position = entryScript.AIwaypointArray[0].position;
            gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.8f);
            gameObject.transform.Rotate(77, 0, 0);
            currentPathPercent = 0;
            gameObject.SetActive(false);
            rot = 0;
        }

    }
}
