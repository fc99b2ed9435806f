/// <summary>
/// The help page's content (HelpContentLoader.textAsset): general rules, then one topic per game
/// mode for single player and for multiplayer, each a list of statements.
/// </summary>
public static class HelpText
{
	/// <summary>
	/// A verbatim string, so each doubled quote becomes one quote in the XML text. BuildHelpPage
	/// wraps it in a TextAsset named "HelpContent" for HelpContentLoader.textAsset. It holds three
	/// GeneralRules elements, then five SinglePlayerHelptopic and five MultiPlayerHelptopic
	/// elements. The mode topics' name attributes are the same strings BuildHelpPage uses for the
	/// loader's fields and section objects: the scroll name without "Scroll" plus the mode, e.g.
	/// "MultiPlayerScroll" and "Timer" give "MultiPlayerTimer". Renaming either side leaves the two
	/// out of step. The general rules' names ("Objectives", "Foul", "Achievements") do not follow
	/// that pattern.
	/// </summary>
	public const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<helpcontent>
	<GeneralRules name=""Objectives"">
		<statement>Flick the striker from your baseline to knock your coins into the four corner pockets.</statement>
		<statement>Each player owns one colour, white or black. Pocket all nine of your coins before your opponent does.</statement>
		<statement>The red queen must be pocketed and then covered: pocket one of your own coins on the next shot, or the queen goes back to the centre.</statement>
		<statement>Pocketing a coin of your colour earns you another turn.</statement>
	</GeneralRules>
	<GeneralRules name=""Foul"">
		<statement>Pocketing the striker is a foul: one of your pocketed coins returns to the centre and the turn passes.</statement>
		<statement>Pocketing your opponent's coin gives that coin to your opponent and ends your turn.</statement>
		<statement>The striker must start inside your baseline and may not touch a coin when placed.</statement>
	</GeneralRules>
	<GeneralRules name=""Achievements"">
		<statement>White Slam and Black Slam: pocket all your coins without the opponent pocketing any.</statement>
		<statement>All Corners: pocket coins into all four pockets in one game.</statement>
		<statement>Cover Queen: pocket the queen and cover it. Win Streak: win games one after another.</statement>
	</GeneralRules>
	<SinglePlayerHelptopic name=""SinglePlayerQuickPlay"">
		<statement>Play a full game against the computer with black and white coins.</statement>
		<statement>Win coins and XP for every game you win.</statement>
	</SinglePlayerHelptopic>
	<SinglePlayerHelptopic name=""SinglePlayerFreeStyle"">
		<statement>Any coin may be pocketed, whatever its colour, and every pocketed coin scores for you.</statement>
		<statement>The player with the higher score when the board is cleared wins.</statement>
	</SinglePlayerHelptopic>
	<SinglePlayerHelptopic name=""SinglePlayerTrickShot"">
		<statement>Clear each level by pocketing the marked coins with the shots you are given.</statement>
		<statement>Fewer shots earn more stars, and stars unlock new levels.</statement>
	</SinglePlayerHelptopic>
	<SinglePlayerHelptopic name=""SinglePlayerTournament"">
		<statement>Win match after match against stronger opponents to take the tournament prize.</statement>
		<statement>Losing a match ends your tournament run.</statement>
	</SinglePlayerHelptopic>
	<SinglePlayerHelptopic name=""SinglePlayerTimer"">
		<statement>Score as many points as you can before the clock runs out.</statement>
		<statement>Each shot must be taken within the time shown on the bar.</statement>
	</SinglePlayerHelptopic>
	<MultiPlayerHelptopic name=""MultiPlayerQuickPlay"">
		<statement>Play black and white against a player online, with friends nearby or on one device.</statement>
		<statement>Both players put in the entry fee; the winner takes the pot.</statement>
	</MultiPlayerHelptopic>
	<MultiPlayerHelptopic name=""MultiPlayerFreeStyle"">
		<statement>Free style against another player: every coin counts, the highest score wins.</statement>
	</MultiPlayerHelptopic>
	<MultiPlayerHelptopic name=""MultiPlayerTrickShot"">
		<statement>Both players take the same trick shot; the one who clears it in fewer shots wins.</statement>
	</MultiPlayerHelptopic>
	<MultiPlayerHelptopic name=""MultiPlayerTournament"">
		<statement>Join a contest, play your rounds and climb the leaderboard before the contest ends.</statement>
	</MultiPlayerHelptopic>
	<MultiPlayerHelptopic name=""MultiPlayerTimer"">
		<statement>A timed match against another player. If your time runs out, the turn passes to your opponent.</statement>
	</MultiPlayerHelptopic>
</helpcontent>";
}
