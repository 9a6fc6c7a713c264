/*
 * Two enums give each named field its starting byte and its length in bytes, matched by member
 * name.
 */
namespace CfgCheckCompatNotFactVar
{
    public enum CfgCheckCompatNotFactVarBytePosition
    {
        CO1G = 18,
        CO1C = 20,
        CO2G = 21,
        CO2C = 23,
        OCCT = 24,
        WCAL = 25,
        CO3G = 26,
        CO3C = 28
    }
}

namespace CfgCheckCompatNotFactVar
{
    /// <summary>
    /// For example, CO1G starts at 18 with size 2, so it covers bytes 18 and 19.
    /// </summary>
    public enum CfgCheckCompatNotFactVarByteSize
    {
        CO1G = 2,
        CO1C = 1,
        CO2G = 2,
        CO2C = 1,
        OCCT = 1,
        WCAL = 1,
        CO3G = 2,
        CO3C = 1,
    }
}
