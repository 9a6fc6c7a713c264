namespace ScopeCommon
{
    using System;

    /// <summary>
    /// Immutable Pair to hold a duration and rate, used to represent Preset values 
    /// </summary>
    [Serializable]
    public class Rdc : IEquatable<Rdc>
    {
        /// <summary>
        /// The fields are readonly, so the pair is immutable and can be used as a hash key.
        /// </summary>
        private readonly double duration;
        private readonly double rate;

        /// <summary>
        /// Preset constructor
        /// </summary>
        /// <param name="rate">Rate value</param>
        /// <param name="duration">Duration value</param>
        public Rdc(double rate, double duration)
        {
            // The argument order is rate then duration, which is the reverse of the field and hash
            // order.
            this.rate = rate;
            this.duration = duration;
        }

        /// <summary>
        /// Rate in HZ
        /// </summary>
        public double Rate
        {
            get { return rate; }
        }

        /// <summary>
        /// Duration in seconds
        /// </summary>
        public double Duration
        {
            get { return duration; }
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

            // An exact type match is required.
            if (obj.GetType() != typeof(Rdc))
            {
                return false;
            }

            return Equals((Rdc)obj);
        }

        /// <summary>
        /// Typed Equals method. Compares all members to determine equality
        /// </summary>
        /// <param name="obj">Preset object to compare</param>
        /// <returns>True if all Preset members are equal</returns>
        public bool Equals(Rdc obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Both doubles are compared exactly, with no tolerance.
            return (obj.duration == duration) && (obj.rate == rate);
        }

        /// <summary>
        /// Hash code based on all value type members
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // This uses the same two members as Equals. Example: if the hashes are d and r, the
            // result is (d*397)^r, and overflow wraps.
            return (duration.GetHashCode() * 397) ^ rate.GetHashCode();
        }

        /// <summary>
        /// Overriden ==
        /// </summary>
        /// <param name="left">left hand moniker</param>
        /// <param name="right">right hand moniker</param>
        /// <returns>True if left hand side equals right hand side</returns>
        public static bool operator ==(Rdc left, Rdc right)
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
        public static bool operator !=(Rdc left, Rdc right)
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
