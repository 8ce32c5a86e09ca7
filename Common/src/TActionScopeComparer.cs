/*
 * Equality comparer for TActionScope that compares with == and hashes by the integer value.
 * Instance is shared.
 */
using System.Collections.Generic;

namespace ZenmeMex.Common
{
	public class TActionScopeComparer : IEqualityComparer<TActionScope>
	{
		public bool Equals(TActionScope x, TActionScope y)
		{
			return x == y;
		}

		public int GetHashCode(TActionScope obj)
		{
			return (int)obj;
		}

		public static readonly TActionScopeComparer Instance = new TActionScopeComparer();

	}
}
