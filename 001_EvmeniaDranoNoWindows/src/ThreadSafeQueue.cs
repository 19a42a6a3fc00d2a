/*
 * Wraps a Queue<T> so that Enqueue, Dequeue, Clear and Count each run under one private lock and
 * can be called from several threads.
 */
using System.Collections.Generic;
using System.Collections;

namespace Evmenia.DranoNo.Windows
{
    public class ThreadSafeQueue<T>
    {
        Queue<T> queue;
        private object lockObj;

        public ThreadSafeQueue()
        {
            queue = new Queue<T>();
            lockObj = new object();
        }

        /// <summary>
        /// Dequeue on an empty queue throws. A separate Count check made beforehand can be out of
        /// date by the time this lock is taken, because another thread may have dequeued in
        /// between.
        /// </summary>
        public T Dequeue()
        {
            lock (lockObj)
            {
                return queue.Dequeue();
            }
        }

        public void Enqueue(T item)
        {
            lock(lockObj)
            {
                queue.Enqueue(item);
            }
        }

        public void Clear()
        {
            lock (lockObj)
            {
                queue.Clear();
            }
        }

        public int Count
        {
            get { 
                lock (lockObj)
                {
                    return queue.Count;
                }
            }
        }

    }
}
