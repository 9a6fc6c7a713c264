namespace ScopeGUI.Architecture.ScopeModel
{
    /// <summary>
    /// Names of the attributes the scope reads on a device parameter: the value that is edited,
    /// the value that is displayed, and the descriptive attributes.
    /// </summary>
    public class DeviceScopeAttributeMapping
    {
        public DeviceScopeAttributeMapping()
        {
            this.EditParamAttribName = "Value";
            this.DisplayParamAttribName = "Value";
            this.CodeAttribName = "Code";
            this.LongLabelAttribName = "LongLabel";
            this.UnitAttribName = "Unit";
        }

        public string EditParamAttribName { get; set; }

        public string DisplayParamAttribName { get; set; }

        public string CodeAttribName { get; set; }

        public string LongLabelAttribName { get; set; }

        public string UnitAttribName { get; set; }
    }
}
