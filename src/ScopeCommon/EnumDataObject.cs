namespace ScopeCommon
{
    using System;

    /// <summary>
    /// Custom Data object used to encapsulate enum value types based on strings.
    /// Use a string value for the 'id' that is mapped back to the device and a display-friendly
    /// string/label that is used for display purposes.
    /// </summary>
    [Serializable]
    public sealed class EnumDataObject
    {
        /// <summary>
        /// Equality and hashing use only this field, so two objects with the same id but different
        /// labels count as equal.
        /// </summary>
        private readonly string id;
        private string label;

        /// <summary>
        /// New enum data object with a required id and optional label
        /// </summary>
        /// <param name="id">Identifier, non-null</param>
        /// <param name="label">Display and text friendly label</param>
        public EnumDataObject(string id, string label)
        {
            // A null id is accepted here, but GetHashCode will throw on it later.
            this.id = id;
            this.label = label;
        }

        /// <summary>
        /// Identifier property based on string, cannot be null 
        /// </summary>
        public string Id
        {
            get { return id; }
        }

        /// <summary>
        /// Display and text friendly label
        /// </summary>
        public string Label
        {
            get
            {
                // get preferentially return the label, else id if empty
                if (!string.IsNullOrEmpty(label))
                {
                    return label;
                }

                // A null or empty label falls back to the id, so Label only returns null if both
                // are null.
                return id;
            }

            set { label = value; }
        }

        /// <summary>
        /// Overriden equals to compare two EnumDataObjects
        /// </summary>
        /// <param name="obj">object to test</param>
        /// <returns>true if equal</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // An exact type match is required, which is possible because the class is sealed.
            if (obj.GetType() != typeof(EnumDataObject))
            {
                return false;
            }

            return Equals((EnumDataObject)obj);
        }

        /// <summary>
        /// Overriden type specific equals, using the 'id' only as the comparison criterion
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true if equal</returns>
        public bool Equals(EnumDataObject obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The comparison is ordinal and case-sensitive: "Auto" and "auto" are different ids.
            return obj.Id == id;
        }

        /// <summary>
        /// Generated getHash code from 'id'
        /// </summary>
        /// <returns>hashcode</returns>
        public override int GetHashCode()
        {
            // This matches Equals, which compares only the id, so objects that are equal always
            // share a hash. It throws if id is null.
            return id.GetHashCode();
        }

        /// <summary>
        /// Overriden equals operator
        /// </summary>
        /// <param name="left">left hand side</param>
        /// <param name="right">right hand side</param>
        /// <returns>left == right</returns>
        public static bool operator ==(EnumDataObject left, EnumDataObject right)
        {
            bool result = false;
            
            // This also covers both sides being null, so null == null is true.
            if (ReferenceEquals(left, right))
            {
                result = true;
            }
            else if (!ReferenceEquals(left, null))
            {
                // A null left with a non-null right falls through to false without calling Equals
                // on null.
                result = left.Equals(right);
            }

            return result;
        }

        /// <summary>
        /// Overriden not equals operator
        /// </summary>
        /// <param name="left">left hand side</param>
        /// <param name="right">right hand side</param>
        /// <returns>left != right</returns>
        public static bool operator !=(EnumDataObject left, EnumDataObject right)
        {
            // This mirrors operator == exactly, so != is always its negation.
            bool result = true;
            if (ReferenceEquals(left, right))
            {
                result = false;
            }
            else if (!ReferenceEquals(left, null))
            {
                result = !left.Equals(right);
            }

            return result;
        }
    }
}
