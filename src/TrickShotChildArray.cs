using UnityEngine;

/// <summary>
/// This is to do Trick Shot 
/// </summary>
public class TrickShotChildArray : MonoBehaviour
{
    /// <summary>
    /// Each array holds one entry per level slot in the stage (10), except UIStar, which holds
    /// three per slot: slot j uses indices 3*j to 3*j+2.
    /// </summary>
    public UILabel[] levl;
    public GameObject[] Star;
    public GameObject[] EmptyStar;
    public GameObject[] UIStar;
    public GameObject[] Lock;
    public UIButton[] LevelButton;
}
