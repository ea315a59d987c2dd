internal static partial class ResourceStringCache
{
	/// <summary>
	/// The other half of the hidden-string lookup. The strings are hidden and are not decoded
	/// here: every id gives the empty string.
	/// </summary>
	internal static string Lookup(int id, bool fallback)
	{
		return string.Empty;
	}
}
