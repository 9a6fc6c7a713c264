namespace CfgCommonNotFactVar
{
    /// <summary>
	/// This enumeration defines the different byte position of the different parameters in this variable file.
	/// This enumeration is directly related to its siebling
	/// of Bytesize in case a byte is counted on more than one bit
	/// </summary>
	public enum CfgCommonNotFactVarBytePosition
	{
        /// <summary>
        /// Each value is the starting byte of the parameter named the same way in the size
        /// enumeration.
        /// </summary>
        BFR = 0, 

        STMO = 1, 

        DRT = 3, 
        BMRC = 10,

        BWCA = 12,
        MDCM = 14,
        DCBS = 15,
        CODD = 1
           
	}
}
