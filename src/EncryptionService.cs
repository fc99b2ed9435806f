using UnityEngine;
using valbeliaCrypto.PackData;

/// <summary>
/// Keeps the contest XP total in PlayerPrefs under the key the caller names ("Black").
/// SaveToPlayerPrefs adds a signed amount to the stored total; LoadFromPlayerPrefs reads the
/// total into GameOnGameXP.
/// </summary>
public class EncryptionService
{
	public static readonly EncryptionService instance = new EncryptionService();

	public int GameOnGameXP;

	public void SaveToPlayerPrefs(PackData data, string key)
	{
		int total = PlayerPrefs.GetInt(key, 0) + data.value;
		PlayerPrefs.SetInt(key, total);
		PlayerPrefs.Save();
		GameOnGameXP = total;
	}

	public void LoadFromPlayerPrefs(string key)
	{
		GameOnGameXP = PlayerPrefs.GetInt(key, 0);
	}
}
