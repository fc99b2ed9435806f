using System.Text.RegularExpressions;

/// <summary>Regular-expression checks of what players type.</summary>
public static class RegExpression
{
	private static readonly Regex emailPattern = new Regex(
		@"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
		RegexOptions.CultureInvariant);

	/// <summary>True for a plain address such as name@example.com (dotted local part, dotted domain, letters-only top level).</summary>
	public static bool isValidEmail(string email)
	{
		return !string.IsNullOrEmpty(email) && emailPattern.IsMatch(email);
	}
}
