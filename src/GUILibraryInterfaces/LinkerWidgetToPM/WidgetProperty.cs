namespace GUILibraryInterfaces.LinkerWidgetToPM
{
    /// <summary>
    /// A property of a widget that is linked to a business-side (PS) attribute. The screen
    /// presenter keeps them with the attribute name they are linked to.
    /// </summary>
    public class WidgetProperty
    {
        public WidgetProperty(string name)
        {
            Name = name;
        }

        public WidgetProperty(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; set; }

        public override bool Equals(object obj)
        {
            WidgetProperty other = obj as WidgetProperty;
            return other != null && string.Equals(Name, other.Name);
        }

        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
