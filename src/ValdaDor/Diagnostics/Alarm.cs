/*
 * Holds one alarm's label, row identifier and flags for five alarm groups, each group with its own
 * attribute path. GetGroupName turns a changed attribute path into an internal group name.
 * GetGroupsToBeUpdated takes that name and a new value and tells whether that group's flag really
 * changes. The row builders emit the label, the five flags and the row identifier in that order.
 * One of them masks each flag with a matching entry of a bool array.
 */
using System.Collections.Generic;
using ValdaDor.Properties;

namespace ValdaDor.Diagnostics
{
    public class Alarm
    {
        private const string ALARM_GROUP_1_NAME = "Group1";
        private const string ALARM_GROUP_2_NAME = "Group2";
        private const string ALARM_GROUP_3_NAME = "Group3";
        private const string ALARM_GROUP_4_NAME = "Group4";
        private const string ALARM_GROUP_5_NAME = "Group5";

        public string code;
        public string longLabel;
        public bool active;
        public bool group1Active;
        public bool group2Active;
        public bool group3Active;
        public bool group4Active;
        public bool group5Active;

        public string rowPathIdentifier;
        public string group1AttributePath;
        public string group2AttributePath;
        public string group3AttributePath;
        public string group4AttributePath;
        public string group5AttributePath;

        /// <summary>
        /// Returns at most one localized label, the one for the named group whose flag differs from
        /// newValue. For example, "Group2" with group2Active false and newValue true yields
        /// GROUP_2. An unknown name or an unchanged value yields an empty list.
        /// </summary>
        public List<string> GetGroupsToBeUpdated(string groupName, bool newValue)
        {
            List<string> Groups = new List<string>();

            if (this.group1Active != newValue && groupName == ALARM_GROUP_1_NAME) Groups.Add(Resources.GROUP_1);
            if (this.group2Active != newValue && groupName == ALARM_GROUP_2_NAME) Groups.Add(Resources.GROUP_2);
            if (this.group3Active != newValue && groupName == ALARM_GROUP_3_NAME) Groups.Add(Resources.GROUP_3);
            if (this.group4Active != newValue && groupName == ALARM_GROUP_4_NAME) Groups.Add(Resources.GROUP_4);
            if (this.group5Active != newValue && groupName == ALARM_GROUP_5_NAME) Groups.Add(Resources.GROUP_5);

            return Groups;
        }
        public List<string> GetAssignedGroups()
        {
            List<string> Groups = new List<string>();

            // Labels are added in group order 1 to 5.
            if (this.group1Active) Groups.Add(Resources.GROUP_1);
            if (this.group2Active) Groups.Add(Resources.GROUP_2);
            if (this.group3Active) Groups.Add(Resources.GROUP_3);
            if (this.group4Active) Groups.Add(Resources.GROUP_4);
            if (this.group5Active) Groups.Add(Resources.GROUP_5);

            return Groups;
        }
        public int GetAssignedGroupsCount()
        {
            return this.GetAssignedGroups().Count;
        }
        public int GetUnAssignedGroupsCount()
        {
            // Counted against a fixed total of five groups; e.g. groups 1 and 3 active gives 3
            // unassigned.
            return 5 - this.GetAssignedGroups().Count;
        }
        public string GetGroupName(string attribKey)
        {
            // Paths are checked from group 1 upward, so if two groups share a path the lower group
            // wins; no match returns an empty string.
            if (this.group1AttributePath == attribKey) return ALARM_GROUP_1_NAME;
            if (this.group2AttributePath == attribKey) return ALARM_GROUP_2_NAME;
            if (this.group3AttributePath == attribKey) return ALARM_GROUP_3_NAME;
            if (this.group4AttributePath == attribKey) return ALARM_GROUP_4_NAME;
            if (this.group5AttributePath == attribKey) return ALARM_GROUP_5_NAME;

            return "";
        }
        public object[] CreateAlarmRow()
        {
            return new object[] { this.longLabel, this.group1Active, this.group2Active, this.group3Active, this.group4Active, this.group5Active, this.rowPathIdentifier };
        }

        public object[] CreateAlarmRow(bool[] agsBits)
        {
            // agsBits index 0 to 4 maps to groups 1 to 5, and an element is read only when that
            // group's flag is true; a short or null array throws only if an active group's index
            // cannot be read.
            return new object[] { this.longLabel, (this.group1Active && agsBits[0]), (this.group2Active && agsBits[1]), (this.group3Active && agsBits[2]), (this.group4Active && agsBits[3]), (this.group5Active && agsBits[4]), this.rowPathIdentifier };
        }
    }
}
