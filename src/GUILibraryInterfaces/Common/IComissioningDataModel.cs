namespace GUILibraryInterfaces.Common
{
    /// <summary>
    /// Data model of the commissioning assistant, created by an ICRDataModelCreator and handed
    /// between the wizard pages. The spelling is the one its users use.
    /// </summary>
    public interface IComissioningDataModel
    {
    }
}
