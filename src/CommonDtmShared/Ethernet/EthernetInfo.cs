using System;

namespace CommonDtmShared.Ethernet
{
    [Serializable]
    public class EthernetInfo

    {
        /// <summary>
        /// Meta Device name
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// The device IP mode.
        /// </summary>
        public int IPMode { get; set; }
        /// <summary>
        /// IPModeLabel is not part of Equals or GetHashCode, so two records differing only in this
        /// label compare equal.
        /// </summary>
        public string IPModeLabel { get; set; }
        /// <summary>
        /// The device IP address.
        /// </summary>
        public string IPAddess { get; set; }


        /// <summary>
        /// The IP abbess mask
        /// </summary>
        public string SubnetMask { get; set; }

        /// <summary>
        /// Default desination IP address to access to the outside network.
        /// </summary>
        public string Gateway { get; set; }

        #region Equals and get hash code members

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// The system.boolean.
        /// </returns>
        protected bool Equals(EthernetInfo other)
        {
            // Strings are compared ordinally and a null matches only another null. IPModeLabel is
            // ignored.
            return string.Equals(this.DeviceName, other.DeviceName) && this.IPMode == other.IPMode && string.Equals(this.IPAddess, other.IPAddess) && string.Equals(this.SubnetMask, other.SubnetMask)
                && string.Equals(this.Gateway, other.Gateway) && string.Equals(this.DeviceName, other.DeviceName);
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The system.int32.
        /// </returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 overflows for larger values. Unchecked makes it wrap around
            // instead of throwing.
            unchecked
            {
                // This hashes the same fields Equals compares, so records that compare equal
                // always get the same hash code.
                int hashCode = this.IPMode.GetHashCode();
                // A null string adds 0. For example, with IPMode 2 and every string null, the
                // result is ((((2*397)^0)*397)*397)*397 in wrapped int arithmetic.
                hashCode = (hashCode * 397) ^ (this.IPAddess != null ? this.IPAddess.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.SubnetMask != null ? this.SubnetMask.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Gateway != null ? this.Gateway.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.DeviceName != null ? this.DeviceName.GetHashCode() : 0);
                return hashCode;
            }
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The system.boolean.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(null, obj))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            // The runtime types must match exactly, so a derived instance never equals a base
            // instance with the same values.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return this.Equals((EthernetInfo)obj);
        }

        #endregion

    }
}
