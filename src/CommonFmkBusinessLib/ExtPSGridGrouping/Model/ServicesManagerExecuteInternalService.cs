/*
 * Delegate types: one takes a service id plus arguments and returns objects; the other returns
 * that delegate.
 */
using ExtGUILibrary.Common;
using GUILibraryInterfaces.DataObjects.ParameterSelection;

namespace CommonFmkBusinessLib.ExtPSGridGrouping.Model
    {
        public delegate ServicesManagerExecuteInternalService GetServicesManagerExecuteInternalService();

        public delegate object[] ServicesManagerExecuteInternalService(string serviceId, params object[] arguments);
}
