/*
 * Runs an intro cutscene that switches between cameras and fades a full-screen sprite, then hands
 * control back to the main camera and the game. The public entry points start iTween camera moves,
 * and their oncomplete callbacks (Anim2, AnimOver) advance the sequence. FixedUpdate drives the
 * fades through actionanim: 0 fades the overlay out, 2 fades it in, 1 drifts Cinematicam1 and -1
 * idles. isstart keeps a camera move from starting twice until a fade finishes and clears it.
 * mainanimOver closes the cutscene by restoring the main camera, setting the game controller's
 * action to 5000 and disabling this object.
 */
using UnityEngine;

public class CinematicAnim : MonoBehaviour
{
	public Camera MainCamera, Cinematicam1, Cinematicam2;
	public UISprite blackAlpha;

	/// <summary>
	/// actionanim selects the FixedUpdate branch; cutscene records the stage reached, set to 1 by
	/// Anim2 and 10 by AnimOver.
	/// </summary>
	public int actionanim = -1,cutscene;
	/// <summary>
	/// alphaval is the overlay alpha on a 0 to 255 scale and is cast to a byte each step.
	/// </summary>
	public float alphaval = 255f, zval = 1f,zpos=1f;
	public GameObject coinsHolder, striker, direction, rotationInd, CameraHolder2;
    public bool blackAlphabool;

    private void Start()
    {
    }

    private void FixedUpdate()
	{
		switch (actionanim)
		{
			case 0:
				// At 1.5 per step, a fade from 255 falls below 180 on step 51 and reaches 19.5 on
				// step 157, after which the else branch resets.
				if (alphaval > 20)
				{
                    alphaval -= 1.5f;
                    blackAlpha.color = new Color32(255, 255, 255, (byte)alphaval);
                    if(alphaval < 180f)
                    {
                        // Once the overlay is partly see-through, the second camera move starts;
                        // because of isstart, repeated calls here do nothing.
                        if (cutscene != 0)
                        {
                            startCameraAnim2();
                        }
                    }
                   
                }
				else
				{
                    // Applies the last faded value before restoring alphaval to 255 for the next
                    // fade.
                    blackAlpha.color = new Color32(255, 255, 255, (byte)alphaval);
                    alphaval = 255;
					actionanim = -1;
                    isstart = false;
                }
				break;
            case 2:
                // Fades in from 10: 10 + 3.5 × 70 = 255, so after 70 steps the else branch runs
                // and picks the next stage.
                if (alphaval > 0 && alphaval < 253)
                {
                    alphaval += 3.5f;
                    blackAlpha.color = new Color32(255, 255, 255, (byte)alphaval);
                }
                else
                {
                    blackAlpha.color = new Color32(255, 255, 255, (byte)alphaval);
                    alphaval = 255;
                    actionanim = -1;
                    // Coming from Anim2, the fade leads into the second camera shot; otherwise the
                    // cutscene ends.
                    if (cutscene == 1)
                    {
                        CamAnim2();
                    }
                    else
                    {
                        mainanimOver();
                    }
                    isstart = false;
                }
                break;
            case 1:
                // zval starts at 1 and only grows, so while actionanim is 1 this branch turns and
                // pushes Cinematicam1 on every fixed step.
                if (zval > 0)
                {
                    zval += 0.0000000025f;
                    zpos += 0.0000000025f;
                    Cinematicam1.gameObject.transform.Rotate(0f, -zval, 0f);
                    Cinematicam1.gameObject.transform.Translate(0f, 0f, zpos);
                }
                
                break;
			default:
				break;
		}
	} 
    
	/// <summary>
	/// Hides the main camera and play objects behind an opaque overlay, then starts the fade-out
	/// and the second camera's turn together.
	/// </summary>
	public void StartCinematicAnim1 ()
	{
		MainCamera.gameObject.SetActive (false);
		coinsHolder.SetActive(false);
		striker.SetActive(false);
		direction.SetActive(false);
		rotationInd.SetActive(false);
		blackAlpha.color = new Color32(255,255,255,255);
        blackAlpha.gameObject.SetActive(true);
        Cinematicam2.gameObject.SetActive(true);
        actionanim = 0;
        startCameraAnim2();
    }

   

    public void startDummymovement()
    {
        Debug.Log("startCameraAnim=======");
        iTween.RotateTo(Cinematicam1.gameObject, iTween.Hash("y", -30, "time", 6f, "easetype", "linear"));
        Vector3 trt = new Vector3(1021, 850, -1220);

        iTween.MoveTo(Cinematicam1.gameObject, iTween.Hash("position", trt, "time", 6f, "easetype", "linear"));
    }

    public bool isstart;
    public void startCameraAnim()
    {
        if(!isstart)
        {
            Debug.Log("startCameraAnim=======");
            iTween.RotateTo(Cinematicam1.gameObject, iTween.Hash("y", -125, "time", 5.2f, "easetype", "linear"));
            Vector3 trt = new Vector3(1021, 612, 700);

            // On arrival iTween calls Anim2 on this object, which fades the overlay back in.
            iTween.MoveTo(Cinematicam1.gameObject, iTween.Hash("position", trt, "time", 5f, "easetype", "linear", "oncomplete", "Anim2", "oncompletetarget", gameObject));
            isstart = true;
        }
    }
    public void startCameraAnim2()
    {
        if (!isstart)
        {
            // The board objects are shown again because this shot frames them; AnimOver runs when
            // the 8-second turn completes.
            coinsHolder.SetActive(true);
            striker.SetActive(true);
            direction.SetActive(true);
            rotationInd.SetActive(true);
            Debug.Log("startCameraAnim=2222======");
            iTween.RotateTo(CameraHolder2, iTween.Hash("y", 2f, "time", 8f, "easetype", "linear", "oncomplete", "AnimOver", "oncompletetarget", gameObject));
            isstart = true;
        }
    }
    
    public void Anim2()
    {
        blackAlpha.color = new Color32(255, 255, 255, 10);
        blackAlpha.gameObject.SetActive(true);
        actionanim = 2;
        alphaval = 10;
        cutscene = 1;
    }
    /// <summary>
    /// Switches from the first to the second cinematic camera under a fully opaque overlay, then
    /// starts a fade-out from 255.
    /// </summary>
    public void CamAnim2()
    {
        
        blackAlpha.color = new Color32(255, 255, 255, 255);
        Cinematicam1.gameObject.SetActive(false);
        Cinematicam2.gameObject.SetActive(true);
        coinsHolder.SetActive(true);
        striker.SetActive(true);
        direction.SetActive(true);
        rotationInd.SetActive(true);

        alphaval = 255;
        actionanim = 0;
    }
    public void AnimOver()
    {
        // The overlay set up here is hidden again at once by mainanimOver.
        blackAlpha.color = new Color32(255, 255, 255, 10);
        blackAlpha.gameObject.SetActive(true);
        alphaval = 10;
        cutscene = 10;
        mainanimOver();
    }
    public void mainanimOver()
    {
        
        blackAlpha.gameObject.SetActive(false);
        MainCamera.gameObject.SetActive(true);
        MainMenuUI.instance.MainGameController.action = 5000;
        gameObject.SetActive(false);
    }
}
