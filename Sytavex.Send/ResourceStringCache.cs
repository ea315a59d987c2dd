using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class ResourceStringCache
{
	private static Dictionary<int, string> cache = new Dictionary<int, string>(21);

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string Lookup(int id)
	{
		// The lock covers both the cache read and the fallback lookup, so callers on other threads
		// wait for one another.
		System.Threading.Monitor.Enter(cache);
		try
		{
			if (cache.TryGetValue(id, out var value))
			{
				return value;
			}
			return Lookup(id, true);
		}
		finally
		{
			System.Threading.Monitor.Exit(cache);
		}
	}

	/// <summary>
	/// The other half of the hidden-string lookup. The strings are hidden and are not decoded
	/// here: every id gives the empty string.
	/// </summary>
	internal static string Lookup(int id, bool fallback)
	{
		return string.Empty;
	}
}
