using System;
using System.Text;

/// <summary>
/// Keyed encoding of point and coin values sent to the game server, with the key (1 to 9) sent
/// beside them. Each character of the decimal text (digits and '-') is shifted by key times its
/// 1-based position over an 11-character alphabet and written with a letter code, so the same
/// value reads differently for each key. decryptPointsSystem(encryptPointsSystem(v, k), k) gives
/// v.ToString() back for every key.
/// </summary>
public static class Encryption
{
	private const string Plain = "0123456789-";
	private const string Coded = "KQXZJVBWMPH";

	private static int[] plainIndex;
	private static int[] codedIndex;

	public static void Initialize()
	{
		if (plainIndex != null)
		{
			return;
		}
		int[] p = new int[128];
		int[] c = new int[128];
		for (int i = 0; i < 128; i++)
		{
			p[i] = -1;
			c[i] = -1;
		}
		for (int i = 0; i < Plain.Length; i++)
		{
			p[Plain[i]] = i;
			c[Coded[i]] = i;
		}
		codedIndex = c;
		plainIndex = p;
	}

	public static string encryptPointsSystem(long points, int key)
	{
		Initialize();
		return Transform(points.ToString(System.Globalization.CultureInfo.InvariantCulture), key, plainIndex, Coded, 1);
	}

	public static string decryptPointsSystem(string encrypted, int key)
	{
		Initialize();
		return Transform(encrypted ?? string.Empty, key, codedIndex, Plain, -1);
	}

	private static string Transform(string text, int key, int[] from, string to, int sign)
	{
		int n = to.Length;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			int idx = ch < 128 ? from[ch] : -1;
			if (idx < 0)
			{
				throw new FormatException("Not an encoded points value: " + text);
			}
			long shift = (long)key * (i + 1) % n;
			sb.Append(to[(int)(((idx + sign * shift) % n + n) % n)]);
		}
		return sb.ToString();
	}
}
