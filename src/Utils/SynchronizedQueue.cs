using System;
using System.Collections.Generic;
using System.Threading;

namespace ActivationSoftware.Utils
{
    /// <summary>
    /// Bounded queue shared between threads. Put drops the oldest item when full; Take waits for
    /// an item and gives null when the time runs out.
    /// </summary>
    class SynchronizedQueue<T> where T : class
    {
        private readonly Queue<T> queue = new Queue<T>();
        private readonly int capacity;

        public SynchronizedQueue(int capacity)
        {
            this.capacity = capacity;
        }

        public void Put(T item)
        {
            lock (queue)
            {
                if (queue.Count >= capacity)
                    queue.Dequeue();
                queue.Enqueue(item);
                Monitor.PulseAll(queue);
            }
        }

        public T Take(TimeSpan timeout)
        {
            DateTime limit = DateTime.Now + timeout;
            lock (queue)
            {
                while (queue.Count == 0)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero || !Monitor.Wait(queue, left))
                        return null;
                }
                return queue.Dequeue();
            }
        }
    }
}
