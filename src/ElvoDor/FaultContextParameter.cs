/*
 * Holds ten string values named DisplayedVaue2ms through DisplayedVaue20ms and exposes them two
 * ways: as typed properties and through the string-keyed HasAttribute, GetAttributeValue and
 * SetAttributeValue overrides. The property setters ignore null and unchanged values and call
 * NotifyAttributeChanged with the property's name. SetAttributeValue writes the fields directly,
 * with no notification and no null check. All three attribute methods recognise only these ten ids
 * and never call the base implementation, so any other id is reported absent, read as null and
 * rejected on write.
 */
using System;
using ParametersManager.Descriptors.Parameters;
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Parameters;

namespace ElvoDor
{
    public class FaultContextParameter : CustomParameter
    {
        /// <summary>
        /// Backing fields for the ten attributes; each starts null and stays null until set, since
        /// the constructor assigns none of them.
        /// </summary>
        private String displayedVaue2ms;
        private String displayedVaue4ms;
        private String displayedVaue6ms;
        private String displayedVaue8ms;
        private String displayedVaue10ms;
        private String displayedVaue12ms;
        private String displayedVaue14ms;
        private String displayedVaue16ms;
        private String displayedVaue18ms;
        private String displayedVaue20ms;

        public FaultContextParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager)
            : base(parameterDescriptor, servicesManager)
        {
        }

        public String DisplayedVaue2ms
        {
            get { return displayedVaue2ms; }
            // Null is dropped silently rather than stored, so once a value is set the property
            // can't be cleared through this setter; only SetAttributeValue can put null back.
            set
            {
                if (value != null)
                {
                    // Equals on the new value tolerates a null field, so the first non-null
                    // assignment always notifies; repeating the same text raises nothing.
                    if (!value.Equals(displayedVaue2ms))
                    {
                        this.displayedVaue2ms = value;
                        // The name passed matches both the property name and the attribute id used
                        // by the switch statements below, so a change announced here can be read
                        // back with GetAttributeValue under the same id.
                        NotifyAttributeChanged("DisplayedVaue2ms");
                    }
                }
            }
        }

        /// <summary>
        /// Each remaining property repeats the DisplayedVaue2ms pattern with its own field and
        /// notification name; adding another one needs matching cases in all three switch
        /// statements.
        /// </summary>
        public String DisplayedVaue4ms
        {
            get { return displayedVaue4ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue4ms))
                    {
                        this.displayedVaue4ms = value;
                        NotifyAttributeChanged("DisplayedVaue4ms");
                    }
                }
            }
        }

        public String DisplayedVaue6ms
        {
            get { return displayedVaue6ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue6ms))
                    {
                        this.displayedVaue6ms = value;
                        NotifyAttributeChanged("DisplayedVaue6ms");
                    }
                }
            }
        }

        public String DisplayedVaue8ms
        {
            get { return displayedVaue8ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue8ms))
                    {
                        this.displayedVaue8ms = value;
                        NotifyAttributeChanged("DisplayedVaue8ms");
                    }
                }
            }
        }

        public String DisplayedVaue10ms
        {
            get { return displayedVaue10ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue10ms))
                    {
                        this.displayedVaue10ms = value;
                        NotifyAttributeChanged("DisplayedVaue10ms");
                    }
                }
            }
        }

        public String DisplayedVaue12ms
        {
            get { return displayedVaue12ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue12ms))
                    {
                        this.displayedVaue12ms = value;
                        NotifyAttributeChanged("DisplayedVaue12ms");
                    }
                }
            }
        }

        public String DisplayedVaue14ms
        {
            get { return displayedVaue14ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue14ms))
                    {
                        this.displayedVaue14ms = value;
                        NotifyAttributeChanged("DisplayedVaue14ms");
                    }
                }
            }
        }

        public String DisplayedVaue16ms
        {
            get { return displayedVaue16ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue16ms))
                    {
                        this.displayedVaue16ms = value;
                        NotifyAttributeChanged("DisplayedVaue16ms");
                    }
                }
            }
        }

        public String DisplayedVaue18ms
        {
            get { return displayedVaue18ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue18ms))
                    {
                        this.displayedVaue18ms = value;
                        NotifyAttributeChanged("DisplayedVaue18ms");
                    }
                }
            }
        }

        public String DisplayedVaue20ms
        {
            get { return displayedVaue20ms; }
            set
            {
                if (value != null)
                {
                    if (!value.Equals(displayedVaue20ms))
                    {
                        this.displayedVaue20ms = value;
                        NotifyAttributeChanged("DisplayedVaue20ms");
                    }
                }
            }
        }

        /// <summary>
        /// Delegates to the three-argument overload, passing true for persistedValueChanged.
        /// </summary>
        public override Boolean SetAttributeValue(String attributeId, String attributeValue)
        {
            return SetAttributeValue(attributeId, attributeValue, true);
        }

        /// <summary>
        /// Assigns the raw value straight to the matching field, bypassing the property setters:
        /// there is no NotifyAttributeChanged call and no equality check, and null is stored as
        /// given. Returns true for any of the ten ids, even when the value is unchanged.
        /// </summary>
        public override Boolean SetAttributeValue(String attributeId, String attributeValue, Boolean persistedValueChanged)
        {
            Boolean ret = true;
            // A switch on a null string matches no case and goes to default, so a null id returns
            // false without throwing.
            switch (attributeId)
            {
                case "DisplayedVaue2ms":
                    this.displayedVaue2ms = attributeValue;
                    break;
                case "DisplayedVaue4ms":
                    this.displayedVaue4ms = attributeValue;
                    break;
                case "DisplayedVaue6ms":
                    this.displayedVaue6ms = attributeValue;
                    break;
                case "DisplayedVaue8ms":
                    this.displayedVaue8ms = attributeValue;
                    break;
                case "DisplayedVaue10ms":
                    this.displayedVaue10ms = attributeValue;
                    break;
                case "DisplayedVaue12ms":
                    this.displayedVaue12ms = attributeValue;
                    break;
                case "DisplayedVaue14ms":
                    this.displayedVaue14ms = attributeValue;
                    break;
                case "DisplayedVaue16ms":
                    this.displayedVaue16ms = attributeValue;
                    break;
                case "DisplayedVaue18ms":
                    this.displayedVaue18ms = attributeValue;
                    break;
                case "DisplayedVaue20ms":
                    this.displayedVaue20ms = attributeValue;
                    break;
                default:
                    // Unknown ids are rejected here rather than passed to the base class, and no
                    // field changes.
                    ret = false;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the current field for a known id, which is null until a value has been set.
        /// </summary>
        public override String GetAttributeValue(String attributeId)
        {
            String ret = null;
            // No default case: an unknown or null id leaves ret null, which looks the same as a
            // known attribute that has never been set.
            switch (attributeId)
            {
                case "DisplayedVaue2ms":
                    ret = displayedVaue2ms;
                    break;
                case "DisplayedVaue4ms":
                    ret = displayedVaue4ms;
                    break;
                case "DisplayedVaue6ms":
                    ret = displayedVaue6ms;
                    break;
                case "DisplayedVaue8ms":
                    ret = displayedVaue8ms;
                    break;
                case "DisplayedVaue10ms":
                    ret = displayedVaue10ms;
                    break;
                case "DisplayedVaue12ms":
                    ret = displayedVaue12ms;
                    break;
                case "DisplayedVaue14ms":
                    ret = displayedVaue14ms;
                    break;
                case "DisplayedVaue16ms":
                    ret = displayedVaue16ms;
                    break;
                case "DisplayedVaue18ms":
                    ret = displayedVaue18ms;
                    break;
                case "DisplayedVaue20ms":
                    ret = displayedVaue20ms;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Reports only the ten ids handled above. HasAttribute, GetAttributeValue and
        /// SetAttributeValue each list the same names, so they agree only while every switch is
        /// edited together.
        /// </summary>
        public override Boolean HasAttribute(String attributeId)
        {
            Boolean ret = false;
            switch (attributeId)
            {
                case "DisplayedVaue2ms":
                case "DisplayedVaue4ms":
                case "DisplayedVaue6ms":
                case "DisplayedVaue8ms":
                case "DisplayedVaue10ms":
                case "DisplayedVaue12ms":
                case "DisplayedVaue14ms":
                case "DisplayedVaue16ms":
                case "DisplayedVaue18ms":
                case "DisplayedVaue20ms":
                    // All ten labels fall through to this one assignment. An id such as
                    // "displayedvaue2ms" differs in case and returns false, because string switch
                    // matching is case-sensitive.
                    ret = true;
                    break;
            }
            return ret;
        }
    }
}
