/*
 * Describes one entry of the search index and packs its Type, Context and SubType into one int for
 * storage. Restore unpacks that int again.
 */
using System;

namespace NorleVel.Core.Mobile
{
	/// <summary>
	/// Search index entity.
	/// </summary>
	public class SearchIndexEntity
	{
		public SearchIndexEntity ()
		{
		}

		public int Id { get; set; }

		public byte Type { get; set; }

		public short SubType { get; set; }

		public byte Context { get; set; }


		/// <summary>
		/// Type comes from bits 0-7, Context from bits 8-15 and SubType from bits 16-31, the same
		/// layout GetMetadata writes.
		/// </summary>
		public static SearchIndexEntity Restore(int id, int metadata)
		{
			return new SearchIndexEntity () {
				Id = id,
				Type = (byte)((((uint)metadata) << 24) >> 24),
				Context = (byte)((((uint)metadata) << 16) >> 24),
				SubType = (short)(((uint)metadata) >> 16)
			};
		}


		/// <summary>
		/// Example: Type 3, Context 2 and SubType 5 give 3 | 512 | 327680 = 328195.
		/// </summary>
		public int GetMetadata()
		{
			int metadata = (int)Type;
			metadata |= ((int)Context) << 8;
			metadata |= ((int)SubType) << 16;
			return metadata;
		}


		public override string ToString()
		{
			return string.Format ("[SearchIndexEntity: Id={0}, Type={1}, SubType={2}, Context={3}]", Id, Type, SubType, Context);
		}
	}
}
