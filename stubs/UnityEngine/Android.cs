// Stand-in for the Unity engine (UnityEngine): AndroidJavaObject/AndroidJavaClass answering from a device-answer table and doing the phone's part of the game's Java bridge (dialogs, toasts, settings screens, intents, hotspot, share sheet); Social; the UI, EventSystems and SocialPlatforms namespaces.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIns;

namespace UnityEngine
{
	/// <summary>
	/// The phone and the game's Java bridge. Call&lt;T&gt;/CallStatic&lt;T&gt;/Get&lt;T&gt;/GetStatic&lt;T&gt; answer DeviceAnswers[name] converted to T,
	/// else default(T) (a new AndroidJavaObject when T is AndroidJavaObject); an intent keeps its extras.
	/// void calls do the phone's part (<see cref="Call(string, object[])"/>), others do nothing.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly Dictionary<string, object> DeviceAnswers = new Dictionary<string, object>();
		/// <summary>Native dialogs ("title | message") opened since the start last looked, the open one included; the last toast's text.</summary>
		public static readonly List<string> Dialogs = new List<string>();
		public static string OpenDialog, LastToast;
		readonly List<object> extras = new List<object>();
		public string ClassName { get; }
		public AndroidJavaObject(string className, params object[] args) { ClassName = className; }

		/// <summary>
		/// Toasts are kept; a dialog is open until the next frame, then its callback (object, method) gets the button the
		/// device answer "showTheAlertDialog" names, else the positive one; a settings screen returns to the game
		/// (OnApplicationPause true, then false); an intent check answers with the device answer of its name, once;
		/// the hotspot calls change the device's answers; a started share intent is printed.
		/// </summary>
		public void Call(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "showTheToast":
				case "showTheToastInShort":
					LastToast = Convert.ToString(args[0]);
					break;
				case "showTheAlertDialog":
					OpenDialog = args[2] + " | " + args[3];
					Dialogs.Add(OpenDialog);
					string button = Answer<string>(methodName) ?? Convert.ToString(args[4]);
					ServiceCallbacks.After(1, () => { OpenDialog = null; GameObject.Find((string)args[0])?.SendMessage((string)args[1], button); });
					break;
				case "showTheAppDetailSettings":
				case "showTheSystemWritePermissionScreen":
				case "showTheSettingToEnableLocation":
					ServiceCallbacks.After(1, () => EngineLoop.SendToAll("OnApplicationPause", true));
					ServiceCallbacks.After(2, () => EngineLoop.SendToAll("OnApplicationPause", false));
					break;
				case "checkAnyNewIntent":
				case "checkAnyNewUpdate":
					object intent;
					lock (DeviceAnswers) if (DeviceAnswers.Remove(methodName, out intent)) ServiceCallbacks.After(1, () => GameObject.Find((string)args[1])?.SendMessage((string)args[2], intent.ToString()));
					break;
				case "turnOnTheWifiHotSpot":
					lock (DeviceAnswers) DeviceAnswers["isHotSpotOn"] = 13;
					break;
				case "connectWithWifiHotSpot":
					lock (DeviceAnswers) DeviceAnswers["getTheWifiName"] = args[0];
					break;
				case "startActivity":
					Console.Error.WriteLine("[share sheet] " + string.Join(": ", ((AndroidJavaObject)args[0]).extras.OfType<string>()));
					break;
			}
		}
		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "putExtra") extras.Add(args[1]);
			return methodName == "putExtra" || methodName == "setAction" || methodName == "setType" ? (T)(object)this : Answer<T>(methodName);
		}
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName != "createChooser") return Answer<T>(methodName);
			var chooser = new AndroidJavaObject(methodName);
			chooser.extras.AddRange(((AndroidJavaObject)args[0]).extras);
			return (T)(object)chooser;
		}
		public T GetStatic<T>(string fieldName) => Answer<T>(fieldName);
		public void Dispose() { }
		static T Answer<T>(string name)
		{
			object v;
			lock (DeviceAnswers) DeviceAnswers.TryGetValue(name, out v);
			if (v is T t) return t;
			Type tt = typeof(T);
			if (v != null)
			{
				try
				{
					if (tt == typeof(string)) return (T)(object)v.ToString();
					if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(tt)) return (T)Convert.ChangeType(v, tt, System.Globalization.CultureInfo.InvariantCulture);
				}
				catch (Exception) { }
			}
			if (tt == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name);
			if (tt == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(name);
			return default(T);
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class Social
	{
		static SocialPlatforms.ISocialPlatform s_active;
		/// <summary>The active social platform (the Google Play Games stand-in sets itself here when activated).</summary>
		public static SocialPlatforms.ISocialPlatform Active { get { return s_active; } set { s_active = value; } }
		public static void ShowAchievementsUI() { s_active?.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>A social platform that Social.Active can hold; its member has an empty default.</summary>
	public interface ISocialPlatform
	{
		void ShowAchievementsUI() { }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class RawImage : EventSystems.UIBehaviour
	{
	}
}
