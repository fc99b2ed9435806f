namespace valbeliaCrypto.PackData
{
	/// <summary>A signed contest-XP amount handed to EncryptionService.SaveToPlayerPrefs.</summary>
	public class PackData
	{
		public int value;

		public PackData(int value)
		{
			this.value = value;
		}
	}
}
