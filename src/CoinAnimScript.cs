/*
 * Flies one coin along the entry page's waypointArray path, spinning it and scaling it with its
 * progress, then parks it at the first waypoint and deactivates it. OnEnable puts it at the path
 * start, and Update moves it one step per frame. On the frame the progress passes 1, it sets the
 * page's stopAnim so that EntryFeePage stops restarting the player coin sequence.
 */
using UnityEngine;

public class CoinAnimScript : MonoBehaviour {
    
    public float percentsPerSecond = 5f, currentPathPercent;
    public int rot;
    public EntryFeePage entryScript;

	void Start () 
	{
        
	}
    public void OnEnable()
    {
        percentsPerSecond = 2f;
        currentPathPercent = 0;
        iTween.PutOnPath(gameObject, entryScript.waypointArray, currentPathPercent);
        rot = 0;
    }

	void Update () 
	{

        if (currentPathPercent <= 1 && gameObject.activeSelf)
        {
            int dm = Random.Range(2, 9);
            if (dm < 5)
            {
                rot++;
                if (rot > 90)
                    rot = 5;
            }
            // Scale follows progress in three bands: 0.3 gives 0.1, 0.5 gives 0.1 and 0.9 about
            // 0.129. The coin shrinks slightly at each band edge, for example from 0.133 to 0.08
            // at 0.4.
            if (currentPathPercent < 0.4f)
            {
                gameObject.transform.Rotate(-rot * 2, 0, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 3), (currentPathPercent / 3), (currentPathPercent / 3));
            }
            else if (currentPathPercent < 0.6f)
            {
                // rot / 2 is integer division, so a rot of 7 gives 3 degrees of yaw.
                gameObject.transform.Rotate(-rot, (rot / 2), 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 5), (currentPathPercent / 5), (currentPathPercent / 5));
            }
            else
            {
                gameObject.transform.Rotate(-rot / 2, rot, 0);
                gameObject.transform.localScale = new Vector3((currentPathPercent / 7), (currentPathPercent / 7), (currentPathPercent / 7));
            }

            currentPathPercent += percentsPerSecond * Time.deltaTime;
            iTween.PutOnPath(gameObject, entryScript.waypointArray, currentPathPercent);
        }
        else
        {
            entryScript.stopAnim = true;
            // With no arguments, iTween.Stop halts every running iTween in the scene.
            iTween.Stop();
            gameObject.transform.position = entryScript.waypointArray[0].position;
            gameObject.transform.localScale = new Vector3(0.08f, 0.08f, 0.8f);
            gameObject.transform.Rotate(77, 0, 0);
            currentPathPercent = 0;
            gameObject.SetActive(false);
            rot = 0;
        }
        
    }
}
