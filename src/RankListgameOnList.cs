/*
 * Holds a username label and a serial-number label for one row of a list.
 */
using UnityEngine;

public class RankListgameOnList : MonoBehaviour
{
    private void Start()
    {
       
    }

    private void Update()
    {
        
    }

    public UILabel username;

    public UILabel sno;
}
