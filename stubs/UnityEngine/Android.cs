// Stand-in for the Unity engine (UnityEngine): AndroidJavaObject/AndroidJavaClass answering from a device-answer table; Social; the UI, EventSystems and SocialPlatforms namespaces.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The phone and the game's Java bridge. Call&lt;T&gt;/CallStatic&lt;T&gt;/Get&lt;T&gt;/GetStatic&lt;T&gt; answer DeviceAnswers[name] converted to T,
	/// else default(T) (a new AndroidJavaObject when T is AndroidJavaObject). void calls do nothing.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public static readonly Dictionary<string, object> DeviceAnswers = new Dictionary<string, object>();
		public string ClassName { get; }
		public AndroidJavaObject(string className, params object[] args) { ClassName = className; }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName);
		public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName);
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
