using UnityEngine;

public class StoreInit : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        // Requires MainMenuUI.instance to be set before this Start runs.
        MainMenuUI.instance.store.initIAB();
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    private void initIAB()
    {

    }
}
