/*
 * Holds a device parameter's displayed attributes as plain fields and tracks edits against a
 * persisted baseline for three of them: the displayed value, the user factory value and the hidden
 * flag. The typed property setters ignore nulls and unchanged values. They seed the baseline on
 * first assignment and raise change notifications, which NotifyAttributeChanges can switch off.
 * The string-keyed SetAttributeValue and GetAttributeValue give a generic attribute path and pass
 * unknown ids to the base class. IsAttributeModified, HasModifiedAttributes, ApplyAttributeChanges
 * and CancelAttributeChanges compare, commit or roll back the displayed values against the
 * persisted ones.
 */
using System.ComponentModel;
using System.Globalization;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace CommonParameterTemplates
{
	public class DeviceParameter : BaseDeviceParameter
	{
		private string mnemo;
		/// <summary>
		/// editValue backs the Value property, while the displayed* fields back the matching
		/// Displayed* properties and string attribute ids.
		/// </summary>
		private string editValue;
		private string displayedValue;
		private string displayedMinValue;
		private string displayedMaxValue;
		private string displayedFactoryValue;
		private string displayedUserFactoryValue;
		private string modbusAddress;
		private string shortLabel;
		private string longLabel;
		private string unitLabel;
		private bool hidden;
		private bool gatingOffStatus;
		private bool readOnly;

		/// <summary>
		/// Baseline copies that are compared with the displayed fields. persistedHidden stays null
		/// until a Hidden value is first set or applied, and while it is null the hidden flag has
		/// no baseline.
		/// </summary>
		private string persistedValue;
		private string persistedUserFactoryvalue;
		private bool? persistedHidden;
		private bool notifyAttributeChanges = true;
		
		public DeviceParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager) : base(parameterDescriptor, servicesManager)
		{
		}

		/// <summary>
		/// Reports whether one tracked attribute differs from its baseline. The id "Value" compares
		/// displayedValue, not editValue. While persistedHidden is null, the lifted comparison bool
		/// != null is true, so "Hidden" reads as modified. Any other id returns false.
		/// </summary>
		public override bool IsAttributeModified(string attributeId)
		{
			var isModified = false;
			
			if (attributeId == "Value")
			{
				if (this.displayedValue != this.persistedValue)
				{
					isModified = true;
				}
			}
			else if (attributeId == "UserFactoryValue")
			{
				if (this.displayedUserFactoryValue != this.persistedUserFactoryvalue)
				{
					isModified = true;
				}
			}
			else if (attributeId == "Hidden")
			{
				if (this.hidden != this.persistedHidden)
				{
					isModified = true;
				}
			}

			return isModified;
		}

		/// <summary>
		/// Overwrites one baseline with a value the caller supplies and leaves the displayed field
		/// as it is. A Hidden value that bool.TryParse rejects leaves the baseline untouched, and
		/// unknown ids do nothing.
		/// </summary>
		public override void ApplyAttributeChanges(string attributeId, string newValue)
		{
			if (attributeId == "Value")
			{
				this.persistedValue = newValue;
			}
			else if (attributeId == "UserFactoryValue")
			{
				this.persistedUserFactoryvalue = newValue;
			}
			else if (attributeId == "Hidden")
			{
				if (bool.TryParse(newValue, out var persistedHiddenValue))
				{
					this.persistedHidden = persistedHiddenValue;
				}
			}
		}
		
		/// <summary>
		/// Commits every displayed tracked value as the new baseline. Hidden is committed only once
		/// it has a baseline, so a flag that was never set keeps persistedHidden null.
		/// </summary>
		public override void ApplyAttributeChanges()
		{
			this.persistedValue = this.displayedValue;
			this.persistedUserFactoryvalue = this.displayedUserFactoryValue;
			if (this.persistedHidden != null)
			{
				this.persistedHidden = this.hidden;
			}
		}

		/// <summary>
		/// Rolls one displayed value back to its baseline by writing the field directly, so no
		/// change notification is raised.
		/// </summary>
		public override void CancelAttributeChanges(string attributeName)
		{
			if (attributeName == "Value")
			{
				this.displayedValue = this.persistedValue;
			}
			else if (attributeName == "UserFactoryValue")
			{
				this.displayedUserFactoryValue = this.persistedUserFactoryvalue;
			}
			else if (attributeName == "Hidden")
			{
				if (this.persistedHidden != null)
				{
					this.hidden = (bool)this.persistedHidden;
				}
			}
		}

		public override void CancelAttributeChanges()
		{
			this.displayedValue = this.persistedValue;
			this.displayedUserFactoryValue = this.persistedUserFactoryvalue;
			if (this.persistedHidden != null)
			{
				this.hidden = (bool)this.persistedHidden;
			}
		}

		/// <summary>
		/// Unlike IsAttributeModified, this counts Hidden only once it has a baseline. For example,
		/// displayedValue "12" with persistedValue "10" gives true whatever the other pairs hold.
		/// </summary>
		public override bool HasModifiedAttributes()
		{
			var hasModifiedAttributes = this.displayedValue != this.persistedValue;
			hasModifiedAttributes |= this.displayedUserFactoryValue != this.persistedUserFactoryvalue;
			if (this.persistedHidden != null)
			{
				hasModifiedAttributes |= this.hidden != this.persistedHidden;
			}

			return hasModifiedAttributes;
		}

		/// <summary>
		/// When false, NotifyAttributeChanged drops notifications instead of forwarding them.
		/// Dropped notifications are not replayed when the flag is set back to true.
		/// </summary>
		public bool NotifyAttributeChanges
		{
			get { return this.notifyAttributeChanges; }
			set
			{
				this.notifyAttributeChanges = value;
			}
		}

		public string Mnemo
		{
			get
			{
				return this.mnemo;
			}
			set
			{
				if (value != null && value != this.mnemo)
				{
					this.mnemo = value;
					this.NotifyAttributeChanged("Mnemo");
				}
			}
		}

		public string DisplayedValue
		{
			get
			{
				return this.displayedValue;
			}
			set
			{
				if (value != null && value != this.displayedValue)
				{
					// The first non-null value, arriving while there is no baseline yet, also
					// becomes the baseline, so the initial load does not count as an edit.
					if (this.displayedValue == null && this.persistedValue == null)
					{
						this.persistedValue = value;
					}

					this.displayedValue = value;
					this.NotifyAttributeChanged("DisplayedValue");
				}
			}
		}

		/// <summary>
		/// Backed by editValue, which none of the modification, apply or cancel methods read. Those
		/// methods work on displayedValue under the id "Value".
		/// </summary>
		public string Value
		{
			get
			{
				return this.editValue;
			}
			set
			{
				if (value != null && value != this.editValue)
				{
					this.editValue = value;
					this.NotifyAttributeChanged("Value");
				}
			}
		}

		public string DisplayedMinValue
		{
			get
			{
				return this.displayedMinValue;
			}
			set
			{
				if (value != null && value != this.displayedMinValue)
				{
					this.displayedMinValue = value;
					this.NotifyAttributeChanged("DisplayedMinValue");
				}
			}
		}

		public string DisplayedMaxValue
		{
			get
			{
				return this.displayedMaxValue;
			}
			set
			{
				if (value != null && value != this.displayedMaxValue)
				{
					this.displayedMaxValue = value;
					this.NotifyAttributeChanged("DisplayedMaxValue");
				}
			}
		}

		public string DisplayedFactoryValue
		{
			get
			{
				return this.displayedFactoryValue;
			}
			set
			{
				if (value != null && value != this.displayedFactoryValue)
				{
					this.displayedFactoryValue = value;
					this.NotifyAttributeChanged("DisplayedFactoryValue");
				}
			}
		}

		public string DisplayedUserFactoryValue
		{
			get
			{
				return this.displayedUserFactoryValue;
			}
			set
			{
				if (value != null && value != this.displayedUserFactoryValue)
				{
					// Seeds the user factory value baseline on first assignment, the same way
					// DisplayedValue seeds its baseline.
					if (this.displayedUserFactoryValue == null && this.persistedUserFactoryvalue == null)
					{
						this.persistedUserFactoryvalue = value;
					}

					this.displayedUserFactoryValue = value;
					this.NotifyAttributeChanged("DisplayedUserFactoryValue");
				}
			}
		}

		public string ModbusAddress
		{
			get
			{
				return this.modbusAddress;
			}
			set
			{
				if (value != null && value != this.modbusAddress)
				{
					this.modbusAddress = value;
					this.NotifyAttributeChanged("ModbusAddress");
				}
			}
		}

		public string ShortLabel
		{
			get
			{
				return this.shortLabel;
			}
			set
			{
				if (value != null && value != this.shortLabel)
				{
					this.shortLabel = value;
					this.NotifyAttributeChanged("ShortLabel");
				}
			}
		}

		public string LongLabel
		{
			get
			{
				return this.longLabel;
			}
			set
			{
				if (value != null && value != this.longLabel)
				{
					this.longLabel = value;
					this.NotifyAttributeChanged("LongLabel");
				}
			}
		}

		public string UnitLabel
		{
			get
			{
				return this.unitLabel;
			}
			set
			{
				if (value != null && value != this.unitLabel)
				{
					this.unitLabel = value;
					this.NotifyAttributeChanged("UnitLabel");
				}
			}
		}

		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				// hidden starts false, so assigning false first changes nothing and seeds no
				// baseline. The first real change stores the new value itself as the baseline, so
				// HasModifiedAttributes does not see it as modified.
				if (value != this.hidden)
				{
					if (this.persistedHidden == null)
					{
						this.persistedHidden = value;
					}

					this.hidden = value;
					this.NotifyAttributeChanged("Hidden");
				}
			}
		}

		public bool GatingOffStatus
		{
			get
			{
				return this.gatingOffStatus;
			}
			set
			{
				if (value != this.gatingOffStatus)
				{
					this.gatingOffStatus = value;
					this.NotifyAttributeChanged("GatingOffStatus");
				}
			}
		}

		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				if (value != this.readOnly)
				{
					this.readOnly = value;
					this.NotifyAttributeChanged("ReadOnly");
				}
			}
		}

		/// <summary>
		/// Defaults persistedValueChanged to true, so tracked attributes set this way move their
		/// baseline too and do not show as modified.
		/// </summary>
		public override bool SetAttributeValue(string attributeId, string attributeValue)
		{
			return this.SetAttributeValue(attributeId, attributeValue, true);
		}

		/// <summary>
		/// Writes fields directly, with no null or equality check and no notification. With
		/// persistedValueChanged false only the displayed field moves:
		/// SetAttributeValue("DisplayedValue", "12", false) over a baseline of "10" makes
		/// IsAttributeModified("Value") true. Returns true for every local id, even when a boolean
		/// fails to parse and the field stays as it was. Only unknown ids take the base result.
		/// </summary>
		public override bool SetAttributeValue(string attributeId, string attributeValue, bool persistedValueChanged)
		{
			bool result = true;
			switch (attributeId)
			{
				case "Mnemo":
					this.mnemo = attributeValue;
					break;
				case "DisplayedValue":
					if (persistedValueChanged)
					{
						this.persistedValue = attributeValue;
					}

					this.displayedValue = attributeValue;
					break;
				case "DisplayedMinValue":
					this.displayedMinValue = attributeValue;
					break;
				case "DisplayedMaxValue":
					this.displayedMaxValue = attributeValue;
					break;
				case "DisplayedFactoryValue":
					this.displayedFactoryValue = attributeValue;
					break;
				case "DisplayedUserFactoryValue":
					if (persistedValueChanged)
					{
						this.persistedUserFactoryvalue = attributeValue;
					}

					this.displayedUserFactoryValue = attributeValue;
					break;
				case "ModbusAddress":
					this.modbusAddress = attributeValue;
					break;
				case "ShortLabel":
					this.shortLabel = attributeValue;
					break;
				case "LongLabel":
					this.longLabel = attributeValue;
					break;
				case "UnitLabel":
					this.unitLabel = attributeValue;
					break;
				case "Hidden":
					// bool.TryParse accepts "True" or "false" in any letter case, which matches
					// the invariant strings that GetAttributeValue writes.
					if (bool.TryParse(attributeValue, out var res))
					{
						if (persistedValueChanged)
						{
							this.persistedHidden = res;
						}

						this.hidden = res;
					}
					break;
				case "GatingOffStatus":
					if (bool.TryParse(attributeValue, out bool gatingOffRes))
					{
						this.gatingOffStatus = gatingOffRes;
					}
					break;
				case "ReadOnly":
					if (bool.TryParse(attributeValue, out bool readOnly))
					{
						this.readOnly = readOnly;
					}
					break;
				default:
					result = base.SetAttributeValue(attributeId, attributeValue, persistedValueChanged);
					break;
			}

			return result;
		}

		/// <summary>
		/// Reads the local field first, then lets the base class replace it for any id the base
		/// reports, so a base attribute with the same id wins. Booleans are formatted with the
		/// invariant culture so they read back through bool.TryParse. An id known to neither side
		/// returns null.
		/// </summary>
		public override string GetAttributeValue(string attributeId)
		{
			// Default to null
			string value = null;

			switch (attributeId)
			{
				case "Mnemo":
					value = this.mnemo;
					break;
				case "DisplayedValue":
					value = this.displayedValue;
					break;
				case "DisplayedMinValue":
					value = this.displayedMinValue;
					break;
				case "DisplayedMaxValue":
					value = this.displayedMaxValue;
					break;
				case "DisplayedFactoryValue":
					value = this.displayedFactoryValue;
					break;
				case "DisplayedUserFactoryValue":
					value = this.displayedUserFactoryValue;
					break;
				case "ModbusAddress":
					value = this.modbusAddress;
					break;
				case "ShortLabel":
					value = this.ShortLabel;
					break;
				case "LongLabel":
					value = this.LongLabel;
					break;
				case "UnitLabel":
					value = this.UnitLabel;
					break;
				case "Hidden":
					value = this.hidden.ToString(CultureInfo.InvariantCulture);
					break;
				case "GatingOffStatus":
					value = this.gatingOffStatus.ToString(CultureInfo.InvariantCulture);
					break;
				case "ReadOnly":
					value = this.readOnly.ToString(CultureInfo.InvariantCulture);
					break;
			}

			// Check if attributeId exists in list of attributes
			if (base.HasAttribute(attributeId))
			{
				value = base.GetAttributeValue(attributeId);
			}

			return value;
		}

		/// <summary>
		/// Answers true for the thirteen local ids without consulting the base class, and defers to
		/// the base for any other id.
		/// </summary>
		public override bool HasAttribute(string attributeId)
		{
			switch (attributeId)
			{
				case "Mnemo":
				case "DisplayedValue":
				case "DisplayedMinValue":
				case "DisplayedMaxValue":
				case "DisplayedFactoryValue":
				case "DisplayedUserFactoryValue":
				case "ModbusAddress":
				case "ShortLabel":
				case "LongLabel":
				case "UnitLabel":
				case "Hidden":
				case "GatingOffStatus":
				case "ReadOnly":
					return true;
			}

			return base.HasAttribute(attributeId);
		}

		/// <summary>
		/// Every property setter routes its notification through here, so the
		/// NotifyAttributeChanges flag silences all of them at once.
		/// </summary>
		protected override void NotifyAttributeChanged(string attributeId)
		{
			if (this.notifyAttributeChanges)
			{
				base.NotifyAttributeChanged(attributeId);
			}
		}
	}
}
