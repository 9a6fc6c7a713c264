namespace ScopeCommon
{
    using System;

    /// <summary>
    /// Immutable object that represents a dropdown RateDuration selection.
    /// Encapsulates a value (maybe in the range 0-1) with a display-frienly label.
    /// An optional description is allowed to provide additional tooltip information.
    /// Note that the value could either a Duration or a Rate.
    /// </summary>
    [Serializable]
    public class RateDuration
    {
        /// <summary>
        /// This stays null when the two-argument constructor is used.
        /// </summary>
        private readonly string description;
        private readonly string label;
        /// <summary>
        /// Equality and hashing use only this value, so the label and description never affect
        /// matching.
        /// </summary>
        private readonly double value;

        /// <summary>
        /// Returns a new instance of the data object -
        /// </summary>
        /// <param name="label">Display friendly label</param>
        /// <param name="value">Value matching the display friendly label</param>
        public RateDuration(string label, double value)
        {
            // The description is left null here.
            this.label = label;
            this.value = value;
        }

        /// <summary>
        /// Returns a new instance of the data object
        /// </summary>
        /// <param name="label">Display friendly label</param>
        /// <param name="value">Value matching the display friendly label</param>
        /// <param name="description">Description of the display friendly label</param>
        public RateDuration(string label, double value, string description)
        {
            this.label = label;
            this.value = value;
            this.description = description;
        }

        /// <summary>
        /// Duration in seconds or Rate in Hz
        /// </summary>
        public double Value
        {
            get { return value; }
        }

        /// <summary>
        /// Pretty string of value with unit
        /// </summary>
        public string Label
        {
            get { return label; }
        }

        /// <summary>
        /// Optional description suitable for tooltip display
        /// </summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>
        /// Overriden Equals()
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>True if equal</returns>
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

            // An exact type match is required, so subclasses are never equal to a base
            // RateDuration.
            if (obj.GetType() != typeof(RateDuration))
            {
                return false;
            }

            return Equals((RateDuration)obj);
        }

        /// <summary>
        /// Typed Equals method. Compares all members to determine equality
        /// </summary>
        /// <param name="obj">RateDuration object to compare</param>
        /// <returns>True if equal</returns>
        public bool Equals(RateDuration obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Two entries with the same value but different labels are equal. This matters when a
            // selection is looked up in a list of supported rates or durations. The comparison is
            // exact for doubles.
            return obj.value == value;
        }

        /// <summary>
        /// Hash code based on the value property
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // This matches Equals, which uses only value. Since NaN.Equals(NaN) is true, the hash
            // stays consistent, but == on NaN is false.
            return value.GetHashCode();
        }

        /// <summary>
        /// Overriden ==
        /// </summary>
        /// <param name="left">left hand moniker</param>
        /// <param name="right">right hand moniker</param>
        /// <returns>True if left hand side equals right hand side</returns>
        public static bool operator ==(RateDuration left, RateDuration right)
        {
            bool result = false;
            if (ReferenceEquals(left, right))
            {
                result = true;
            }
            else if (!ReferenceEquals(left, null))
            {
                // A null left with a non-null right gives false.
                result = left.Equals(right);
            }

            return result;
        }

        /// <summary>
        /// Overriden  !=
        /// </summary>
        /// <param name="left">left hand moniker</param>
        /// <param name="right">right hand moniker</param>
        /// <returns>true if left hand side != right hand side</returns>
        public static bool operator !=(RateDuration left, RateDuration right)
        {
            bool result = true;
            if (ReferenceEquals(left, right))
            {
                result = false;
            }
            else if (!ReferenceEquals(left, null))
            {
                // This mirrors operator ==.
                result = !left.Equals(right);
            }

            return result;
        }
    }
}
