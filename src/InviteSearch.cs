/*
 * Filters the invitable-friends list by the text in inviteSearch. searchInviteFriends first
 * destroys earlier search results, counts the matching friends to size the toggle array, then
 * walks the list again: matches are rebuilt through FriendsListScript.searchInviteAllFriends into
 * two grids by alternating count, and the original rows are hidden. An empty search term matches
 * every entry and restores the original list.
 */
using UnityEngine;

public class InviteSearch : MonoBehaviour {
	public UILabel inviteSearch;
	public FriendsListScript friendListScript;

	public static InviteSearch instance;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The singleton is set in the constructor rather than Awake, so it points at the most recently
	/// constructed instance.
	/// </summary>
	public InviteSearch ()
	{
		instance = this;
	}

	public void searchInviteFriends ()
	{
		
		int j = 0;
		int n = 0;
		int m = 0;
		// Search results from the previous call are destroyed so they do not pile up in the grids.
		if (FriendsListScript.instance.inviteSearchGridItems != null) {
			foreach (GameObject go in FriendsListScript.instance.inviteSearchGridItems) {
				NGUITools.Destroy (go);
			}
			FriendsListScript.instance.inviteSearchGridItems.Clear ();
		}

		for (int i = 0; i < FriendsListScript.instance.searckInvitableFriendsToggle.Length; i++) {
			FriendsListScript.instance.searckInvitableFriendsToggle [i] = null;
		}
		Debug.Log ("@@@@@@@@...." + FriendsListScript.instance.searckInvitableFriendsToggle.Length);
		for (int i = 0; i < FriendsListScript.instance.uiIniteFriendsGridItems.Count; i++) {
			Debug.Log ("@@@@@@@@1......");
			FriendsListItem listContentLabel = FriendsListScript.instance.uiIniteFriendsGridItems [i].GetComponent<FriendsListItem> ();
			string listContent = listContentLabel.ListContentLabel.text;

			string inviteSearchText = inviteSearch.text;
			// The term is lowercased then title-cased with en-US rules, so "jOHN smith" becomes
			// "John Smith"; Contains is case-sensitive, so only names stored with that casing
			// match.
			inviteSearchText = new System.Globalization.CultureInfo ("en-US", false).TextInfo.ToTitleCase (inviteSearchText.ToLower ());
			// An empty term is contained in every string, so m then equals the whole list count.
			if (listContent.Contains (inviteSearchText)) {
				m++;
			}



		}

		// Replaces the array with one sized to the number of matches counted in the first pass.
		FriendsListScript.instance.searckInvitableFriendsToggle = new UIToggle[m];
		Debug.Log ("inviteFriendsToggleIn..." + m + "......" + n);
		Debug.Log ("@@@@@@@@11......" + m);
		for (int i = 0; i < FriendsListScript.instance.uiIniteFriendsGridItems.Count; i++) {
			Debug.Log ("@@@@@@@@2......");
			FriendsListItem listContentLabel = FriendsListScript.instance.uiIniteFriendsGridItems [i].GetComponent<FriendsListItem> ();
			string listContent = listContentLabel.ListContentLabel.text;
			FriendsListItem iconImageLabel = FriendsListScript.instance.uiIniteFriendsGridItems [i].GetComponent<FriendsListItem> ();

			UILabel iconImageLabelurl = iconImageLabel.Url;


			FriendsListItem iconImageLabelId = FriendsListScript.instance.uiIniteFriendsGridItems [i].GetComponent<FriendsListItem> ();

			UILabel iconImageLabelIdText = iconImageLabelId.Id;


		

			Debug.Log ("@@@@@@@@3......" + iconImageLabelurl.text);

			string inviteSearchText = inviteSearch.text;
			inviteSearchText = new System.Globalization.CultureInfo ("en-US", false).TextInfo.ToTitleCase (inviteSearchText.ToLower ());
			if (listContent.Contains (inviteSearchText)) {
				Debug.Log ("@@@@@@@@4........" + inviteSearchText);
				// An empty search restores every original row and selects its toggle; the layout
				// is refreshed once the last row is reached.
				if (inviteSearchText == string.Empty) {
					Debug.Log ("@@@@@@@@5.........");
					FriendsListScript.instance.uiIniteFriendsGridItems [i].SetActive (true);
					FriendsListScript.instance.invitableFriendsToggle [i].value = true;
					if (i == FriendsListScript.instance.uiIniteFriendsGridItems.Count - 1) {
						FriendsListScript.instance.inviteScrollviewComponent.ResetPosition ();
						FriendsListScript.instance.inviteGrid1.repositionNow = true;
						FriendsListScript.instance.inviteGrid2.repositionNow = true;
					}
				} else {
					// inviteFriendID is cleared on each match, so earlier selections do not
					// survive a non-empty search.
					FriendsListScript.instance.inviteFriendID.Clear ();
					Debug.Log ("@@@@@@@@6..." + FriendsListScript.instance.searckInvitableFriendsToggle.Length);
					Debug.Log ("@@@@@@@@7..." + m);
					Debug.Log ("@@@@@@@@8........");
					// Matches alternate between the two grids by their running count n: the first,
					// third and fifth go to searchInviteGrid1, the second and fourth to
					// searchInviteGrid2.
					if (n % 2 == 0) {
						FriendsListScript.instance.searchInviteAllFriends (FriendsListScript.instance.searchInviteGrid1, n, 1, listContent, iconImageLabelIdText.text, iconImageLabelurl.text);
					} else {
						FriendsListScript.instance.searchInviteAllFriends (FriendsListScript.instance.searchInviteGrid2, n, 1, listContent, iconImageLabelIdText.text, iconImageLabelurl.text);
						Debug.Log ("@@@@@@@@9........" + n);
					}
					n++;
					// The original row is hidden and deselected while its copy is shown in the
					// search grid.
					FriendsListScript.instance.uiIniteFriendsGridItems [i].SetActive (false);
					FriendsListScript.instance.invitableFriendsToggle [i].value = false;
					// Repositioning runs once the last match has been placed, after every
					// item has been placed.
					if (n == m) {
						FriendsListScript.instance.inviteScrollviewComponent.ResetPosition ();
						FriendsListScript.instance.searchInviteGrid1.repositionNow = true;
						FriendsListScript.instance.searchInviteGrid2.repositionNow = true;

					}
				}
			} else {
				Debug.Log ("@@@@@@@@10......");
				// j counts rows that do not match; when it reaches the list size nothing matched,
				// so a toast is shown through MainMenuUI's objNative.
				j++;
				if (j == FriendsListScript.instance.uiIniteFriendsGridItems.Count) {
					MainMenuUI.instance.objNative.Call ("showTheToast", new object[]{ "No Result Found" });
					j = 0;
				}
				FriendsListScript.instance.uiIniteFriendsGridItems [i].SetActive (false);
				FriendsListScript.instance.invitableFriendsToggle [i].value = false;

			}
		}
	}


}
