using System.Collections.Generic;

namespace CoreSystem.Basis
{
	/// <summary>
	/// Dictionary with a built-in cursor (Begin, Next, Key, Value) for walking it without an
	/// enumerator variable, and Reset to empty it for refilling.
	/// </summary>
	public class Map<TKey, TValue> : Dictionary<TKey, TValue>
	{
		private Enumerator m_Cursor;

		public Map()
		{
		}

		public Map(int capacity) : base(capacity)
		{
		}

		/// <summary>
		/// Pairs keys[i] with values[i]; a later repeat of a key replaces the earlier value.
		/// </summary>
		public Map(IList<TKey> keys, IList<TValue> values) : base(keys.Count)
		{
			int count = System.Math.Min(keys.Count, values.Count);
			for (int i = 0; i < count; ++i)
				this[keys[i]] = values[i];
		}

		public TKey Key
		{
			get { return m_Cursor.Current.Key; }
		}

		public TValue Value
		{
			get { return m_Cursor.Current.Value; }
		}

		/// <summary>
		/// Empties the map and makes room for capacity entries.
		/// </summary>
		public void Reset(int capacity)
		{
			Clear();
			EnsureCapacity(capacity);
		}

		public void Reset()
		{
			Clear();
		}

		/// <summary>
		/// Puts the cursor before the first entry; Next moves it and tells whether it stands on one.
		/// </summary>
		public void Begin()
		{
			m_Cursor = GetEnumerator();
		}

		public bool Next()
		{
			return m_Cursor.MoveNext();
		}
	}
}
