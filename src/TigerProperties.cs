/*
 * Stores an integer board position for its object, starting at -1.
 */
using UnityEngine;

public class TigerProperties : MonoBehaviour
{
    public int positionInBoard = -1;
}
