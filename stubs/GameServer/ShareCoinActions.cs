// Stand-in for the game's web server (PHP endpoints): share-coins actions (SCMP, FRP, FSR, SN, SC, RC, RCR).
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public sealed partial class GameWebServer
	{
		void AddShareCoinActions()
		{
			actions["SCMP"] = ShareHome;
			actions["FRP"] = ShareFriends;
			actions["FSR"] = ShareSearch;
			actions["SN"] = ShareNotifications;
			actions["SC"] = ShareCoins;
			actions["RC"] = RequestCoins;
			actions["RCR"] = DeclineRequest;
		}

		/// <summary>Share-coins home: limits and the count of unseen notifications.</summary>
		JsonNode ShareHome(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("SCMP", "0");
			int nc = State.CoinNotes.Count(n => n.To == me.Id && !n.Seen);
			return Wrap("SCMP", new JsonObject { ["status"] = "1", ["max"] = S(State.ShareMax), ["min"] = S(State.ShareMin), ["nc"] = S(nc), ["coins"] = S(me.Coins) });
		}

		static JsonArray IdNames(System.Collections.Generic.IEnumerable<User> users)
		{
			var a = new JsonArray();
			foreach (User u in users) a.Add(new JsonObject { ["id"] = S(u.Id), ["name"] = u.Name });
			return a;
		}

		/// <summary>Which of the platform friend ids (pids) are registered players; status 2 when none.</summary>
		JsonNode ShareFriends(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("FRP", "0");
			var pids = r["pids"].Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
			var list = IdNames(State.Users.Where(u => u != me && (pids.Contains(u.Nwid) || me.Buddies.Contains(u.Id))).OrderBy(u => u.Name, StringComparer.OrdinalIgnoreCase));
			if (list.Count == 0) return Status("FRP", "2");
			return Wrap("FRP", new JsonObject { ["status"] = "1", ["friends"] = list });
		}

		/// <summary>Players whose name contains the search text (st); status 2 when none.</summary>
		JsonNode ShareSearch(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			string st = r["st"].Trim();
			if (me == null || st.Length == 0) return Status("FSR", "0");
			var list = IdNames(State.Users.Where(u => u != me && u.Name.IndexOf(st, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(u => u.Name, StringComparer.OrdinalIgnoreCase).Take(50));
			if (list.Count == 0) return Status("FSR", "2");
			return Wrap("FSR", new JsonObject { ["status"] = "1", ["friends"] = list });
		}

		/// <summary>The player's notifications, newest first (type 1 shared, 2 requested, 3 declined); marks them seen. Status 2 when none.</summary>
		JsonNode ShareNotifications(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("SN", "0");
			var notes = State.CoinNotes.Where(n => n.To == me.Id).OrderByDescending(n => n.Id).ToList();
			if (notes.Count == 0) return Status("SN", "2");
			var list = new JsonArray();
			foreach (CoinNote n in notes)
			{
				n.Seen = true;
				list.Add(new JsonObject { ["senderid"] = S(n.From), ["sender"] = State.NameOf(n.From), ["points"] = S(n.Points), ["type"] = S(n.Type), ["reqid"] = S(n.ReqId) });
			}
			return Wrap("SN", new JsonObject { ["status"] = "1", ["notifications"] = list });
		}

		/// <summary>Moves coins (encrypted with the key beside them) to the receiver; answers the sender's new balance encrypted with the same key.</summary>
		JsonNode ShareCoins(GameRequest r)
		{
			User me = State.Find(r["userid"]), to = State.Find(r["rid"]);
			long? amount = Decrypt(r["coins"], r["key"]);
			if (me == null || to == null || to == me || amount == null || amount < State.ShareMin || amount > State.ShareMax || amount > me.Coins)
				return Status("SC", "0");
			me.Coins -= amount.Value;
			to.Coins += amount.Value;
			State.AddNote(to.Id, me.Id, 1, amount.Value, 0);
			foreach (CoinRequest q in State.CoinRequests.Where(q => q.Open && q.From == to.Id && q.To == me.Id))
			{
				q.Open = false;
				State.CoinNotes.RemoveAll(n => n.ReqId == q.ReqId && n.Type == 2);
			}
			int key = (int)L(r["key"]);
			return Wrap("SC", new JsonObject { ["status"] = "1", ["coins"] = Encrypt(me.Coins, key), ["key"] = S(key) });
		}

		/// <summary>Asks rid for coins; status 2 while an earlier request to the same player is open.</summary>
		JsonNode RequestCoins(GameRequest r)
		{
			User me = State.Find(r["userid"]), to = State.Find(r["rid"]);
			if (me == null || to == null || to == me) return Status("RC", "0");
			if (State.CoinRequests.Any(q => q.Open && q.From == me.Id && q.To == to.Id)) return Status("RC", "2");
			var req = new CoinRequest { ReqId = State.CoinRequests.Count + 1, From = me.Id, To = to.Id };
			State.CoinRequests.Add(req);
			State.AddNote(to.Id, me.Id, 2, 0, req.ReqId);
			return Wrap("RC", new JsonObject { ["status"] = "1", ["reqid"] = S(req.ReqId) });
		}

		/// <summary>Declines a coin request addressed to the player; the requester is told (type 3).</summary>
		JsonNode DeclineRequest(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			CoinRequest q = State.CoinRequests.Find(x => S(x.ReqId) == r["reqid"].Trim());
			if (me == null || q == null || q.To != me.Id || !q.Open) return Status("RCR", "0");
			q.Open = false;
			State.CoinNotes.RemoveAll(n => n.ReqId == q.ReqId && n.Type == 2);
			State.AddNote(q.From, me.Id, 3, 0, q.ReqId);
			return Status("RCR", "1");
		}
	}
}
