/*
 * Shows the welcome screen only on the first launch, remembered by a PlayerPrefs key, and
 * otherwise moves straight on to nextObject behind a loading indicator.
 */
using UnityEngine;

public class WelcomeScript : MonoBehaviour
{

	public GameObject nextObject;
	public GameObject loading;

	public WelcomeScript()
	{
	}
	void Start ()
	{	
		Debug.Log ("preloader////..km1");
		if (!PlayerPrefs.HasKey ("Welcome_Screen_Closed1"))
		{
			Debug.Log ("preloader////..km2");
			PlayerPrefs.SetString ("Welcome_Screen_Closed1", "1");
			gameObject.SetActive (true);
		}
		else
		{
			Debug.Log ("preloader////..km3");
			gotoNext ();
		}
	}

	public void gotoNext ()
	{
		loading.SetActive(true);
		Invoke("nextOne", 0.5f);
		gameObject.SetActive (false);
	}
	public void nextOne ()
	{
		if (nextObject != null) {
			nextObject.SetActive (true);
		}
		NGUITools.Destroy(gameObject);
	}


	void Update ()
	{
		// Escape skips the welcome screen the same way its button does.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gotoNext ();
		}

	}
}
