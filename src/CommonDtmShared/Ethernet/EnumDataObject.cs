/*
 * Pairs a fixed identifier with an editable display label and gives the pair value semantics by
 * identifier alone. Equals, GetHashCode and both operators compare only Id, so two objects with
 * the same Id but different labels are equal and hash alike. Label falls back to the Id when no
 * label is set.
 */
using System;

namespace CommonDtmShared.Ethernet
{
    [Serializable]
    public sealed class EnumDataObject
    { 
        private readonly string id;
        private string label;

        public EnumDataObject(string id, string label)
        {
            this.id = id;
            this.label = label;
        }

        public string Id
        {
            get { return this.id; }
        }

        public string Label
        {
            get 
            {
                // A null or empty label shows the Id instead, e.g. ("A1", "") displays "A1".
                if (!string.IsNullOrEmpty(this.label))
                {
                    return this.label;
                }

                return this.id;
            }

            set { label = value; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Exact type match; an object of any other type is never equal.
            if (obj.GetType() != typeof(EnumDataObject))
            {
                return false;
            }
            return Equals((EnumDataObject)obj);
        }

        public bool Equals(EnumDataObject obj)
        {
            if (((object)obj == null))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Case-sensitive ordinal comparison of the identifiers; labels are ignored.
            return obj.Id == this.id;
        }

        public override int GetHashCode()
        {
            // An object built with a null id throws NullReferenceException here.
            return this.id.GetHashCode();
        }

        public static bool operator ==(EnumDataObject left, EnumDataObject right)
        {
            bool result = false;
            
            if (ReferenceEquals(left, right))
            {
                result = true;
            }
            else if (!ReferenceEquals(left, null))
            {
                // Reached only with a non-null left; a null right then yields false through
                // Equals.
                result = left.Equals(right);
            }

            return result;
        }

        public static bool operator !=(EnumDataObject left, EnumDataObject right)
        {
            // Starts true so a null left against a non-null right reports unequal.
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
