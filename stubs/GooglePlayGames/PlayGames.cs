// Stand-in for Google Play Games (GooglePlayGames, .BasicApi, .BasicApi.Multiplayer): sign-in of a local player from settings, scores, achievements (their screen printed on standard error), turn-based calls.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;

namespace GooglePlayGames
{
	/// <summary>
	/// The platform. Sign-in always succeeds for the local player whose id and name come from the settings
	/// GPG_PLAYER_ID / GPG_PLAYER_NAME (environment; defaults "g00000000000000000001" / "Player"), e-mail from
	/// GPG_PLAYER_EMAIL (none by default), friends from GPG_FRIENDS ("id=name;id=name", none by default).
	/// Callbacks arrive on the next frame.
	/// </summary>
	public class PlayGamesPlatform : UnityEngine.SocialPlatforms.ISocialPlatform
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled { get; set; }

		readonly PlayGamesLocalUser user;
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		internal InvitationReceivedDelegate invitationDelegate;

		PlayGamesPlatform(PlayGamesClientConfiguration configuration)
		{
			invitationDelegate = configuration.InvitationDelegate;
			user = new PlayGamesLocalUser(this);
			TurnBased = new TurnBasedClient(this, configuration.MatchDelegate);
		}

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform(PlayGamesClientConfiguration.DefaultConfiguration)); }
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			if (instance != null) { Log("PlayGamesPlatform already initialized; configuration ignored"); return; }
			instance = new PlayGamesPlatform(configuration ?? PlayGamesClientConfiguration.DefaultConfiguration);
		}

		/// <summary>Makes the platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		internal static void Log(string message) { if (DebugLogEnabled) Debug.Log("[Play Games] " + message); }

		static string Setting(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		internal static string PlayerId { get { return Setting("GPG_PLAYER_ID", "g00000000000000000001"); } }
		internal static string PlayerName { get { return Setting("GPG_PLAYER_NAME", "Player"); } }

		public PlayGamesLocalUser localUser { get { return user; } }

		public TurnBasedClient TurnBased { get; private set; }

		public void SignOut()
		{
			user.SignOut();
			Log("signed out");
		}

		/// <summary>The signed-in player's e-mail (setting GPG_PLAYER_EMAIL), null if none or signed out.</summary>
		public string GetUserEmail()
		{
			return user.authenticated ? Setting("GPG_PLAYER_EMAIL", null) : null;
		}

		/// <summary>Keeps the best score per leaderboard; fails when signed out.</summary>
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated && !string.IsNullOrEmpty(board);
			if (ok) { long old; if (!scores.TryGetValue(board, out old) || score > old) scores[board] = score; }
			Log("ReportScore " + board + " " + score + " -> " + ok);
			PlayGamesRunner.Later(delegate { if (callback != null) callback(ok); });
		}

		/// <summary>Keeps the highest progress (0-100) per achievement; fails when signed out.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = user.authenticated && !string.IsNullOrEmpty(achievementID);
			if (ok) { double old; if (!achievements.TryGetValue(achievementID, out old) || progress > old) achievements[achievementID] = Math.Min(100.0, progress); }
			Log("ReportProgress " + achievementID + " " + progress + " -> " + ok);
			PlayGamesRunner.Later(delegate { if (callback != null) callback(ok); });
		}

		/// <summary>Google's achievements screen: the reported achievements and their progress, printed.</summary>
		public void ShowAchievementsUI()
		{
			Console.Error.WriteLine("[achievements] " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%"))));
		}

		public void RegisterInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
		{
			this.invitationDelegate = invitationDelegate;
		}

		public override string ToString() { return "PlayGamesPlatform(" + (user.authenticated ? user.userName : "signed out") + ")"; }
	}

	public class PlayGamesUserProfile
	{
		public string id { get; protected set; }
		public string userName { get; protected set; }
		internal PlayGamesUserProfile(string id, string userName) { this.id = id; this.userName = userName; }
		public override string ToString() { return userName + " (" + id + ")"; }
	}

	/// <summary>The player on this device.</summary>
	public class PlayGamesLocalUser : PlayGamesUserProfile
	{
		readonly PlayGamesPlatform platform;
		PlayGamesUserProfile[] friendList = new PlayGamesUserProfile[0];

		internal PlayGamesLocalUser(PlayGamesPlatform platform) : base(string.Empty, string.Empty) { this.platform = platform; }

		public bool authenticated { get; private set; }
		/// <summary>
		/// This stub always reports the player as not underage, unlike the Google Play Games
		/// plugin, whose underage property is a placeholder that always returns true.
		/// </summary>
		public bool underage { get { return false; } }
		public PlayGamesUserProfile[] friends { get { return friendList; } }

		/// <summary>Signs the local player in (id and name from the settings); the callback gets true on the next frame.</summary>
		public void Authenticate(Action<bool> callback)
		{
			PlayGamesRunner.Later(delegate
			{
				id = PlayGamesPlatform.PlayerId;
				userName = PlayGamesPlatform.PlayerName;
				authenticated = true;
				PlayGamesPlatform.Log("signed in as " + userName + " (" + id + ")");
				if (callback != null) callback(true);
			});
		}

		internal void SignOut()
		{
			authenticated = false;
			id = string.Empty;
			userName = string.Empty;
			friendList = new PlayGamesUserProfile[0];
		}

		/// <summary>Loads the friends from the setting GPG_FRIENDS ("id=name;id=name"); false when signed out.</summary>
		public void LoadFriends(Action<bool> callback)
		{
			PlayGamesRunner.Later(delegate
			{
				if (!authenticated) { if (callback != null) callback(false); return; }
				List<PlayGamesUserProfile> list = new List<PlayGamesUserProfile>();
				foreach (string entry in (Environment.GetEnvironmentVariable("GPG_FRIENDS") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string[] p = entry.Split('=');
					list.Add(new PlayGamesUserProfile(p[0].Trim(), p.Length > 1 ? p[1].Trim() : p[0].Trim()));
				}
				friendList = list.ToArray();
				if (callback != null) callback(true);
			});
		}
	}

	/// <summary>
	/// Turn-based matches. Only the local player exists here: a quick match waits for an automatch opponent that never comes
	/// (AutoMatching, my turn); the invitation screen closes without an invitee (false); the inbox offers the newest own match;
	/// there are no invitations to accept.
	/// </summary>
	public class TurnBasedClient
	{
		readonly PlayGamesPlatform platform;
		readonly List<TurnBasedMatch> matches = new List<TurnBasedMatch>();
		MatchDelegate matchDelegate;

		internal TurnBasedClient(PlayGamesPlatform platform, MatchDelegate matchDelegate) { this.platform = platform; this.matchDelegate = matchDelegate; }

		public void RegisterMatchDelegate(MatchDelegate del) { matchDelegate = del; }

		public void CreateQuickMatch(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
		{
			PlayGamesRunner.Later(delegate
			{
				if (!platform.localUser.authenticated || minOpponents > maxOpponents) { callback(false, null); return; }
				TurnBasedMatch m = new TurnBasedMatch(Guid.NewGuid().ToString(), null, TurnBasedMatch.MatchStatus.AutoMatching, TurnBasedMatch.MatchTurnStatus.MyTurn,
					new List<Participant> { new Participant(platform.localUser.userName, "p_1") });
				matches.Add(m);
				callback(true, m);
			});
		}

		public void CreateWithInvitationScreen(uint minOpponents, uint maxOpponents, uint variant, Action<bool, TurnBasedMatch> callback)
		{
			PlayGamesRunner.Later(delegate { callback(false, null); });
		}

		public void AcceptFromInbox(Action<bool, TurnBasedMatch> callback)
		{
			PlayGamesRunner.Later(delegate
			{
				TurnBasedMatch m = platform.localUser.authenticated && matches.Count > 0 ? matches[matches.Count - 1] : null;
				callback(m != null, m);
			});
		}

		public void AcceptInvitation(string invitationId, Action<bool, TurnBasedMatch> callback)
		{
			PlayGamesRunner.Later(delegate { callback(false, null); });
		}
	}

	/// <summary>Hidden object that runs the platform's callbacks on the next frame.</summary>
	internal class PlayGamesRunner : MonoBehaviour
	{
		static PlayGamesRunner instance;
		static readonly List<Action> pending = new List<Action>();

		internal static void Later(Action action)
		{
			pending.Add(action);
			if (instance != null) return;
			GameObject go = new GameObject("PlayGamesRunner");
			UnityEngine.Object.DontDestroyOnLoad(go);
			instance = go.AddComponent<PlayGamesRunner>();
		}

		void Update()
		{
			Action[] now = pending.ToArray();
			pending.Clear();
			foreach (Action a in now) a();
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	public class PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

		public bool EnableSavedGames { get; private set; }
		public InvitationReceivedDelegate InvitationDelegate { get; private set; }
		public MatchDelegate MatchDelegate { get; private set; }

		public class Builder
		{
			bool savedGames;
			InvitationReceivedDelegate invitationDelegate = delegate { };
			MatchDelegate matchDelegate = delegate { };

			public Builder EnableSavedGames() { savedGames = true; return this; }
			public Builder WithInvitationDelegate(InvitationReceivedDelegate del) { invitationDelegate = del; return this; }
			public Builder WithMatchDelegate(MatchDelegate del) { matchDelegate = del; return this; }

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { EnableSavedGames = savedGames, InvitationDelegate = invitationDelegate, MatchDelegate = matchDelegate };
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);

	public class Participant
	{
		public string DisplayName { get; private set; }
		public string ParticipantId { get; private set; }
		internal Participant(string displayName, string participantId) { DisplayName = displayName; ParticipantId = participantId; }
	}

	public class TurnBasedMatch
	{
		public enum MatchStatus { Active, AutoMatching, Cancelled, Complete, Expired }
		public enum MatchTurnStatus { Complete, Invited, MyTurn }

		public string MatchId { get; private set; }
		public byte[] Data { get; private set; }
		public MatchStatus Status { get; private set; }
		public MatchTurnStatus TurnStatus { get; private set; }
		public List<Participant> Participants { get; private set; }

		internal TurnBasedMatch(string matchId, byte[] data, MatchStatus status, MatchTurnStatus turnStatus, List<Participant> participants)
		{
			MatchId = matchId; Data = data; Status = status; TurnStatus = turnStatus; Participants = participants;
		}
	}

	public class Invitation
	{
		public enum InvType { RealTime, TurnBased }
		public InvType InvitationType { get; private set; }
		public string InvitationId { get; private set; }
	}
}
