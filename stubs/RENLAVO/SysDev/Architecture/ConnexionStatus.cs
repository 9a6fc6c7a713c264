// Stand-in for the missing device-architecture library: ConnexionStatus, the values of the Environment attribute "…|PRM#ConnexionStatus|ATB#value".
namespace RENLAVO.SysDev.Architecture
{
    /// <summary>
    /// Connection state of the device as the Environment model keeps it (a UInt32 attribute):
    /// 0 offline, 1 online, 2 going online, 3 going offline (AfterConnectedMode writes 3 then 0;
    /// the device status bar counts 1 and 2 as connected).
    /// </summary>
    public enum ConnexionStatus : uint
    {
        Disconnected = 0,
        Connected = 1,
        ConnectionInProgress = 2,
        DisconnectionInProgress = 3,
    }
}
