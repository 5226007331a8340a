/*
 * A thread-safe blocking queue in which every operation goes through one lock. Enqueue adds an
 * item and pulses one waiter. Dequeue and Peek wait on that lock until an item arrives, the
 * timeout passes or the queue is closed. Close marks the queue closed, empties it and wakes every
 * waiter. After that, Enqueue throws InvalidOperationException, and blocked or later Dequeue and
 * Peek calls throw SynchronizedQueueClosedException.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PrintingService
{
    public class SynchronizedQueueException : ApplicationException {

        public SynchronizedQueueException() : base() { }
    }
    public class SynchronizedQueueTimeoutException : ApplicationException { 
    
        public SynchronizedQueueTimeoutException(string msg) : base(msg) { }
    }
    public class SynchronizedQueueClosedException : ApplicationException
    {

        public SynchronizedQueueClosedException(string msg) : base(msg) { }
    }

    public class SynchronizedQueue<T>
    {
        /// <summary>
        /// Serves both as the lock and as the Monitor wait/pulse channel, and SyncRoot also returns
        /// it.
        /// </summary>
        private object _SyncRoot = new object();
        private Queue<T> _Queue = new Queue<T>();

        public bool _Opened = true;

        public SynchronizedQueue()
        {

        }

        public void Clear()
        {
            lock (_SyncRoot)
            {
                _Queue.Clear();
            }
        }

        public void Enqueue(T obj)
        {

            lock (_SyncRoot)
            {
                if (!_Opened)
                {
                    throw new InvalidOperationException("Queue closed. Can't enqueue items.");
                }
                // For value-type T this comparison is always false, so only reference or nullable
                // items can be rejected here.
                if (obj == null)
                {
                    throw new ArgumentNullException("Can't enqueue null object.");
                }
                _Queue.Enqueue(obj);
                // Notify any waiting threads that new item added.
                Monitor.Pulse(_SyncRoot);
            }
        }


        /// <summary>
        /// The list is cleared before the lock is taken; the snapshot is then copied front first,
        /// and the queue is left unchanged.
        /// </summary>
        public void QueueToList(List<T> list)
        {
            list.Clear();

            lock (_SyncRoot)
            {
                foreach (T item in _Queue)
                {
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// timeout is in milliseconds, and 0 means wait with no limit. The limit restarts on each
        /// wait, so Dequeue(500) on an empty open queue throws SynchronizedQueueTimeoutException
        /// after 500 ms with no pulse.
        /// </summary>
        public T Dequeue(int timeout)
        {
            lock (_SyncRoot)
            {
                while (_Opened && _Queue.Count == 0)
                {
                    // Don't just call Wait(). Guard against spurious wakeup signals.
                    // Call Wait() in a loop and check for an item in the queue each
                    // time.
                    bool signaled;
                    if (timeout == 0)
                    {
                        signaled = Monitor.Wait(_SyncRoot);
                    }
                    else
                    {
                        signaled = Monitor.Wait(_SyncRoot, timeout);
                    }
                    if (!signaled)
                    {
                        throw new SynchronizedQueueTimeoutException("Dequeue timeout expired");
                    }
                }

                // The loop ends either with an item present or after Close; a closed queue throws
                // here instead of returning.
                if (_Opened)
                {
                    return _Queue.Dequeue();
                }
                else
                {
                    throw new SynchronizedQueueClosedException("Queue closed.");
                }

            }
        }

        /// <summary>
        /// Blocks with no time limit.
        /// </summary>
        public T Dequeue()
        {
            return Dequeue(0);
        }

        /// <summary>
        /// Same waiting rules as Dequeue(int), but the item stays at the front; its timeout message
        /// still says Dequeue.
        /// </summary>
        public T Peek(int timeout)
        {
            lock (_SyncRoot)
            {
                while (_Opened && _Queue.Count == 0)
                {
                    // Don't just call Wait(). Guard against spurious wakeup signals.
                    // Call Wait() in a loop and check for an item in the queue each
                    // time.
                    bool signaled;
                    if (timeout == 0)
                    {
                        signaled = Monitor.Wait(_SyncRoot);
                    }
                    else
                    {
                        signaled = Monitor.Wait(_SyncRoot, timeout);
                    }
                    if (!signaled)
                    {
                        throw new SynchronizedQueueTimeoutException("Dequeue timeout expired");
                    }
                }

                if (_Opened)
                {
                    return _Queue.Peek();
                }
                else
                {
                    throw new SynchronizedQueueClosedException("Queue closed.");
                }

            }
        }

        public T Peek()
        {
            return Peek(0);
        }

        public void Close()
        {

            lock (_SyncRoot)
            {
                _Opened = false;
                // Clear takes the same lock again, which Monitor allows because the owning thread
                // may re-enter it.
                Clear(); // Optional
                // Unblock any Thread sitting at a Monitor.Wait(_SyncRoot) call.
                Monitor.PulseAll(_SyncRoot);
            }
        }

        public bool Opened
        {

            get { return _Opened; }
            // Setting true after Close lets Enqueue accept items again; it wakes no waiters.
            set { _Opened = value; }
        }

        public int Count
        {
            get
            {
                lock (_SyncRoot)
                {
                    return _Queue.Count;
                }
            }
        }

        public bool IsEmpty
        {
            get
            {
                lock (_SyncRoot)
                {
                    return _Queue.Count == 0;
                }
            }
        }

        public object SyncRoot
        {
            get
            {
                return _SyncRoot;
            }
        }

        /// <summary>
        /// Walks the whole queue to reach the back item. On an empty queue it returns default(T),
        /// which looks the same as a stored default value.
        /// </summary>
        public T Last()
        {
            T last = default(T);
            lock (_SyncRoot)
            {
                foreach (T e in _Queue)
                {
                    last = e;
                }
            }
            return last;
        }
    }
}
