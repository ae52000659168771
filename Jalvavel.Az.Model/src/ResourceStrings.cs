/*
 * Serves strings by integer id from a table that is built once, on first use, from an embedded
 * resource. The resource name comes from DecodeName through a delegate, and each length-prefixed
 * string is keyed by a transform of the byte offset where it starts.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
	public static string Get(int id)
	{
		return ResourceStrings.Table.Instance.Lookup(id);
	}

	// The name other parts' callers (193) use for the same lookup.
	public static string LookupString(int id) => Get(id);

	// The name Jalvavel.Interfaces.Bit's exports (117) use for the same lookup.
	public static string Lookup(int id) => Get(id);

	public static string DecodeName(int key)
	{
		char[] chars = "ûñöÁØ".ToCharArray();

		for (int i = chars.Length - 1; i >= 0; i--)
		{
			chars[i] = (char)(chars[i] ^ 144 ^ key);
		}

		return new string(chars);
	}

	public ResourceStrings()
	{
	}

	private sealed class Table
	{
		private static readonly ResourceStrings.NameDecoder Decoder;

		public static readonly ResourceStrings.Table Instance;

		private Dictionary<int, string> entries;

		static Table()
		{
			ResourceStrings.Table.Decoder = new ResourceStrings.NameDecoder(ResourceStrings.DecodeName);
			// Decoder must be assigned first, because the Table constructor calls it to name the
			// resource.
			ResourceStrings.Table.Instance = new ResourceStrings.Table();
		}

		private Table()
		{
			MemoryStream stream = o.oo(typeof(ResourceStrings.Table).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceStrings.Table.Decoder(0)));
			long length = stream.Length;
			BinaryReader reader = new BinaryReader(stream);
			this.entries = new Dictionary<int, string>();

			while (stream.Position < length)
			{
				// The first string, at offset 0, gets key (0+79)^35013 = 34954.
				this.entries.Add(((int)stream.Position + 79) ^ 35013, reader.ReadString());
			}
		}

		public string Lookup(int id)
		{
			// An unknown id throws KeyNotFoundException.
			return this.entries[id];
		}
	}

	private delegate string NameDecoder(int key);
}
