using System.Text;
using System.Collections;
using System.Security;

[SecuritySafeCritical]
internal class StringDecryptor
{
	static Hashtable cache = new Hashtable();

	static byte[] key;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static StringDecryptor()
	{
        key = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10 };
	}

	internal static string Decrypt(string t)
	{
		System.Threading.Monitor.Enter(cache);
		try
		{
			if (cache.ContainsKey(t))
			{
				return (string)cache[t];
			}
			else
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < t.Length; i++)
				{
					sb.Append((char)(t[i] ^ key[i % key.Length]));
				}
				cache.Add(t, sb.ToString());
				return sb.ToString();
			}
		}
		finally
		{
			System.Threading.Monitor.Exit(cache);
		}
	}
}
