// Stand-in for the absent ISafeDictionary/SafeDictionary of the upload control: a dictionary that
// several requests may use at once, handing on to ConcurrentDictionary.
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Infragistics.Web.UI.EditorControls
{
    public interface ISafeDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Adds the value unless the key is there; returns whether it was added.
        /// </summary>
        bool CheckAndAdd( TKey key, TValue value );
    }

    public class SafeDictionary<TKey, TValue> : ConcurrentDictionary<TKey, TValue>, ISafeDictionary<TKey, TValue>
    {
        public bool CheckAndAdd( TKey key, TValue value )
        {
            return TryAdd( key, value );
        }
    }
}
