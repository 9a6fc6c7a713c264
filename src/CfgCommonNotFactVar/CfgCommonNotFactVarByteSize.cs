namespace CfgCommonNotFactVar
{
    /// <summary>
	/// This enumeration defines the different byte size of the different parameters in this variable file.
	/// This enumeration is directly related to its siebling
	/// of BytePosition
	/// </summary>
	public enum CfgCommonNotFactVarByteSize
    {
        /// <summary>
        /// Sizes are in bytes, so each parameter covers its position up to position plus size minus
        /// one.
        /// </summary>
        BFR = 1, 

        STMO = 2, 

        DRT = 1, 
        /// <summary>
        /// For example, BMRC covers bytes 10 and 11.
        /// </summary>
        BMRC = 2,

        BWCA = 2,
        MDCM = 1,
        DCBS = 1,
        CODD = 2
    }
}
