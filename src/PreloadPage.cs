/*
 * Holds the preload screen for two seconds, then starts a coroutine that waits one frame and
 * restarts itself by name, so one copy runs each frame while this behaviour is enabled.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;
using UnityEngine.UI;

public class PreloadPage : MonoBehaviour {
	
	protected void Start()
	{
		StartCoroutine (LoadMenuScene ());
	}


    IEnumerator ShowPregress()
    {
            yield return null;

        // Started by string, so StopCoroutine("ShowPregress") can end the chain.
        StartCoroutine ("ShowPregress");
    }


	IEnumerator LoadMenuScene()
	{
		yield return StartCoroutine (ProceedLoadingMenuScene ());
	}

	public IEnumerator ProceedLoadingMenuScene() {

        yield return new WaitForSeconds(2);

        StartCoroutine ("ShowPregress");
	}
}
