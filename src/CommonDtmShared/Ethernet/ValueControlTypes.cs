/*
 * Two address kinds; IPV4 is zero, so unset fields default to it.
 */
namespace CommonDtmShared.Ethernet
{
    public enum ValueControlTypes
    {
        IPV4,
        IPV6
    }
}
