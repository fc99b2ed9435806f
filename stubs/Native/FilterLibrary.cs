// Stand-in for the chat word-filter plug-in (FilterLibrary): masks, with '*', every whole word of the list it holds, in any letter case.
using System.Text.RegularExpressions;

public static class FilterLibrary
{
	static readonly string[] words =
	{
		"fuck", "fucker", "fucking", "motherfucker", "shit", "bullshit", "bitch", "bastard", "asshole", "arsehole",
		"dick", "cunt", "whore", "slut", "piss", "wanker", "prick", "twat", "bollocks", "douchebag", "jackass", "dumbass"
	};

	static readonly Regex pattern = new Regex(@"\b(" + string.Join("|", words) + @")\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

	public static string FilterText(string text)
	{
		if (string.IsNullOrEmpty(text)) return text;
		return pattern.Replace(text, m => new string('*', m.Length));
	}
}
