using UnityEngine;

/// <summary>
/// Holds the star objects and win banner for the win screen. It has no behaviour of its own.
/// </summary>
public class WinningAnimationScript : MonoBehaviour {

    public GameObject[] stars;
    public GameObject youWin;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
    }
}
