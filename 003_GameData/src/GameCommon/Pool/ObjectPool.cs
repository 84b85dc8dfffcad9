using System.Collections.Generic;

namespace GameCommon.Pool
{
	/// <summary>
	/// Keeps freed objects per key (op code or type id) and hands them out again before making new ones.
	/// </summary>
	public class ObjectPool
	{
		Dictionary<int, Stack<object>> pools = new Dictionary<int, Stack<object>>();

		public T Get<T>(int key) where T : class, new()
		{
			Stack<object> pool;
			if (pools.TryGetValue(key, out pool) && pool.Count > 0)
				return (T)pool.Pop();
			return new T();
		}

		public void Free(int key, object obj)
		{
			if (obj == null)
				return;
			Stack<object> pool;
			if (!pools.TryGetValue(key, out pool))
			{
				pool = new Stack<object>();
				pools.Add(key, pool);
			}
			pool.Push(obj);
		}
	}
}
