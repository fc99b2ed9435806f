// Stand-in for the game's web server (PHP endpoints): the contest ("GameOn") actions, its config file and the country look-up.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public sealed partial class GameWebServer
	{
		/// <summary>The client's contest clock is server time + 19800 s (India time); contest start/end times in GameON use it.</summary>
		const long Ist = 19800;

		void AddContestActions()
		{
			actions["GameON"] = GameOn;
			actions["GameONLeaderboard"] = ContestLeaderboard;
			actions["GameOnTournaments"] = ContestAvailable;
			actions["GameONScoreUpdate"] = ContestScore;
			actions["GameONMatchStart"] = ContestMatchStart;
			actions["GameONWinners"] = ContestWinners;
			actions["GameONRegister"] = ContestRegister;
			actions["qualifierwinner"] = QualifierWinner;
			actions["qualifierwinneremail"] = QualifierWinnerEmail;
		}

		static string Day(long unix) { return DateTimeOffset.FromUnixTimeSeconds(unix + Ist).ToString("MMM d", CultureInfo.InvariantCulture).ToUpperInvariant(); }
		bool CountryAllowed(string cc) { return cc.Length > 0 && State.Contest.Countries.Contains(cc); }
		string CountryOf(GameRequest r, User u) { return r["country"].Length > 0 ? r["country"] : u?.ContestCountry ?? ""; }
		int RoundMatches(User u, int round) { return State.ContestMatches.Values.Count(m => m.UserId == u.Id && m.Round == round); }

		/// <summary>Rank (1-based) of the player in a round's board, or 0.</summary>
		int RankIn(int round, User u)
		{
			if (u == null || round < 0) return 0;
			return State.Board(round).FindIndex(e => e.UserId == u.Id) + 1;
		}

		/// <summary>Contest tile: status 1 live, 2 upcoming, 3 over, 4 live but this player's match limit is reached, 0 no contest.</summary>
		JsonNode GameOn(GameRequest r)
		{
			ContestConfig c = State.Contest;
			long now = GameServerState.Now;
			if (!c.Enabled || c.Rounds.Count == 0) return Status("GameON", "0");
			User u = State.Find(r["user_id"]);
			int live = State.LiveRound(now), next = State.NextRound(now), last = State.LastEndedRound(now);
			int round = live >= 0 ? live : next >= 0 ? next : last;
			string status = live >= 0 ? "1" : next >= 0 ? "2" : "3";
			if (live >= 0 && u != null && c.MatchesPerRound > 0 && RoundMatches(u, live) >= c.MatchesPerRound) status = "4";
			string regi = u == null || !u.ContestRegistered ? "0" : !CountryAllowed(CountryOf(r, u)) ? "2" : "1";
			ContestRound cr = c.Rounds[round];
			var o = new JsonObject
			{
				["status"] = status, ["user_regi"] = regi, ["user_msg"] = regi == "2" ? c.CountryMsg : status == "4" ? "You have played all the matches of this round." : "",
				["tile_url"] = State.Url("img/gameon_tile.png"), ["internal_url"] = State.Url("img/gameon_prize.png"),
				["start_date"] = Day(cr.Start), ["end_date"] = Day(cr.End), ["start_time"] = S(cr.Start + Ist), ["end_time"] = S(cr.End + Ist),
				["update"] = S(c.Update), ["update_msg"] = c.UpdateMsg, ["server_maintenance"] = S(c.Maintenance), ["server_maintenance_msg"] = c.MaintenanceMsg,
				["text"] = new JsonObject { ["title"] = c.Title, ["content"] = c.Content }, ["server_time"] = S(now)
			};
			var prizes = new JsonArray();
			for (int i = 0; i < c.Rounds.Count; i++)
			{
				if (c.Rounds[i].End > now) continue;
				int rank = RankIn(i, u);
				if (rank >= 1 && rank <= c.PrizeRanks)
					prizes.Add(new JsonObject
					{
						["prize_id"] = c.Rounds[i].Round + "-" + S(rank), ["image"] = State.Url("img/prize" + rank + ".png"), ["status"] = u.WinnerEmail.Length > 0 ? "1" : "0",
						["prize_info"] = "Qualifier " + c.Rounds[i].Round + ", rank " + rank + ": " + (rank <= c.Prizes.Length ? c.Prizes[rank - 1] : "prize")
					});
			}
			bool played = u != null && State.ContestScores.Values.Any(l => l.Any(e => e.UserId == u.Id));
			o["prize_won"] = prizes.Count > 0 ? "1" : status == "3" && played ? "2" : "0";
			o["prize_won_msg"] = prizes.Count > 0 ? "Congratulations! You have won a contest prize." : "Thank you for playing the contest. Better luck next time!";
			o["prize_list"] = prizes;
			return Wrap("GameON", o);
		}

		/// <summary>The live (else last finished) round's scores, highest first, with the player's own line; status 0 if the player has none.</summary>
		JsonNode ContestLeaderboard(GameRequest r)
		{
			long now = GameServerState.Now;
			User u = State.Find(r["user_id"]);
			int round = State.LiveRound(now);
			if (round < 0) round = State.LastEndedRound(now);
			int mine = RankIn(round, u);
			if (mine == 0) return Status("GameONLeaderboard", "0");
			var board = State.Board(round);
			var list = new JsonArray();
			for (int i = 0; i < board.Count && i < 50; i++)
				list.Add(new JsonObject { ["rank"] = S(i + 1), ["playerName"] = State.NameOf(board[i].UserId), ["score"] = S(board[i].Score) });
			var me = new JsonObject { ["rank"] = S(mine), ["playerName"] = u.Name, ["score"] = S(board[mine - 1].Score) };
			return Wrap("GameONLeaderboard", new JsonObject { ["status"] = "1", ["leaderboard"] = list, ["myDetails"] = me });
		}

		/// <summary>Whether the player may enter a contest match now (read at the top level: status, end_time).</summary>
		JsonNode ContestAvailable(GameRequest r)
		{
			ContestConfig c = State.Contest;
			long now = GameServerState.Now;
			User u = State.Find(r["user_id"]);
			int live = State.LiveRound(now);
			bool ok = c.Enabled && c.Maintenance == 0 && live >= 0 && u != null && u.ContestRegistered && CountryAllowed(CountryOf(r, u))
				&& (c.MatchesPerRound == 0 || RoundMatches(u, live) < c.MatchesPerRound);
			var o = new JsonObject { ["status"] = ok ? "1" : "0" };
			if (live >= 0) o["end_time"] = S(c.Rounds[live].End + Ist);
			return o;
		}

		JsonNode ContestMatchStart(GameRequest r)
		{
			User u = State.Find(r["user_id"]);
			int live = State.LiveRound(GameServerState.Now);
			if (u == null || live < 0 || !State.Contest.Enabled) return Status("GameONMatchStart", "0");
			var m = new ContestMatch { Id = State.NewMatchId(), UserId = u.Id, Round = live };
			State.ContestMatches[m.Id] = m;
			return Wrap("GameONMatchStart", new JsonObject { ["status"] = "1", ["match_id"] = m.Id });
		}

		/// <summary>The client sends its running contest XP (plain and encrypted with kscore, and the encrypted time stamp).
		/// The change since its last report, times the bonus multiplier, goes to the round of the started match.</summary>
		JsonNode ContestScore(GameRequest r)
		{
			User u = State.Find(r["user_id"]);
			string calc = State.Contest.Multiplier.ToString("0.0#", CultureInfo.InvariantCulture);
			State.ContestMatches.TryGetValue(r["match_id"], out ContestMatch m);
			JsonObject Fail(string msg, long cur)
			{
				return Wrap("GameONScoreUpdate", new JsonObject { ["status"] = "2", ["message"] = msg, ["calc"] = calc, ["current_score"] = S(cur), ["score"] = r["score"] });
			}
			if (u == null || m == null || m.UserId != u.Id) return Fail("This contest match was not found.", 0);
			ContestEntry e = State.Entry(m.Round, u.Id);
			long score = L(r["score"]);
			if (Decrypt(r["escore"], r["kscore"]) != score || Decrypt(r["etimestamp"], r["ktimestamp"]) != L(r["timestamp"]))
				return Fail("The score could not be verified.", e.Score);
			long delta = score - u.ContestReported;
			u.ContestReported = score;
			e.Score = Math.Max(0, e.Score + (long)Math.Round(delta * State.Contest.Multiplier));
			e.Matches++;
			m.Scored = true;
			return Wrap("GameONScoreUpdate", new JsonObject { ["status"] = "1", ["message"] = "Score updated.", ["calc"] = calc, ["current_score"] = S(e.Score), ["score"] = S(score) });
		}

		/// <summary>Each finished round with scores as "Qualifier N|first|second|..." (top WinnerRanks names).</summary>
		JsonNode ContestWinners(GameRequest r)
		{
			long now = GameServerState.Now;
			var list = new JsonArray();
			for (int i = 0; i < State.Contest.Rounds.Count; i++)
			{
				if (State.Contest.Rounds[i].End > now) continue;
				var board = State.Board(i);
				if (board.Count == 0) continue;
				list.Add("Qualifier " + State.Contest.Rounds[i].Round + "|" + string.Join("|", board.Take(State.Contest.WinnerRanks).Select(e => State.NameOf(e.UserId))));
			}
			return Wrap("GameONWinners", new JsonObject { ["status"] = "1", ["list"] = list });
		}

		JsonNode ContestRegister(GameRequest r)
		{
			User u = State.Find(r["user_id"]);
			if (u == null) return Status("GameONRegister", "0");
			string cc = r["country"], email = r["email"].Trim();
			if (!CountryAllowed(cc)) return Wrap("GameONRegister", new JsonObject { ["status"] = "2", ["msg"] = State.Contest.CountryMsg });
			if (email.IndexOf('@') < 1 || email.IndexOf('.', email.IndexOf('@')) < 0) return Wrap("GameONRegister", new JsonObject { ["status"] = "2", ["msg"] = "Please enter a valid e-mail." });
			u.ContestRegistered = true;
			u.ContestEmail = email;
			u.ContestMobile = r["mobile"].Trim();
			u.ContestCountry = cc;
			return Status("GameONRegister", "1");
		}

		/// <summary>Top level: status 1 and position when the player placed in the top WinnerRanks of the last finished round; current_time always.</summary>
		JsonNode QualifierWinner(GameRequest r)
		{
			long now = GameServerState.Now;
			int rank = RankIn(State.LastEndedRound(now), State.Find(r["user_id"]));
			bool won = rank >= 1 && rank <= State.Contest.WinnerRanks;
			return new JsonObject { ["status"] = won ? "1" : "0", ["position"] = S(won ? rank : 0), ["current_time"] = S(now) };
		}

		JsonNode QualifierWinnerEmail(GameRequest r)
		{
			User u = State.Find(r["user_id"]);
			string email = r["email"].Trim();
			if (email.IndexOf('@') < 1 || email.IndexOf('.', email.IndexOf('@')) < 0) return new JsonObject { ["status"] = "2" };
			if (u == null) return new JsonObject { ["status"] = "0" };
			u.WinnerEmail = email;
			return new JsonObject { ["status"] = "1" };
		}

		/// <summary>GET gameon_rc.json: maintenance and version flags and the rounds ("duration" = "start|end" in Unix seconds).</summary>
		JsonNode ContestConfigJson()
		{
			ContestConfig c = State.Contest;
			var rounds = new JsonArray();
			foreach (ContestRound cr in c.Rounds)
				rounds.Add(new JsonObject { ["duration"] = S(cr.Start) + "|" + S(cr.End), ["round"] = cr.Round, ["start_date"] = Day(cr.Start), ["end_date"] = Day(cr.End) });
			return new JsonObject { ["maintenance_rc"] = S(c.Maintenance), ["maintenance_rc_message"] = c.MaintenanceMsg, ["gameon_version_rc"] = S(c.VersionRc), ["gameon"] = rounds };
		}

		/// <summary>GET of the country look-up: {"ip","country","cc"} with cc from the setting GAME_COUNTRY (default IN).</summary>
		JsonNode CountryJson()
		{
			string cc = State.Country;
			string name = cc;
			try { name = new RegionInfo(cc).EnglishName; } catch (ArgumentException) { }
			return new JsonObject { ["ip"] = "127.0.0.1", ["country"] = name, ["cc"] = cc };
		}
	}
}
