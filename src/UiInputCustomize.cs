/*
 * Works around the name input field by reacting to the player-2 name label and to the screen
 * orientation. Update clears the label on the first frame the field is selected. The first frame
 * the label is empty, it also flips the landscape side. testOnSubmit resets both counters, flips
 * the side back, and hands orientation back to auto-rotation.
 */
using UnityEngine;

public class UiInputCustomize : MonoBehaviour {
	private UIInput thisInput;
	public static UiInputCustomize instanse;
    /// <summary>
    /// Frame counters used as one-shot guards: each acts only when it reaches 1, and only
    /// testOnSubmit sets them back to 0.
    /// </summary>
    public int a, b;

	void Awake(){
		instanse = this;
	}
	// Use this for initialization
	void Start () {

        // Update reads this field every frame, so the UIInput has to sit on the same object.
        thisInput = transform.GetComponent<UIInput>();
        
	}
	
	// Update is called once per frame
	void Update () {
        // The counter keeps rising every frame while the field stays selected, so the label is
        // cleared only once per selection.
        if (thisInput.isSelected)
        {
            a++;
            if (a == 1)
            {
                MainMenuUI.instance.MainGameController.passandPlayOppsideuiPlayer2Name.text = string.Empty;
                Debug.Log("uiinputCustomize---==");
            }


        }
         if (MainMenuUI.instance.MainGameController.passandPlayOppsideuiPlayer2Name.text == string.Empty)
         {
            b++;
             if (b == 1)
             {
                // Swapping between the two landscape sides leaves a portrait screen as it is.
                if (Screen.orientation == ScreenOrientation.LandscapeLeft) {
                      Screen.orientation = ScreenOrientation.LandscapeRight;
                      } else  if (Screen.orientation == ScreenOrientation.LandscapeRight) {
                      Screen.orientation = ScreenOrientation.LandscapeLeft;
                      }
                     Debug.Log("TESTOnCLICK=====");
              }
         }
        
    }
    public void testOnSubmit()
    {
        Debug.Log("TESTONSUBMIT---==");
        a = 0;
        b = 0;
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }
        else if (Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        // Under AutoRotation these flags set which orientations the screen may turn to, and all
        // four are cleared before the switch.
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = false;
        Screen.orientation = ScreenOrientation.AutoRotation;
        Debug.Log("TESTONSUBMIT---==1" + a + "/" + b);
    }
    public void testOnChange()
    {
        Debug.Log("TESTONCHANGE=====");
    }
}
