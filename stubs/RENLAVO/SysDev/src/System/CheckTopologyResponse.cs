// Stand-in for the missing device-architecture library: CheckTopologyResponse, the answer of the physical topology check.
namespace RENLAVO.SysDev.src.System
{
    /// <summary>
    /// Answer of the check of the physical topology against the project's: whether the physical
    /// topology is supported, whether it matches, and whether the project's topology must be
    /// updated from the physical one.
    /// </summary>
    public class CheckTopologyResponse
    {
        public CheckTopologyResponse()
        {
        }

        public CheckTopologyResponse(bool topologySupported, bool topologyMatch, bool dynamicTopologyUpdateRequired)
        {
            TopologySupported = topologySupported;
            TopologyMatch = topologyMatch;
            DynamicTopologyUpdateRequired = dynamicTopologyUpdateRequired;
        }

        public bool TopologySupported { get; set; }

        public bool TopologyMatch { get; set; }

        public bool DynamicTopologyUpdateRequired { get; set; }

        public override string ToString()
        {
            return "CheckTopologyResponse(supported=" + TopologySupported + ", match=" + TopologyMatch + ", update=" + DynamicTopologyUpdateRequired + ")";
        }
    }
}
