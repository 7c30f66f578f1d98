/*
 * Wraps a Queue<T> so that enqueue, dequeue, peek, clear, copy and enumeration each run under a
 * lock on the inner queue's SyncRoot.
 */
using System.Collections;
using System.Collections.Generic;

namespace PRIRONOR.Sequoia.ServiceModel.Channels
{
	public class ConcurrentQueue<T> : ICollection, IEnumerable<T>
	{
		private readonly Queue<T> _queue;

		public ConcurrentQueue() { _queue = new Queue<T>(); }

		public IEnumerator<T> GetEnumerator()
		{
			// The lock is held across every yield, so writers on other threads block until the
			// caller's foreach ends or its enumerator is disposed.
			lock (SyncRoot)
			{
				foreach (var item in _queue)
				{
					yield return item;
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		public void CopyTo(System.Array array, int index) { lock (SyncRoot) ((ICollection)_queue).CopyTo(array, index); }
		public int Count { get { return _queue.Count; } }
		public object SyncRoot { get { return ((ICollection)_queue).SyncRoot; } }
		public bool IsSynchronized { get { return true; } }

		public void Enqueue(T item) { lock (SyncRoot) { _queue.Enqueue(item); } }
		/// <summary>
		/// Dequeue and Peek on an empty queue throw InvalidOperationException from Queue&lt;T&gt;.
		/// </summary>
		public T Dequeue()
		{
			T result;
			lock (SyncRoot) { result = _queue.Dequeue(); }
			return result;
		}
		public T Peek()
		{
			T result;
			lock (SyncRoot) { result = _queue.Peek(); }
			return result;
		}

		public void Clear() { lock(SyncRoot) _queue.Clear(); }
	}
}
