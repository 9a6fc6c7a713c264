namespace ScopeCommon
{
    using System;

    /// <summary>
    /// Display friendly structure to hold Rate and Duration as an immutable pair
    /// </summary>
    [Serializable]
    public class Preset
    {
        /// <summary>
        /// All fields are readonly, so a Preset cannot change after construction.
        /// </summary>
        private readonly string label;
        private readonly double duration;
        /// <summary>
        /// This does not take part in Equals or GetHashCode, so a saved preset and an unsaved one
        /// with the same label, rate and duration are equal.
        /// </summary>
        private readonly bool isUserSet;
        private readonly double rate;

        /// <summary>
        /// Preset constructor
        /// </summary>
        /// <param name="label">Label to describe Rdc pair, e.g. 'Nyquist'</param>
        /// <param name="rate">Rate value</param>
        /// <param name="duration">Duration value</param>
        /// <param name="isUserSet">True if preset has been saved to a configuration file</param>
        public Preset(string label, double rate, double duration, bool isUserSet)
        {
            this.label = label;
            this.rate = rate;
            this.duration = duration;
            this.isUserSet = isUserSet;
        }

        /// <summary>
        /// Preset label
        /// </summary>
        public string Label
        {
            get { return label; }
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
        /// Flag that indicates wether a preset has been previously configured and the settings saved to a configuration
        /// file.
        /// </summary>
        public bool IsUserSet
        {
            get { return isUserSet; }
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

            // An exact type match is required, so subclasses never equal a base Preset.
            if (obj.GetType() != typeof(Preset))
            {
                return false;
            }

            return Equals((Preset)obj);
        }

        /// <summary>
        /// Typed Equals method. Compares all members to determine equality
        /// </summary>
        /// <param name="obj">Preset object to compare</param>
        /// <returns>True if all Preset members are equal</returns>
        public bool Equals(Preset obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The doubles are compared exactly, so values computed differently by a tiny rounding
            // amount are not equal. The label can be null on either side.
            return (obj.duration == duration) && (obj.rate == rate)  && Equals(obj.label, label);
        }

        /// <summary>
        /// Hash code based on all value type members
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            int result;
            // This mixes the same three members that Equals compares, and leaves isUserSet out for
            // the same reason.
            result = duration.GetHashCode();
            result = (result * 397) ^ rate.GetHashCode();
            // A null label contributes 0, to match Equals, which treats two null labels as equal.
            result = (result * 397) ^ (label != null ? label.GetHashCode() : 0);
            return result;
        }

        /// <summary>
        /// Overriden ==
        /// </summary>
        /// <param name="left">left hand moniker</param>
        /// <param name="right">right hand moniker</param>
        /// <returns>True if left hand side equals right hand side</returns>
        public static bool operator ==(Preset left, Preset right)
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
        public static bool operator !=(Preset left, Preset right)
        {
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
