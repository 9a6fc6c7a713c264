/*
 * Ties a style definition to the place it applies, by column, group bar, node or area number, and
 * orders such settings by ID.
 */
using System;

namespace GUILibraryInterfaces.DataObjects.Common
{
    [Serializable]
    public class StyleApplicationSetting : IComparable
    {
        public string ID { get; set; }
        public eStyleApplicationType Type {  get; set; }
        public string StyleElementValue { get; set; }
        public StyleDefinitionSetting Style { get; set; }
        public string ColumnId { get; set; }
        public string GroupBarId { get; set; }
        public string NodeId { get; set; }
        public int AreaNumber { get; set; }

        /// <summary>
        /// Compares IDs without regard to case under the invariant culture, against another setting
        /// or a plain string, so "abc" and "ABC" give 0. Any other type gives 0, and so does null,
        /// because the exception from GetType is caught.
        /// </summary>
        public int CompareTo(Object obj)
        {
            int val = 0;
            try
            {
                if (obj is StyleApplicationSetting)
                    val = string.Compare(this.ID, (obj as StyleApplicationSetting).ID, true, System.Globalization.CultureInfo.InvariantCulture);
                else if (obj.GetType() == typeof(string))
                    val = string.Compare(this.ID, (string)obj, true, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
            }
            return val;
        }
    }
}
