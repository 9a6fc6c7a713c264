/*
 * Declares board kinds and the header and data accessors that Ethernet sections provide.
 */
using ParametersManager.Valorizations.Model;

namespace EtherNet
{
    public enum AdvancedBoardType{None,Embedded,Option,ADV_FBUS_BOARD = Option}
    public interface IEtherNetSection
    {
        byte[] GetHeader();
        byte[] GetData();
    }
}
