/*
 * Declares a header label and two methods that have empty bodies.
 */
using UnityEngine;

public class RanklistGameOn : MonoBehaviour
{
    public void qualifier1Detail(string header, string rank1, string rank2, string rank3)
    {
    }

    public UILabel qualifier1Header;
    public void displayList(int header)
    {

    }
}
