// Stand-in for the missing usage-telemetry library: SutConnect (records usage statistics; here kept in memory only, sent nowhere).
using System;
using System.Collections.Generic;
using System.Linq;
using JaldeMex.SutContracts;

namespace JaldeMex.SutBrick
{
    /// <summary>
    /// Keeps the usage statistics of each product group: counters that only grow and measured
    /// values with their minimum, maximum and average. Nothing leaves the process.
    /// </summary>
    public class SutConnect
    {
        private readonly object sync = new object();
        private readonly Dictionary<Tuple<GroupSelector, string>, SutStatistic> counters = new Dictionary<Tuple<GroupSelector, string>, SutStatistic>();
        private readonly Dictionary<Tuple<GroupSelector, string>, SutStatistic> values = new Dictionary<Tuple<GroupSelector, string>, SutStatistic>();

        /// <summary>Adds increment to the named counter of the group (a new counter starts at 0).</summary>
        public void IncreaseProductCounter(GroupSelector group, string counterName, int increment)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            if (string.IsNullOrEmpty(counterName))
            {
                throw new ArgumentException("A counter needs a name.", "counterName");
            }

            lock (sync)
            {
                SutStatistic statistic = GetOrAdd(counters, group, counterName);
                statistic.Count += increment;
            }
        }

        /// <summary>Adds one sample to the named measured value of the group.</summary>
        public void UpdateProductMinMaxAvgValue(GroupSelector group, string valueName, double value)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            if (string.IsNullOrEmpty(valueName))
            {
                throw new ArgumentException("A value needs a name.", "valueName");
            }

            lock (sync)
            {
                SutStatistic statistic = GetOrAdd(values, group, valueName);
                if (statistic.Count == 0)
                {
                    statistic.Minimum = value;
                    statistic.Maximum = value;
                }
                else
                {
                    statistic.Minimum = Math.Min(statistic.Minimum, value);
                    statistic.Maximum = Math.Max(statistic.Maximum, value);
                }

                statistic.Count++;
            }
        }

        /// <summary>Every statistic recorded so far (counters first, then measured values).</summary>
        public IList<SutStatistic> GetStatistics()
        {
            lock (sync)
            {
                return counters.Values.Concat(values.Values).ToList();
            }
        }

        /// <summary>Forgets every statistic.</summary>
        public void Clear()
        {
            lock (sync)
            {
                counters.Clear();
                values.Clear();
            }
        }

        private static SutStatistic GetOrAdd(Dictionary<Tuple<GroupSelector, string>, SutStatistic> table, GroupSelector group, string name)
        {
            var key = Tuple.Create(group, name);
            SutStatistic statistic;
            if (!table.TryGetValue(key, out statistic))
            {
                statistic = new SutStatistic(group, name);
                table.Add(key, statistic);
            }

            return statistic;
        }
    }
}
