/*
 * Wraps a Dictionary that is created with a chosen capacity and an optional key comparer. Lookups
 * go through a virtual indexer and TryGetValue so subclasses can override them. Both enumerators
 * yield the dictionary's key-value pairs directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace FarPoint.Com.Excel
{
	internal class Model<K,V>: IEnumerable<KeyValuePair<K,V>>
	{
        /// <summary>
        /// The field is protected so subclasses can reach the dictionary directly.
        /// </summary>
        protected Dictionary<K, V> _dict;
        public Model()
        {
            _dict = new Dictionary<K, V>(DEFAULT_CAPACITY);
        }
        public Model(int capacity)
        {
            _dict = new Dictionary<K, V>(capacity);
        }
        public Model(int capacity, IEqualityComparer<K> compare)
        {
            _dict = new Dictionary<K, V>(capacity, compare);
        }
        /// <summary>
        /// The getter throws KeyNotFoundException for a missing key, and the setter adds the key or
        /// replaces its value.
        /// </summary>
        public virtual V this[K key]
        {
            get
            {
                return _dict[key];
            }
            set
            {
                _dict[key] = value;
            }
        }
        /// <summary>
        /// For a missing key this returns false and sets value to default(V).
        /// </summary>
        public virtual bool TryGetValue(K key, out V value)
        {
            return _dict.TryGetValue(key, out value);
        }
        #region IEnumerable<KeyValuePair<K,V>> Members

        IEnumerator<KeyValuePair<K, V>> IEnumerable<KeyValuePair<K, V>>.GetEnumerator()
        {
            // Changing the dictionary while this iterator is in use makes the next step throw
            // InvalidOperationException.
            foreach (KeyValuePair<K, V> element in _dict)
            {
                yield return element;
            }
        }
        #endregion 
        #region IEnumerable Members

        /// <summary>
        /// Gets an IEnumerator for this collection.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (KeyValuePair<K, V> element in _dict)
            {
                yield return element;
            }
        }
        #endregion
        /// <summary>
        /// This is only the starting size, and the dictionary grows beyond it as needed.
        /// </summary>
        public const int DEFAULT_CAPACITY = 256;
	
	}
}
