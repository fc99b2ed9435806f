// Stand-in for the game's web server (PHP endpoints): friends, player search, alerts and challenge actions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public sealed partial class GameWebServer
	{
		void AddFriendActions()
		{
			actions["searchbuddy"] = r => Search(r, "searchbuddy", u => r["searchname"].Trim().Length > 0 && u.Name.IndexOf(r["searchname"].Trim(), StringComparison.OrdinalIgnoreCase) >= 0);
			actions["SFBU"] = r => Search(r, "SFBU", u => r["gpid"].Trim().Length > 0 && (S(u.Id) == r["gpid"].Trim() || u.Nwid == r["gpid"].Trim()));
			actions["addfbbuddy"] = AddFbBuddy;
			actions["referfriend"] = ReferFriend;
			actions["RFRP"] = ActivePlayers;
			actions["buddylist"] = BuddyList;
			actions["removebuddy"] = RemoveBuddy;
			actions["alerts"] = Alerts;
			actions["removealerts"] = RemoveAlerts;
			actions["PushNotificationSend"] = PushNotificationSend;
		}

		/// <summary>The row fields the friend lists read (unique_id is the player id, which SFBU also finds).</summary>
		JsonObject PlayerRow(User u, User me)
		{
			var o = new JsonObject
			{
				["id"] = S(u.Id), ["nwid"] = u.Nwid, ["name"] = u.Name, ["image"] = u.Image, ["platform"] = u.Platform, ["xp"] = S(u.Xp),
				["lastLoggedOn"] = GameServerState.LastSeenText(u.LastSeen), ["unique_id"] = S(u.Id),
				["matches_won"] = S(u.Won), ["matches_played"] = S(u.Played)
			};
			if (me != null)
			{
				int[] h = State.HeadToHead(me, u);
				o["userwon"] = S(h[0]);
				o["oppwon"] = S(h[1]);
			}
			return o;
		}

		JsonNode Search(GameRequest r, string action, Func<User, bool> match)
		{
			User me = State.Find(r["userid"]);
			var list = new JsonArray();
			foreach (User u in State.Users.Where(u => u != me && match(u)).OrderBy(u => u.Name, StringComparer.OrdinalIgnoreCase).Take(50))
				list.Add(PlayerRow(u, me));
			if (list.Count == 0) return Status(action, "0");
			return Wrap(action, new JsonObject { ["status"] = "1", ["details"] = list });
		}

		/// <summary>Platform friend ids (pids, comma list): registered ones become buddies; the rest come back as "remains" (invitable),
		/// and their later sign-up raises a "friend joined" alert.</summary>
		JsonNode AddFbBuddy(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("addfbbuddy", "0");
			var remains = new JsonArray();
			foreach (string pid in r["pids"].Split(',').Select(p => p.Trim()).Where(p => p.Length > 0).Distinct())
			{
				User f = State.Users.Find(x => x.Nwid == pid && x != me);
				if (f != null) { me.Buddies.Add(f.Id); f.Buddies.Add(me.Id); continue; }
				remains.Add(pid);
				if (!State.PendingInvites.Any(p => p.Key == me.Id && p.Value == pid)) State.PendingInvites.Add(new KeyValuePair<int, string>(me.Id, pid));
			}
			return Wrap("addfbbuddy", new JsonObject { ["status"] = "1", ["remains"] = remains });
		}

		/// <summary>An invite sent from the invite dialog (its result, {"to":[ids]}): the sender earns the referral bonus once per invited friend.</summary>
		JsonNode ReferFriend(GameRequest r)
		{
			User me = State.Find(r["from"]);
			JsonNode sent = null;
			try { sent = JsonNode.Parse(r["to"])?["to"]; } catch (Exception e) when (e is System.Text.Json.JsonException || e is InvalidOperationException) { }
			int invited = me == null || !(sent is JsonArray ids) ? 0 : ids.Count(id => State.Referrals.Add(S(me.Id) + "|" + id));
			if (invited == 0) return Status("referfriend", "0");
			me.Coins += invited * State.ReferralBonus;
			return Wrap("referfriend", new JsonObject { ["status"] = "1", ["coins"] = S(me.Coins) });
		}

		/// <summary>Recently seen players of the region (optionally filtered by name), newest first. Their name comes as
		/// "id-name-xp", the form the active-players row splits (it shows the middle part).</summary>
		JsonNode ActivePlayers(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			string region = r["region"], name = r["sname"].Trim();
			var list = new JsonArray();
			foreach (User u in State.Users.Where(u => u != me && (region.Length == 0 || u.Region.Length == 0 || string.Equals(u.Region, region, StringComparison.OrdinalIgnoreCase))
				&& (name.Length == 0 || u.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)).OrderByDescending(u => u.LastSeen).Take(30))
			{
				JsonObject row = PlayerRow(u, me);
				row["name"] = S(u.Id) + "-" + u.Name + "-" + S(u.Xp);
				list.Add(row);
			}
			if (list.Count == 0) return Status("RFRP", "2");
			return Wrap("RFRP", new JsonObject { ["status"] = "1", ["friends"] = list });
		}

		/// <summary>With friendid: adds that player as a friend (status 1, or 0 when unknown or already a friend) and alerts them.
		/// Without friendid: the player's friend list, as "friends" rows like RFRP plus userwon/oppwon (head-to-head).</summary>
		JsonNode BuddyList(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("buddylist", "0");
			if (r["friendid"].Length > 0)
			{
				User f = State.Find(r["friendid"]);
				if (f == null || f == me || me.Buddies.Contains(f.Id)) return Status("buddylist", "0");
				me.Buddies.Add(f.Id);
				f.Buddies.Add(me.Id);
				State.AddAlert(f.Id, me.Id, "1", "1", "");
				return Status("buddylist", "1");
			}
			var list = new JsonArray();
			foreach (User f in me.Buddies.Select(id => State.Users.Find(x => x.Id == id)).Where(f => f != null).OrderByDescending(f => f.LastSeen))
				list.Add(PlayerRow(f, me));
			if (list.Count == 0) return Status("buddylist", "2");
			return Wrap("buddylist", new JsonObject { ["status"] = "1", ["friends"] = list });
		}

		JsonNode RemoveBuddy(GameRequest r)
		{
			User me = State.Find(r["userid"]), f = State.Find(r["friendid"]);
			if (me == null || f == null || !me.Buddies.Remove(f.Id)) return Status("removebuddy", "0");
			f.Buddies.Remove(me.Id);
			return Status("removebuddy", "1");
		}

		JsonNode Alerts(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("alerts", "0");
			var list = new JsonArray();
			foreach (Alert a in State.Alerts.Where(a => a.To == me.Id).OrderByDescending(a => a.CreatedOn).ThenByDescending(a => a.Aid))
			{
				User f = State.Users.Find(x => x.Id == a.From);
				list.Add(new JsonObject
				{
					["aid"] = S(a.Aid), ["ntype"] = a.NType, ["mtype"] = a.MType, ["name"] = f?.Name ?? "", ["friendid"] = f == null ? "" : S(f.Id),
					["friendsignedby"] = f?.Platform ?? "", ["friendnwid"] = f?.Nwid ?? "", ["createdOn"] = S((long)a.CreatedOn), ["ctype"] = a.CType
				});
			}
			return Wrap("alerts", new JsonObject { ["status"] = "1", ["list"] = list });
		}

		/// <summary>With aid: removes that alert; without: removes all the player's alerts.</summary>
		JsonNode RemoveAlerts(GameRequest r)
		{
			User me = State.Find(r["userid"]);
			if (me == null) return Status("removealerts", "0");
			int n = r["aid"].Length > 0 ? State.Alerts.RemoveAll(a => a.To == me.Id && S(a.Aid) == r["aid"].Trim()) : State.Alerts.RemoveAll(a => a.To == me.Id);
			return Status("removealerts", n > 0 || r["aid"].Length == 0 ? "1" : "0");
		}

		/// <summary>A challenge to a friend: stored as the friend's "challenge received" alert and queued in State.Pushes for their device
		/// ("challengedata|mode|senderLoginId|name|imageUrl|alertId|signedBy|senderUserId", the intent form OnNewIntentScript reads;
		/// the sender's login id is the one its challenge room is named after).
		/// Status "3" with a message when the friend is unknown or a challenge from the same sender is still live (2 minutes).
		/// With replytype: the reply to a challenge ("2" declined) pushed to the challenger as
		/// "challengeReplyData|mode|senderLoginId|name|imageUrl|replytype", no alert.</summary>
		JsonNode PushNotificationSend(GameRequest r)
		{
			User from = State.Find(r["senderloginid"]), to = State.Find(r["receiverloginid"]);
			if (from == null || to == null || from == to)
				return Wrap("PushNotificationSend", new JsonObject { ["status"] = "3", ["message"] = "This player cannot be challenged right now." });
			if (r["replytype"].Length > 0)
			{
				foreach (var dev in State.Devices.Where(d => d.Key == to.DeviceId))
					State.Pushes.Add(new Push { DeviceId = dev.Key, Kind = "challengeReplyData", Data = string.Join("|", "challengeReplyData", r["challengetype"].Split('$')[0], from.Nwid, from.Name, from.Image, r["replytype"]) });
				return Status("PushNotificationSend", "1");
			}
			double now = GameServerState.Now;
			if (State.Alerts.Any(a => a.To == to.Id && a.From == from.Id && a.NType == "2" && a.MType == "1" && now - a.CreatedOn <= 120))
				return Wrap("PushNotificationSend", new JsonObject { ["status"] = "3", ["message"] = "You have already challenged " + to.Name + ". Please wait for the reply." });
			if (r["senderimageurl"].Length > 0) from.Image = r["senderimageurl"];
			Alert al = State.AddAlert(to.Id, from.Id, "2", "1", r["challengetype"]);
			var sent = new JsonArray();
			foreach (var dev in State.Devices.Where(d => d.Key == to.DeviceId))
			{
				State.Pushes.Add(new Push { DeviceId = dev.Key, Kind = "challengedata", Data = string.Join("|", "challengedata", r["challengetype"].Split('$')[0], from.Nwid, from.Name, from.Image, S(al.Aid), from.SignedBy, S(from.Id)) });
				sent.Add(new JsonObject { ["device"] = dev.Key, ["aid"] = S(al.Aid) });
			}
			return Wrap("PushNotificationSend", new JsonObject { ["status"] = "1", ["aid"] = S(al.Aid), ["message"] = sent });
		}
	}
}
