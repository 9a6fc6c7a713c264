/*
 * Wraps the choice of a synchronous or asynchronous service, and the service id string for each,
 * as one expandable entry in a property grid. Setting ActionType recomputes HasSyncTypeFlag and
 * HasAsyncTypeFlag, and the two id properties name those flags in their DynamicBrowsable
 * attributes. The grid gets its property list through GetProperties, which hands the object to
 * DynamicTypeDescriptor. That class evaluates attributes that depend on another property against
 * this instance's current values. ActionPropertyConverter supplies the collapsed one-line text,
 * showing the type and the id that goes with it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using GUILibraryInterfaces.Common;

namespace GUILibraryInterfaces.Common
{
    [Category(Constants.PS_ACTIONS_CATEGORY_NAME)]
    [TypeConverter(typeof(ActionPropertyConverter))]
    public class ActionProperty : ICustomTypeDescriptor
    {
        /// <summary>
        /// Written only through the ActionType setter, so the two flags below stay in step with it.
        /// </summary>
        private ActionType actionType;
        private string synchronousServiceId;
        private string aSynchronousServiceId;
        /// <summary>
        /// Derived from actionType and not written anywhere else; the constructor assigns
        /// ActionType, so they never keep their false defaults past construction.
        /// </summary>
        private bool hasAsyncTypeFlag;
        private bool hasSyncTypeFlag;

        public ActionProperty()
        {
            // Goes through the property setter rather than the field, so the flags start as sync
            // true and async false.
            ActionType = ActionType.Synchronous;
            // Ids start as empty strings, not null, so anything reading them before they are set
            // gets a usable string.
            synchronousServiceId = "";
            aSynchronousServiceId = "";
        }

        [Browsable(false)]
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        public bool HasAsyncTypeFlag
        {
            get
            {
                return hasAsyncTypeFlag;
            }
        }

        [Browsable(false)]
        [DefaultValue(true)]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasSyncTypeFlag
        {
            get
            {
                return hasSyncTypeFlag;
            }
        }

        /// <summary>
        /// RefreshProperties.All makes the grid rebuild its property list after the type changes,
        /// so the id entries appear or disappear at once.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Type of the Service to launch")]
        public ActionType ActionType
        {
            get
            {
                return actionType;
            }

            set
            {
                actionType = value;

                // Asynchronous keeps the synchronous id visible as well, so both ids show, while
                // Synchronous shows only its own; any other value leaves both flags as they were.
                switch (actionType)
                {
                    case ActionType.Synchronous:
                        hasSyncTypeFlag = true;
                        hasAsyncTypeFlag = false;
                        break;
                    case ActionType.Asynchronous:
                        hasSyncTypeFlag = true;
                        hasAsyncTypeFlag = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Shown only while HasSyncTypeFlag is true, which is the case for both the Synchronous and
        /// the Asynchronous type.
        /// </summary>
        [DynamicBrowsable("HasSyncTypeFlag")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Synchronous Service Id ex: service1#arg1#arg2#arg ...")]
        public string SynchronousServiceId
        {
            get
            {
                return synchronousServiceId;
            }

            set
            {
                synchronousServiceId = value;
            }

        }

        /// <summary>
        /// Shown only while HasAsyncTypeFlag is true, which the ActionType setter sets only for
        /// Asynchronous.
        /// </summary>
        [DynamicBrowsable("HasAsyncTypeFlag")]
        [RefreshProperties(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("Asynchronous Service Id ex: service1#arg1#arg2#arg ...")]
        public string AsynchronousServiceId
        {
            get
            {
                return aSynchronousServiceId;
            }
            set
            {
                aSynchronousServiceId = value;
            }
        }

        /////////////////////////////////////////////////////////////////////
        // ICustomTypeDescriptor members

        public System.ComponentModel.TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Property values are read from this object itself, matching the descriptors that were
            // built from its own type.
            return this;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        /// <summary>
        /// The attribute filter is not applied; the grid gets the same full dynamic set either way.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return GetProperties();
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Descriptors are built anew on each call, so their attributes reflect the flags at
            // the moment the grid asks.
            return DynamicTypeDescriptor.GetProperties(this);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        /////////////////////////////////////////////////////////////////////
    }

    /// <summary>
    /// Keeps the expandable behavior of the base converter and changes only the collapsed text.
    /// </summary>
    class ActionPropertyConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context,
          CultureInfo culture, object value, Type destType)
        {
            object converter = null;
            ActionProperty actionPropertyObj = (ActionProperty)value;
            if (destType == typeof(string))
            {
                if (culture == null)
                {
                    culture = CultureInfo.CurrentCulture;
                }

                String[] strArr = new String[] { actionPropertyObj.ActionType.ToString(), "" };

                // The second slot holds the id that matches the type. For example, Synchronous
                // with SynchronousServiceId "service1#arg1", under a culture whose list separator
                // is ",", gives "Synchronous, service1#arg1", so the text varies by culture.
                switch (actionPropertyObj.ActionType)
                {
                    case ActionType.Synchronous:
                        strArr[1] = actionPropertyObj.SynchronousServiceId;
                        break;
                    case ActionType.Asynchronous:
                        strArr[1] = actionPropertyObj.AsynchronousServiceId;
                        break;
                    default:
                        // Any action type other than these two makes the string conversion throw.
                        throw new ArgumentOutOfRangeException();
                }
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
