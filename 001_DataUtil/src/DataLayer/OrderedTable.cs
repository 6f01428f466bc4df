using System;
using System.Collections;
using System.Collections.Generic;

namespace DataUtil.DataLayer
{
    /// <summary>
    /// A name/value list that keeps entries in insertion order, with lookups matched by exact,
    /// case-sensitive name. Each lookup is a linear scan, so lookup cost grows with the number of
    /// entries.
    /// </summary>
    [Serializable]
    public class OrderedTable
    {
        private List<NameValuePair> lst;

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderedTable"/> class.
        /// </summary>
        public OrderedTable()
            : this(new Hashtable())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderedTable"/> class.
        /// </summary>
        /// <param name="table">The table.</param>
        public OrderedTable(Hashtable table)
        {
            lst = new List<NameValuePair>();
            // Hashtable enumeration order is unspecified, so entries taken from a Hashtable have
            // no meaningful initial order. Keys are converted to strings, so keys that become the
            // same string keep only the first one.
            IDictionaryEnumerator objEnumerator = table.GetEnumerator();
            while (objEnumerator.MoveNext())
            {
                NameValuePair rec = new NameValuePair(Convert.ToString(objEnumerator.Key), objEnumerator.Value);
                if (!Exists(rec))
                {
                    lst.Add(rec);
                }
            }
        }

        /// <summary>
        /// Adds the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void Add(string key, object value)
        {
            // Unlike the indexer, this does not check for an existing name, so duplicates can be
            // added. Lookups then see only the first entry with that name.
            lst.Add(new NameValuePair(key, value));
        }

        /// <summary>
        /// Determines whether the specified name value exists.
        /// </summary>
        /// <param name="NameValue">The name value.</param>
        /// <returns>
        ///   <c>true</c> if the specified name value exists; otherwise, <c>false</c>.
        /// </returns>
        public bool Exists(NameValuePair NameValue)
        {
            return lst.Exists(delegate(NameValuePair nvp) { return nvp.Name == NameValue.Name; });
        }

        /// <summary>
        /// Determines whether the specified key exists.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified key exists; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool Exists(string key)
        {
            return lst.Exists(delegate(NameValuePair nvp) { return nvp.Name == key; });
        }

        /// <summary>
        /// Gets or sets the value with the specified key.
        /// </summary>
        public object this[string key]
        {
            get
            {
                object objValue = null;
                // A missing key returns null, which cannot be told apart from a stored null; use
                // Exists to tell them apart.
                NameValuePair nvpKey = lst.Find(delegate(NameValuePair nvp) { return nvp.Name == key; });

                if (nvpKey != null)
                {
                    objValue = nvpKey.Value;
                }

                return objValue;
            }
            set
            {
                NameValuePair nvpKey = lst.Find(delegate(NameValuePair nvp) { return nvp.Name == key; });

                // Replaces the value of an existing name in place, keeping its position; a new
                // name is appended at the end.
                if (nvpKey != null)
                {
                    nvpKey.Value = value;
                    return;
                }

                lst.Add(new NameValuePair(key, value));
            }
        }

        /// <summary>
        /// Removes the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        public void Remove(string key)
        {
            NameValuePair nvpKey = lst.Find(delegate(NameValuePair nvp) { return nvp.Name == key; });
            // A missing key gives a null search result, and removing it does nothing.
            lst.Remove(nvpKey);
        }

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get
            {
                return lst.Count;
            }
        }

        /// <summary>
        /// Gets the hash table.
        /// </summary>
        /// <value>The hash table.</value>
        public virtual Hashtable HashTable
        {
            get
            {
                Hashtable tbl = new Hashtable();
                foreach (NameValuePair nvp in lst)
                {
                    // If names are duplicated, only the first entry's value goes into the table.
                    if (!tbl.ContainsKey(nvp.Name))
                        tbl.Add(nvp.Name, nvp.Value);
                }
                return tbl;
            }
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <value>The list.</value>
        public System.Collections.IList List
        {
            get
            {
                // Returns the live list itself, so changes made through it change this table.
                return lst;
            }
        }
    }
}
