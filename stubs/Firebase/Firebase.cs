// Stand-in for the Firebase Unity SDK (Firebase, Firebase.Analytics, Firebase.Messaging): dependencies are always available, analytics events are accepted and logged, and messaging hands out a registration token on a later frame.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using StandIns;
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableDisabled, UnavailableInvalid, UnavilableMissing, UnavailablePermission, UnavailableUpdateRequired, UnavailableUpdating, UnavailableOther }

	public sealed class FirebaseApp
	{
		public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
		/// <summary>
		/// Completes at once and changes nothing; on Android the real call tries to install or
		/// update Google Play services.
		/// </summary>
		public static Task FixDependenciesAsync() { return Task.CompletedTask; }
	}
}

namespace Firebase.Analytics
{
	public class Parameter
	{
		public string Name { get; private set; }
		public object Value { get; private set; }
		public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
		public override string ToString() { return Name + "=" + Value; }
	}

	public static class FirebaseAnalytics
	{
		static bool collectionEnabled = true;

		/// <summary>
		/// In this stub this only silences the console lines written by Log, while the real SDK
		/// turns off data collection for the app.
		/// </summary>
		public static void SetAnalyticsCollectionEnabled(bool enabled) { collectionEnabled = enabled; }
		public static void LogEvent(string name) { Log(name); }
		public static void LogEvent(string name, string parameterName, string parameterValue) { Log(name, new Parameter(parameterName, parameterValue)); }

		static void Log(string name, params Parameter[] parameters)
		{
			if (collectionEnabled) Debug.Log("Firebase event: " + name + (parameters.Length > 0 ? " " + string.Join<Parameter>(", ", parameters) : ""));
		}
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public string From { get; set; }
		public string MessageId { get; set; }
		public string MessageType { get; set; }
		public IDictionary<string, string> Data { get; set; } = new Dictionary<string, string>();
		public override string ToString() { return "FirebaseMessage from " + From + " (" + Data.Count + " data values)"; }
	}

	public sealed class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; private set; }
		public TokenReceivedEventArgs(string token) { Token = token; }
	}

	public sealed class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; private set; }
		public MessageReceivedEventArgs(FirebaseMessage message) { Message = message; }
	}

	public static class FirebaseMessaging
	{
		static event EventHandler<TokenReceivedEventArgs> tokenReceived;

		/// <summary>The device's registration token (setting FCM_TOKEN); each new listener receives it on a later frame.</summary>
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived
		{
			add
			{
				tokenReceived += value;
				ServiceCallbacks.After(2, () =>
				{
					if (tokenReceived != null && Array.IndexOf(tokenReceived.GetInvocationList(), value) >= 0)
						value(null, new TokenReceivedEventArgs(ServiceCallbacks.Setting("FCM_TOKEN", "local-fcm-registration-token")));
				});
			}
			remove { tokenReceived -= value; }
		}

		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;

		/// <summary>Stand-in only (no SDK counterpart): a push message arrives; listeners get it on the next frame.</summary>
		public static void DeliverMessage(string from, IDictionary<string, string> data)
		{
			var message = new FirebaseMessage { From = from, MessageType = "data", MessageId = Guid.NewGuid().ToString("N"), Data = new Dictionary<string, string>(data) };
			ServiceCallbacks.After(1, () => MessageReceived?.Invoke(null, new MessageReceivedEventArgs(message)));
		}
	}
}
