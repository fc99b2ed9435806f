using System;
using UnityEngine;

/// <summary>
/// This is Trick Shot Level Button Click
/// </summary>
public class TrickShotButtonClick : MonoBehaviour {

	/// <summary> 
	///  Start is called before the first frame update
	/// </summary> 
	void Start () {
	
	}
	

	void Update () {
        
	}
    public void OnClick()
    {
        // The object's name must be a plain integer, since Int32.Parse throws on anything else;
        // setLevelForUI and updateUI rename each level button to its level number.
        MainMenuUI.instance.TrickListItemClicked(Int32.Parse(gameObject.name));
    }
}
