/// <summary>
/// Turns each literal into display text by XOR-ing character i with Key[i % Key.Length]. Results
/// are cached per input string in a Hashtable, and the lock makes the lookup, build and store
/// happen as one step across threads.
/// </summary>
[System.Security.SecuritySafeCritical]
internal class StringCipher {
	static byte[] Key;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static StringCipher()
	{
		Cache = new System.Collections.Hashtable();
		Key = new byte[] { 0x00 }; // key placeholder
	}

	internal static string Decode(string text) {
		lock (Cache)
		{
			if (Cache.ContainsKey(text)) return (string)Cache[text];
			var sbtmp = new System.Text.StringBuilder();
			for (int i = 0; i < text.Length; i++) sbtmp.Append(System.Convert.ToChar(text[i] ^ Key[i % Key.Length]));
			Cache[text] = sbtmp.ToString();
			return sbtmp.ToString();
		}
	}

	private static System.Collections.Hashtable Cache;

}
