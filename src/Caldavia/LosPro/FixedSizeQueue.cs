using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Caldavia.LosPro
{
	/// <summary>
	///  Queue with a fixed max count; when the Enqueue is called and the max size is exceeded old values are thrown away.
	/// </summary>
    public class FixedSizeQueue<T> : IEnumerable<T>
	{
		private Queue<T> _queue;

		/// <summary>
		///  Max number of items this queue can contain.
		/// </summary>
        public int maxCount = 1;

        public FixedSizeQueue(int maxCount)
        {
            // A max of zero or less becomes 1, so the queue always keeps at least one item.
            this.maxCount = Mathf.Max(maxCount, 1);
            // The extra slot holds the item Enqueue adds before the oldest is dropped.
            _queue = new Queue<T>(maxCount + 1);
        }

        public int count
        {
            get { return _queue.Count; }
        }

        public void Clear()
        {
            _queue.Clear();
        }

        public void Enqueue(T obj)
        {
            _queue.Enqueue(obj);

            // Only one item is dropped per call, so lowering maxCount later doesn't shrink the
            // queue at once.
            if (count > maxCount)
            {
                Dequeue();
            }
        }


        public void Dequeue()
        {
            _queue.Dequeue();
        }


        public IEnumerator<T> GetEnumerator()
        {
            return _queue.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
