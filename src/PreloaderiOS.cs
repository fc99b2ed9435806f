using UnityEngine;

/// <summary>
/// Holds a WelcomeScreen reference; its Awake and Update do nothing.
/// </summary>
public class PreloaderiOS : MonoBehaviour
{
    public GameObject WelcomeScreen;

    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
