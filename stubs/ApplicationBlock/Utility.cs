// Stand-in for the application block's utilities, written from what src/ calls: a small working
// replacement, not the block itself.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.Utility
{
    public static class Guard
    {
        public static void ArgumentNotNull(object argumentValue, string argumentName)
        {
            if (argumentValue == null)
                throw new ArgumentNullException(argumentName);
        }

        public static void ArgumentNotNullOrEmptyString(string argumentValue, string argumentName)
        {
            ArgumentNotNull(argumentValue, argumentName);
            if (argumentValue.Length == 0)
                throw new ArgumentException("The string is empty.", argumentName);
        }
    }

    /// <summary>
    /// A live read-only view of a dictionary: it shows later changes and refuses edits.
    /// </summary>
    public class ReadOnlyDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        private readonly IDictionary<TKey, TValue> inner;

        public ReadOnlyDictionary(IDictionary<TKey, TValue> dictionary)
        {
            Guard.ArgumentNotNull(dictionary, "dictionary");
            inner = dictionary;
        }

        public TValue this[TKey key]
        {
            get { return inner[key]; }
            set { throw ReadOnly(); }
        }

        public ICollection<TKey> Keys { get { return inner.Keys; } }

        public ICollection<TValue> Values { get { return inner.Values; } }

        public int Count { get { return inner.Count; } }

        public bool IsReadOnly { get { return true; } }

        public bool ContainsKey(TKey key) { return inner.ContainsKey(key); }

        public bool TryGetValue(TKey key, out TValue value) { return inner.TryGetValue(key, out value); }

        public bool Contains(KeyValuePair<TKey, TValue> item) { return inner.Contains(item); }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) { inner.CopyTo(array, arrayIndex); }

        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return inner.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return inner.GetEnumerator(); }

        public void Add(TKey key, TValue value) { throw ReadOnly(); }

        public void Add(KeyValuePair<TKey, TValue> item) { throw ReadOnly(); }

        public bool Remove(TKey key) { throw ReadOnly(); }

        public bool Remove(KeyValuePair<TKey, TValue> item) { throw ReadOnly(); }

        public void Clear() { throw ReadOnly(); }

        private static NotSupportedException ReadOnly()
        {
            return new NotSupportedException("The dictionary is read-only.");
        }
    }
}
