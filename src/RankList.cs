using UnityEngine;
using SimpleJSON;

/// <summary>
/// One line of the leaderboard: rank, player name and score. Used for the rows that LeaderBoard
/// fills into its table and for the player's own line (LeaderBoard.MyRankList).
/// </summary>
public class RankList : MonoBehaviour
{
	public UILabel rankLabel;
	public UILabel nameLabel;
	public UILabel countLabel;

	public void displayList(string rank, string name, string count)
	{
		rankLabel.text = rank;
		nameLabel.text = name;
		countLabel.text = count;
	}

	/// <summary>
	/// Server values; a missing field shows as dashes, the same as the empty line.
	/// </summary>
	public void displayList(JSONNode rank, JSONNode name, JSONNode count)
	{
		displayList(Text(rank, "----"), Text(name, "----"), Text(count, "----------"));
	}

	static string Text(JSONNode node, string empty)
	{
		string value = node;
		return string.IsNullOrEmpty(value) ? empty : value;
	}
}
