/*
 * Toggles the striker selection panels and keeps the coin label current.
 */
using UnityEngine;
public class GameScreen : MonoBehaviour
{

    public GameObject StrikerBtn, StrikerScroll, GameScreenPage, StrikerSelection;
    public UILabel Coins;
    void Start()
    {
    }
    void Update()
    {
        // Re-read every frame so the label follows any change to CONTROLLER.coinsValue.
        Coins.text = CONTROLLER.coinsValue;
    }
    public void ChangeStriker()
    {

        StrikerBtn.SetActive(false);
        StrikerScroll.SetActive(true);
    }
    public void OkBtn()
    {
        StrikerSelection.SetActive(false);
        GameScreenPage.SetActive(true);
    }
}
