// Stand-in for the Prime31 Etcetera Android plug-in (Prime31.EtceteraAndroid, EtceteraAndroidManager) and Prime31.Utils: permission checks and requests answer from the device-answer table (UnityEngine.AndroidJavaObject.DeviceAnswers), alerts are answered with their first button, the e-mail composer and the review prompt are printed on standard error.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;
using StandIns;
using UnityEngine;

namespace Prime31
{
	public static class EtceteraAndroidManager
	{
		public class PermissionsResult
		{
			public int requestCode;
			public string[] permissions;
			public bool[] grantResults;
			public override string ToString() { return "<PermissionsResult> requestCode: " + requestCode + ", " + string.Join(", ", permissions.Select((p, i) => p + "=" + grantResults[i])); }
		}

		public static event Action<PermissionsResult> onRequestPermissionsResultEvent;
		public static event Action<string> alertButtonClickedEvent;

		/// <summary>Handlers of objects destroyed since (an earlier start's) are dropped, as that process is gone.</summary>
		internal static void PermissionsAnswered(PermissionsResult result)
		{
			foreach (Action<PermissionsResult> h in onRequestPermissionsResultEvent?.GetInvocationList() ?? new Delegate[0])
				if (h.Target is UnityEngine.Object o && o == null) onRequestPermissionsResultEvent -= h;
			onRequestPermissionsResultEvent?.Invoke(result);
		}
		internal static void AlertButtonClicked(string button) { alertButtonClickedEvent?.Invoke(button); }
	}

	public static class EtceteraAndroid
	{
		/// <summary>A yes/no answer of the device-answer table: the first of the keys present, read as bool ("granted"/"denied", "true"/"false", numbers), else null.</summary>
		static bool? Answer(params string[] keys)
		{
			foreach (string key in keys)
			{
				object v;
				lock (AndroidJavaObject.DeviceAnswers) AndroidJavaObject.DeviceAnswers.TryGetValue(key, out v);
				if (v == null) continue;
				if (v is bool b) return b;
				string s = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Trim().ToLowerInvariant();
				if (s == "granted" || s == "true" || s == "yes") return true;
				if (s == "denied" || s == "false" || s == "no") return false;
				if (double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d)) return d != 0;
			}
			return null;
		}

		/// <summary>The table's answer for the permission (a granted request sets it) or "checkSelfPermission"; not granted by default.</summary>
		public static bool checkSelfPermission(string permission)
		{
			return Answer(permission, "checkSelfPermission") ?? false;
		}

		public static bool shouldShowRequestPermissionRationale(string permission)
		{
			return Answer("shouldShowRequestPermissionRationale:" + permission, "shouldShowRequestPermissionRationale") ?? false;
		}

		/// <summary>The player answers on a later frame: the table's "requestPermissions:&lt;permission&gt;", "&lt;permission&gt;" or "requestPermissions" answer, granted when none is given.</summary>
		public static void requestPermissions(string[] permissions, int requestCode)
		{
			string[] asked = (string[])(permissions ?? new string[0]).Clone();
			ServiceCallbacks.After(2, () =>
			{
				bool[] results = asked.Select(p => Answer("requestPermissions:" + p, p, "requestPermissions") ?? true).ToArray();
				for (int i = 0; i < asked.Length; i++) lock (AndroidJavaObject.DeviceAnswers) { if (results[i]) AndroidJavaObject.DeviceAnswers[asked[i]] = true; else AndroidJavaObject.DeviceAnswers.Remove(asked[i]); }
				EtceteraAndroidManager.PermissionsAnswered(new EtceteraAndroidManager.PermissionsResult { requestCode = requestCode, permissions = asked, grantResults = results });
			});
		}

		public static void showAlert(string title, string message, string positiveButton)
		{
			ServiceCallbacks.After(1, () => EtceteraAndroidManager.AlertButtonClicked(positiveButton));
		}

		public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML) { Console.Error.WriteLine("[e-mail composer] to " + toAddress + ": " + subject); }

		public static void askForReview(int launchesUntilPrompt, int hoursUntilFirstPrompt, int hoursBetweenPrompts, string title, string message, bool isCustomLayout) { Console.Error.WriteLine("[review prompt] " + title + " " + message); }
	}

	public static class Utils
	{
		/// <summary>Writes an object (its public fields and properties, or the items of a list) to the log.</summary>
		public static void logObject(object obj)
		{
			var sb = new StringBuilder();
			Append(sb, obj, 0);
			Debug.Log(sb.ToString());
		}

		static void Append(StringBuilder sb, object obj, int depth)
		{
			if (obj == null) { sb.Append("null"); return; }
			if (obj is string || obj.GetType().IsPrimitive || obj is Enum || depth > 3) { sb.Append(obj); return; }
			if (obj is IEnumerable list)
			{
				sb.Append('[');
				bool first = true;
				foreach (object item in list) { if (!first) sb.Append(", "); first = false; Append(sb, item, depth + 1); }
				sb.Append(']');
				return;
			}
			sb.Append(obj.GetType().Name).Append(" {");
			bool firstMember = true;
			foreach (MemberInfo m in obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				object value;
				if (m is FieldInfo f) value = f.GetValue(obj);
				else if (m is PropertyInfo p && p.GetIndexParameters().Length == 0 && p.CanRead) value = p.GetValue(obj);
				else continue;
				sb.Append(firstMember ? " " : ", ").Append(m.Name).Append(": ");
				firstMember = false;
				Append(sb, value, depth + 1);
			}
			sb.Append(" }");
		}
	}
}
