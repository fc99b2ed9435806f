using UnityEngine;

/// <summary>
/// The online connect screen (MainMenuUI.namePickerScript). isInConnecting is true while the
/// match controller (PhotonMatchGui) looks for an opponent; it clears it once the opponent is
/// found or the search stops, and the home reset clears it too.
/// </summary>
public class NamepickerGui : MonoBehaviour
{
	public bool isInConnecting;
}
