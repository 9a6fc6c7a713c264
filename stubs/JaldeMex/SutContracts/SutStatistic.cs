// Stand-in for the missing usage-telemetry library: SutStatistic (one recorded counter or min/max value).
using System;

namespace JaldeMex.SutContracts
{
    /// <summary>
    /// One statistic of a product group as kept by SutConnect: a counter (Count only) or a
    /// measured value (Count samples with their minimum and maximum).
    /// </summary>
    [Serializable]
    public class SutStatistic
    {
        public SutStatistic(GroupSelector group, string name)
        {
            Group = group;
            Name = name;
        }

        public GroupSelector Group { get; private set; }

        public string Name { get; private set; }

        /// <summary>Counter value, or number of samples of a measured value.</summary>
        public long Count { get; internal set; }

        public double Minimum { get; internal set; }

        public double Maximum { get; internal set; }
    }
}
