using System;

namespace DataUtil.DataLayer
{
    /// <summary>
    /// A single named entry of an OrderedTable. The name is not checked for uniqueness here.
    /// </summary>
    [Serializable]
    public class NameValuePair
    {
        private string _Name;
        private object _Value;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            set
            {
                _Value = value;
            }
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            set
            {
                _Name = value;
            }
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameValuePair"/> class.
        /// </summary>
        public NameValuePair()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameValuePair"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public NameValuePair(string name)
            : this()
        {
            _Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NameValuePair"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>
        public NameValuePair(string name, object value)
            : this(name)
        {
            _Value = value;
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Returns only the name, so lists bound to these entries display the key.
            return _Name;
        }
    }
}
