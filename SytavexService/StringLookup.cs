/// <summary>
/// The service's hidden strings. They are not decoded here: an id gives back only its own number.
/// </summary>
internal static class StringLookup
{
	internal static string GetString(int id)
	{
		return id.ToString();
	}
}
