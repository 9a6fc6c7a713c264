/*
 * Pairs a drive's summary characteristics with its list of per-card rows, so both results of
 * ReadTopology can be passed around as one object; neither member is created here, so both start
 * null.
 */
using System.Collections.Generic;
using FortisDtmKernelPresenters.Helpers;

namespace FortisDtmKernelPresenters.Helpers
{
    public class FortisTopologyInformation
    {
        private SelectedReferenceData _characteristics;
        public SelectedReferenceData DeviceCharacteristics
        {
          set { _characteristics = value; }
          get { return _characteristics; }
        }

        private List<DeviceStructure> _deviceStructure;
        public List<DeviceStructure> DeviceStructure
        {
            set { _deviceStructure = value; }
            get { return _deviceStructure; }
        }
    }
}
