namespace ScopeCommon
{
    using System;

    /// <summary>
    /// FFT Settings used to perform FFT calculations.
    /// Based off % of data
    /// </summary>
    [Serializable]
    public class FftSettings
    {
        /// <summary>
        /// Constructor for all simple types
        /// </summary>
        /// <param name="startingPoint">starting point in the window range</param>
        /// <param name="numberOfPoints">number of points in the retained sample</param>
        /// <param name="fftDisplayMode">Linear or Logarithmic</param>
        public FftSettings(int startingPoint, int numberOfPoints, FftDisplayMode fftDisplayMode)
        {
            // No range check is done here. A negative start or a zero count is stored as given.
            StartingPoint = startingPoint;
            NumberOfPoints = numberOfPoints;
            FftDisplayMode = fftDisplayMode;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="fftSettings">No clone performed, null assigned if NULL.</param>
        public FftSettings(FftSettings fftSettings)
        {
            // A null source gives the same values as Constants.FFT_STARTING_POINT and
            // FFT_NUMBER_POINT, which are 0, 128 and Linear.
            if (fftSettings != null)
            {
                StartingPoint = fftSettings.StartingPoint;
                NumberOfPoints = fftSettings.NumberOfPoints;
                FftDisplayMode = fftSettings.FftDisplayMode;
            }
            else
            {
                StartingPoint = Constants.FFT_STARTING_POINT;
                NumberOfPoints = Constants.FFT_NUMBER_POINT;
                FftDisplayMode = FftDisplayMode.Linear;
            }
        }

        /// <summary>
        /// Starting point position
        /// </summary>
        public int StartingPoint { get; set; }

        /// <summary>
        /// Number of points based on sample totals
        /// </summary>
        public int NumberOfPoints { get; set; }

        /// <summary>
        /// Linear or Logarithmic
        /// </summary>
        public FftDisplayMode FftDisplayMode { get; set; }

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

            // Subclasses never compare equal to a base FftSettings, even if all their fields
            // match.
            if (obj.GetType() != typeof(FftSettings))
            {
                return false;
            }

            return Equals((FftSettings)obj);
        }

        /// <summary>
        /// Typed Equals method. Compares all members to determine equality
        /// </summary>
        /// <param name="obj">FftSettings object to compare</param>
        /// <returns>True if equal</returns>
        public bool Equals(FftSettings obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // All three members take part, and GetHashCode mixes the same three, so equal settings
            // hash the same.
            return (obj.FftDisplayMode == FftDisplayMode) && (obj.StartingPoint == StartingPoint) &&
                   (obj.NumberOfPoints == NumberOfPoints);
        }

        /// <summary>
        /// Overriden ==
        /// </summary>
        /// <param name="left">left hand moniker</param>
        /// <param name="right">right hand moniker</param>
        /// <returns>True if left hand side equals right hand side</returns>
        public static bool operator ==(FftSettings left, FftSettings right)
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
        public static bool operator !=(FftSettings left, FftSettings right)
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

        /// <summary>
        /// Hash code based on all members
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Example: 0, 128, Linear gives (0*397)^128 = 128, then (128*397)^0 = 50816. The
            // multiplication may overflow and wrap, which is harmless in an unchecked context.
            int result = StartingPoint;
            result = (result * 397) ^ NumberOfPoints;
            result = (result * 397) ^ FftDisplayMode.GetHashCode();

            return result;
        }
    }
}
