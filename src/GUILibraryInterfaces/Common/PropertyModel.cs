/*
 * Binds a control to an attribute of the parameters model in the property grid, holding the
 * attribute's name, its type and an operation to apply. The grid shows it collapsed as one line
 * built by PropertyModelPropertyConverter. Expanded, it shows the name and the operation, while
 * the type and the init order stay hidden. The init order is fixed when the object is constructed.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using ParametersManager;
using GUILibraryInterfaces.BaseClassContainer;
using ArchitectureLayer;

namespace GUILibraryInterfaces.Common
{
    
    [Browsable(true)]
    [DefaultValue(0)]
    [Category(Constants.PS_PROPERTIES_CATEGORY_NAME)]
    [TypeConverter(typeof(PropertyModelPropertyConverter))]
    [Description("Specify Attribute properties according the Parameters Model")]

    public class PropertyModel : PSProperty
    {
        private string attributeName = "";
        private string attributeType = "";
        /// <summary>
        /// Holds 0 until set, which is the NoOperation value.
        /// </summary>
        private OperationValue operationValue;
        private int initOrder = 0;
        
        public PropertyModel(int initOrder)
        {
            this.initOrder = initOrder;
        }

        [Description("Specify Attribute Name according the Parameters Model")]
        public string AttributeName
        {
            get { return attributeName; }
            set { attributeName = value; }
        }


        [Description("Specify Attribute Type according the AttributeName")]
        [Browsable(false)]
        public string AttributeType
        {
            get { return attributeType; }
            set { attributeType = value; }
        }

        
        [Description("Specify the operation")]
        [Browsable(true)]
        public OperationValue Operation
        {
            get { return operationValue; }
            set { operationValue = value; }
        }

        /// <summary>
        /// Read-only and hidden from both the grid and designer serialization, so the constructor
        /// argument is the only way to set it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Localizable(false)]
        public int InitOrder
        {
            get { return initOrder; }
        }
        
        /// <summary>
        /// Returns fixed text, whatever values the object holds.
        /// </summary>
        public override string ToString()
        {
            return "Attribute Properties";
        }
        
        public enum OperationValue
        {
            NoOperation,
            NOT,
            /// <summary>
            /// Each alias takes the value of the member it names, and a member that follows an
            /// alias without its own value continues numbering from that alias's value.
            /// </summary>
            None = NoOperation, NONE = NoOperation, _NULL_ = NoOperation,
            Set, SET = Set, SetValue = Set, Assign = Set, SetStaticValue = Set,
            Value, GetValue = Value, Get = Value, GetOperation = Value,
            Unknown, UNKNOWN = Unknown,
            Equal, Equals = Equal, EQUALS = Equal,
            Show, DISPLAY = Show,
            Custom, BackColor, Replaced, GreaterThan, ADD
        }
         
    }

    class PropertyModelPropertyConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            object converter = null;
            PropertyModel mPropertyModel = (PropertyModel)value;
            if (destType == typeof(string))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }
                // When several names share a value, Enum.ToString may return any of them, so the
                // text can show an alias such as None instead of NoOperation. For example, name
                // "Speed", type "int" and NoOperation with a "," separator give "Speed, int,
                // NoOperation" or the same with an alias.
                String[] strArr = new String[] { mPropertyModel.AttributeName, 
                                                    mPropertyModel.AttributeType, 
                                                    mPropertyModel.Operation.ToString()};

                converter = String.Join(culture.TextInfo.ListSeparator + " ", strArr);
            }
            else
            {
                converter = base.ConvertTo(context, culture, value, destType);
            }
            return converter;
        }
    }
}
