/*
 * A single background thread runs posted actions one at a time, ordered by due time on a Stopwatch
 * started at construction, with ties run in posting order. The queue list is both the shared state
 * and the monitor: posts insert into it and pulse, the loop waits until the head is due, and
 * shutdown discards pending actions and stops the loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace VellaLix.Utils.Common
{
    /// <summary>
    /// A named worker thread that runs posted actions in order, each at its due time.
    /// </summary>
    public class Handler
    {
        private class Entry
        {
            public Action action;
            public long due;
        }

        private readonly List<Entry> queue = new List<Entry>();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private readonly Thread thread;
        private bool running = true;

        public Handler(string threadName)
        {
            thread = new Thread(loop);
            thread.Name = threadName;
            thread.IsBackground = true;
            thread.Start();
        }

        public void postAction(Action action)
        {
            postActionDelay(action, 0);
        }

        public void postActionDelay(Action action, long delayMs)
        {
            lock (queue)
            {
                long due = clock.ElapsedMilliseconds + delayMs;
                // Inserts after every entry due no later than this one, which keeps the list
                // sorted. Example: for dues [10, 20, 20, 30], a new 20 finds last index 2 and goes
                // in at 3. On an empty list, -1 + 1 gives 0.
                int index = queue.FindLastIndex(e => e.due <= due) + 1;
                queue.Insert(index, new Entry { action = action, due = due });
                // Wakes the loop so it recomputes its wait if the new entry is now first.
                Monitor.Pulse(queue);
            }
        }

        /// <summary>
        /// Removes every pending post of an equal delegate (same method and target).
        /// </summary>
        public void removeAction(Action action)
        {
            lock (queue)
            {
                queue.RemoveAll(e => e.action.Equals(action));
            }
        }

        public void shutdown()
        {
            lock (queue)
            {
                running = false;
                queue.Clear();
                Monitor.Pulse(queue);
            }
            // Skipping Join on the handler's own thread avoids waiting on itself forever.
            if (Thread.CurrentThread != thread)
            {
                thread.Join();
            }
        }

        private void loop()
        {
            while (true)
            {
                Action next;
                lock (queue)
                {
                    while (running && (queue.Count == 0 || queue[0].due > clock.ElapsedMilliseconds))
                    {
                        // With an empty queue the wait is infinite. Otherwise it lasts until the
                        // head is due, at least 1 ms.
                        int wait = queue.Count == 0 ? Timeout.Infinite : (int)Math.Max(1, queue[0].due - clock.ElapsedMilliseconds);
                        Monitor.Wait(queue, wait);
                    }
                    if (!running)
                    {
                        return;
                    }
                    next = queue[0].action;
                    queue.RemoveAt(0);
                }
                // Runs outside the lock, so an action can post or remove actions without blocking.
                next();
            }
        }
    }
}
