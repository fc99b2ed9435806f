// Stand-in for the game's web server (PHP endpoints): account, coins/XP, purchases, statistics, ad control and bot list actions.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace GameServer
{
	public sealed partial class GameWebServer
	{
		void AddAccountActions()
		{
			actions["CreateUser"] = CreateUser;
			actions["FetchUser"] = FetchUser;
			actions["SendPasscode"] = SendPasscode;
			actions["GetUID"] = GetUID;
			actions["PointsUpdateNew"] = r => PointsUpdate(r, "PointsUpdateNew");
			actions["PointsUpdate"] = r => PointsUpdate(r, "PointsUpdate");
			actions["Purchase"] = Purchase;
			actions["InApp"] = InApp;
			actions["GetLeaderboard"] = GetLeaderboard;
			actions["GetAdControl"] = GetAdControl;
			actions["AIList"] = AIList;
			actions["DeeplinkBanner"] = r => State.Promo == null ? Status("DeeplinkBanner", "0") : Wrap("DeeplinkBanner", new JsonObject
			{
				["status"] = "1", ["id"] = State.Promo[0], ["mode"] = State.Promo[1], ["modelink"] = State.Promo[2], ["buttontext"] = State.Promo[3], ["image"] = State.Url("img/promo" + State.Promo[0] + ".png")
			});
			actions["CarromOffer"] = r => State.StrikerOffer.Length + State.BoardOffer.Length == 0 ? Status("CarromOffer", "0")
				: Wrap("CarromOffer", new JsonObject { ["status"] = "1", ["strikers"] = State.StrikerOffer, ["boards"] = State.BoardOffer });
			actions["GetStatistics"] = GetStatistics;
			actions["MatchSyncNew"] = MatchSyncNew;
			actions["TrickStat"] = TrickStat;
			actions["PushNotificationRegister"] = PushNotificationRegister;
			actions["deviceSpec"] = r => Status("deviceSpec", "1");
		}

		JsonNode CreateUser(GameRequest r)
		{
			string email = r["emailid"].Trim();
			if (email.Length == 0 || State.FindEmail(email) != null) return Status("CreateUser", "2");
			User u = State.AddUser("cl", null, r["username"], email, null);
			u.Region = r["region"];
			u.DeviceId = r["deviceid"];
			u.Passcode = State.NewPasscode();
			u.Coins += State.SignUpBonus;
			State.Mail.Add(new System.Collections.Generic.KeyValuePair<string, string>(email, "Your passcode is " + u.Passcode));
			return Wrap("CreateUser", new JsonObject
			{
				["status"] = "1", ["userid"] = S(u.Id), ["coins"] = S(u.Coins), ["xp"] = S(u.Xp), ["pimage"] = u.Image,
				["bonus"] = S(State.SignUpBonus), ["bonustext"] = S(State.SignUpBonus)
			});
		}

		JsonNode FetchUser(GameRequest r)
		{
			User u = State.FindEmail(r["emailid"].Trim());
			string type = u == null ? "2" : u.Passcode.Length > 0 && u.Passcode == r["passcode"].Trim() ? "0" : "1";
			var resp = new JsonObject { ["type"] = type };
			if (type == "0")
			{
				u.DeviceId = r["deviceid"];
				u.Region = r["region"];
				resp["userid"] = S(u.Id);
				resp["username"] = u.Name;
				resp["pimage"] = u.Image;
			}
			return Wrap("FetchUser", new JsonObject { ["status"] = "1", ["response"] = resp });
		}

		JsonNode SendPasscode(GameRequest r)
		{
			User u = State.FindEmail(r["emailid"].Trim());
			if (u != null)
			{
				u.Passcode = State.NewPasscode();
				State.Mail.Add(new System.Collections.Generic.KeyValuePair<string, string>(u.Email, "Your passcode is " + u.Passcode));
			}
			return Wrap("SendPasscode", new JsonObject { ["status"] = "1", ["response"] = new JsonObject { ["type"] = u == null ? "1" : "0" } });
		}

		/// <summary>Finds the player by platform id (uid) or creates one for a gp/fb login: status "1" known, "2" new, "0" unknown custom login.</summary>
		JsonNode GetUID(GameRequest r)
		{
			string platform = r["logintype"].Length > 0 ? r["logintype"] : r["type"].Length > 0 ? r["type"] : "gp";
			string uid = r["uid"];
			if (uid.Length == 0) return Status("GetUID", "0");
			// a custom-login player's platform id is its own id, so one look-up by platform id serves every login type
			User u = State.Users.Find(x => x.Nwid == uid);
			string status = "1";
			if (u == null)
			{
				if (platform == "cl") return Status("GetUID", "0");
				u = State.AddUser(platform, uid, r["username"], r["emailid"], r["userimageurl"]);
				status = "2";
			}
			if (r["username"].Length > 0) u.Name = r["username"];
			if (r["userimageurl"].Length > 0) u.Image = r["userimageurl"];
			if (r["emailid"].Length > 0 && u.Email.Length == 0) u.Email = r["emailid"];
			if (r["region"].Length > 0) u.Region = r["region"];
			if (r["deviceid"].Length > 0) u.DeviceId = r["deviceid"];
			return Wrap("GetUID", new JsonObject { ["status"] = status, ["userid"] = S(u.Id), ["coins"] = S(u.Coins), ["xp"] = S(u.Xp), ["username"] = u.Name });
		}

		JsonNode PointsUpdate(GameRequest r, string action)
		{
			User u = State.Find(r["uid"]);
			if (u == null || r["coins"].Length == 0) return Status(action, "0");
			u.Coins = Math.Max(0, L(r["coins"]));
			if (r["xp"].Length > 0) u.Xp = Math.Max(0, L(r["xp"]));
			return Wrap(action, new JsonObject { ["status"] = "1", ["coins"] = S(u.Coins), ["xp"] = S(u.Xp) });
		}

		/// <summary>Stores the owned strikers/boards string of the given type.</summary>
		JsonNode Purchase(GameRequest r)
		{
			User u = State.Find(r["uid"]);
			if (u == null) return Status("Purchase", "0");
			u.Purchases[r["type"]] = r["purchasedstring"];
			return Wrap("Purchase", new JsonObject { ["status"] = "1", ["type"] = r["type"], ["pid"] = r["pid"], ["purchasedstring"] = r["purchasedstring"] });
		}

		/// <summary>The purchase check. Answers not verified unless a test set <see cref="VerifyInAppPurchases"/>; then the
		/// encrypted coins must match the plain ones and the order must be new, and the coins are credited.</summary>
		JsonNode InApp(GameRequest r)
		{
			JsonNode j = r.Json ?? new JsonObject();
			string orderId = "";
			try { orderId = (string)j["purchase_details"]?["TransactionID"] ?? ""; } catch (InvalidOperationException) { }
			long coins = L(r["coins"]);
			bool ok = VerifyInAppPurchases && coins > 0 && Decrypt(r["enc_coins"], r["key_coins"]) == coins
				&& (orderId.Length == 0 || !State.InAppOrders.Contains(orderId));
			if (!ok) return Wrap("InApp", new JsonObject { ["status"] = "0", ["message"] = "Purchase could not be verified" });
			if (orderId.Length > 0) State.InAppOrders.Add(orderId);
			User u = State.Find(r["user_id"]);
			if (u != null) u.Coins += coins;
			return Wrap("InApp", new JsonObject { ["status"] = "1", ["coins"] = S(coins) });
		}

		/// <summary>Players by the XP of their matches inside the duration's window: 0 the last day, 1 the last 7 days, 2 the last 30 days.</summary>
		JsonNode GetLeaderboard(GameRequest r)
		{
			var list = new JsonArray();
			int rank = 0;
			DateTime since = DateTime.UtcNow.AddDays(r["duration"] == "2" ? -30 : r["duration"] == "1" ? -7 : -1);
			foreach (var p in State.Matches.Where(m => m.Time >= since).GroupBy(m => m.UserId).Select(g => (u: State.Users.Find(x => x.Id == g.Key), xp: g.Sum(m => m.Xp)))
				.Where(p => p.u != null).OrderByDescending(p => p.xp).ThenBy(p => p.u.Id).Take(50))
				list.Add(new JsonObject { ["rank"] = S(++rank), ["id"] = S(p.u.Id), ["name"] = p.u.Name, ["xp"] = S(p.xp), ["image"] = p.u.Image });
			return Wrap("GetLeaderboard", new JsonObject { ["status"] = "1", ["list"] = list });
		}

		JsonNode GetAdControl(GameRequest r)
		{
			return Wrap("GetAdControl", new JsonObject
			{
				["status"] = "1", ["controls"] = string.Join("|", State.AdControls.Select(v => S(v))), ["update_text"] = State.UpdateText
			});
		}

		JsonNode AIList(GameRequest r)
		{
			var list = new JsonArray();
			foreach (BotProfile b in State.Bots)
				list.Add(new JsonObject { ["player_name"] = b.Name, ["player_pic"] = State.Url(b.Pic), ["player_xp"] = S(b.Xp) });
			return Wrap("AIList", new JsonObject { ["status"] = "1", ["list"] = list });
		}

		JsonNode GetStatistics(GameRequest r)
		{
			User u = State.Find(r["userid"]);
			if (u == null) return Status("GetStatistics", "0");
			return Wrap("GetStatistics", new JsonObject
			{
				["status"] = "1", ["statistics"] = string.Join("|", u.Stats.Select(v => S(v))),
				["matcheswon"] = S(u.Won), ["matchesplayed"] = S(u.Played), ["xp"] = S(u.Xp)
			});
		}

		/// <summary>Stores the result, adds the earned XP and statistics, and lists the friends the player has just passed in XP.</summary>
		JsonNode MatchSyncNew(GameRequest r)
		{
			User u = State.Find(r["userid"]);
			if (u == null) return Status("MatchSyncNew", "0");
			long oldXp = u.Xp, earned = Math.Max(0, L(r["xp"]));
			string[] st = r["statistics"].Split('|');
			for (int i = 0; i < 6 && i < st.Length; i++) if (st[i].Trim() == "1") u.Stats[i]++;
			u.Played++;
			if (r["result"] == "1") u.Won++;
			u.Xp = oldXp + earned;
			if (r["coins"].Length > 0) u.Coins = Math.Max(0, L(r["coins"]));
			string opp = r["oppnwid"].Length > 0 ? r["oppnwid"] : r["opponentid"];
			State.Matches.Add(new MatchRecord { UserId = u.Id, Opponent = opp, Result = r["result"], Statistics = r["statistics"], Xp = earned, Coins = u.Coins, Time = DateTime.UtcNow });
			var list = new JsonArray();
			foreach (int bid in u.Buddies)
			{
				User b = State.Users.Find(x => x.Id == bid);
				if (b != null && b.Xp > oldXp && b.Xp <= u.Xp)
					list.Add(new JsonObject { ["id"] = S(b.Id), ["name"] = b.Name, ["image"] = b.Image, ["xp"] = S(b.Xp) });
			}
			return Wrap("MatchSyncNew", new JsonObject { ["status"] = "1", ["list"] = list });
		}

		JsonNode TrickStat(GameRequest r)
		{
			User u = State.Find(r["uid"]);
			if (u == null) return Status("TrickStat", "0");
			u.TrickShot = r["trickshotStr"];
			return Wrap("TrickStat", new JsonObject { ["status"] = "1", ["trickshotStr"] = u.TrickShot });
		}

		JsonNode PushNotificationRegister(GameRequest r)
		{
			if (r["deviceid"].Length == 0 || r["deviceregistrationid"].Length == 0) return Status("PushNotificationRegister", "0");
			State.Devices[r["deviceid"]] = r["deviceregistrationid"];
			return Status("PushNotificationRegister", "1");
		}
	}
}
