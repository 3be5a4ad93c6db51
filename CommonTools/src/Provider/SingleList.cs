using System.Collections.Generic;

namespace CommonTools.Provider
{
    /// <summary>
    /// A list that adds an item only when it is not already there.
    /// </summary>
    public class SingleList<T> : List<T>
    {
        public void SingleAdd(T item)
        {
            if (!Contains(item))
            {
                Add(item);
            }
        }

        public void SingleAddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                SingleAdd(item);
            }
        }
    }
}
