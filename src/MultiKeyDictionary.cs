using System.Collections.Generic;
using UnityEngine;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    // Indexer that returns the child dictionary for key1;
    // it will create new entry with key1 if it doesn't exist and return new child dictionary
    public new Dictionary<T2, T3> this[T1 key]
    {
        // The getter inserts on a miss, so even plain reads can change Count and break an ongoing
        // enumeration.
        get
        {
            if (!this.ContainsKey(key))
                this.Add(key, new Dictionary<T2, T3>());

            Dictionary<T2, T3> other;
            this.TryGetValue(key, out other);
            return other;
        }
    }

    // Checks if dictionary contains both specified keys
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> other;
        this.TryGetValue(key1, out other);

        // An absent key1 leaves other null, giving false without adding an entry.
        if (other == null)
            return false;
        else
            return other.ContainsKey(key2);
    }
}
