/*
 * Derives this parameter's Value attribute from the Value attributes of other parameters, which
 * are listed by GUID in its RelatedParameters attribute, and combines them according to
 * RelatedParameterType. The wiring happens once, on the first HasAttribute call. It walks up to
 * the root model, subscribes to each related Value and to that Value's ModifiedFS and ModifiedCV
 * properties, then computes the value and the flags. Later changes to a related value rebuild
 * Value. Changes to any related flag recompute this Value's ModifiedCV and ModifiedFS as ORs, and
 * ModifiedEx as the OR of those two. Release removes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ArchitectureLayer.Services;
using ParametersManager.Descriptors.Parameters;
using ParametersManager.Valorizations;
using ParametersManager.Valorizations.Attributes;
using ParametersManager.Valorizations.Model;
using ParametersManager.Valorizations.Parameters;

namespace CommonParameterTemplates
{
	public class EthernetParameter : CustomEthernetParameter
	{
		private const string MODIFIED_FS_ATTR = "ModifiedFS";
		private const string MODIFIED_CV_ATTR = "ModifiedCV";
		private const string MODIFIED_EX_ATTR = "ModifiedEx";

		/// <summary>
		/// Set at the start of registration, so the wiring runs at most once per instance. This
		/// holds even if the model was not reachable at that time, and a reentrant HasAttribute
		/// call does not restart it.
		/// </summary>
		private bool isValueChangeRegistered;
		private string relatedParameterTypeValue;
		/// <summary>
		/// Related Value attributes in RelatedParameters order, which sets the octet and character
		/// order in UpdateParameterValue. The two lists below hold the related ModifiedFS and
		/// ModifiedCV properties.
		/// </summary>
		private List<IAttribute> relatedAttributes = new List<IAttribute>();
		private List<IAttribute> modifiedAttributes = new List<IAttribute>();
		private List<IAttribute> modifiedCvAttributes = new List<IAttribute>();
		private IExtendedAttribute valueAttribute;
		private IAttribute modifiedCvAttribute;
		private IAttribute modifiedFsAttribute;
		private IAttribute modifiedExAttribute;

		public EthernetParameter(IParameterDescriptor parameterDescriptor, IServicesManager servicesManager) 
			: base(parameterDescriptor, servicesManager)
		{
		}

		/// <summary>
		/// Unsubscribes from every attribute collected in the three lists before the base release,
		/// so related parameters stop calling into this instance.
		/// </summary>
		public override void Release()
		{
			for (int i = 0; i < this.relatedAttributes.Count; i++)
			{
				this.relatedAttributes[i].ValueChanged -= this.OnRelatedParameter_ValueChanged;
			}

			for (int i = 0; i < this.modifiedAttributes.Count; i++)
			{
				this.modifiedAttributes[i].ValueChanged -= this.ModifiedFsAttrOnValueChanged;
			}

			for (int i = 0; i < this.modifiedCvAttributes.Count; i++)
			{
				this.modifiedCvAttributes[i].ValueChanged -= this.ModifiedCvAttrOnValueChanged;
			}

			base.Release();
		}

		public override bool HasAttribute(string attributeId)
		{
			var result = false;
			// DisplayedFactoryValue is claimed without asking the base class, because
			// GetAttributeValue serves it from FactoryValue.
			if (attributeId == "DisplayedFactoryValue")
			{
				result = true;
				if (!this.isValueChangeRegistered)
				{
					this.RegisterRelatedParamaterValueChange();
				}
			}
			else
			{
				if (!this.isValueChangeRegistered)
				{
					this.RegisterRelatedParamaterValueChange();
				}

				result = base.HasAttribute(attributeId);
			}

			return result;
		}

		private void RegisterRelatedParamaterValueChange()
		{
			this.isValueChangeRegistered = true;

			// The root of the Parent chain is used as the model in which the related parameter
			// GUIDs are resolved.
			var model = this.GetParentModel(this.Parent) as IModel;

			this.valueAttribute = base.GetAttribute("Value");
			if (this.valueAttribute != null)
			{
				this.modifiedCvAttribute = this.valueAttribute.GetProperty(MODIFIED_CV_ATTR);
				this.modifiedFsAttribute = this.valueAttribute.GetProperty(MODIFIED_FS_ATTR);
				this.modifiedExAttribute = this.valueAttribute.GetProperty(MODIFIED_EX_ATTR);
			}

			var relatedParameterTypeAttribute = base.GetAttribute("RelatedParameterType") as StringAttribute;
			if (relatedParameterTypeAttribute != null)
			{
				this.relatedParameterTypeValue = relatedParameterTypeAttribute.AsString();
			}

			var relatedParameterAttribute = base.GetAttribute("RelatedParameters") as ListOfStringsAttribute;
			// Without a model or a RelatedParameters list, nothing is subscribed and Value is not
			// computed. GUIDs that do not resolve to an IParameter are skipped.
			if (relatedParameterAttribute != null && model != null)
			{
				for (int i = 0; i < relatedParameterAttribute.Count; i++)
				{
					var parameterGuid = relatedParameterAttribute.GetItem(i);
					var parameter = model.GetChild(parameterGuid) as IParameter;
					if (parameter != null)
					{
						var attribute = parameter.GetAttribute("Value");
						this.RegisterEventHandlers(attribute);
					}
				}

				// Computes Value and both flags once from the current state, because the handlers
				// fire only on later changes.
				this.UpdateParameterValue();

				this.modifiedCvAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedCvAttributes), update: true);
				this.modifiedFsAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedAttributes), update: true);
				
			}

			if(this.modifiedExAttribute != null)
			{
				this.modifiedExAttribute.ChangeFrom(this, this.modifiedCvAttribute.AsBoolean() || this.modifiedFsAttribute.AsBoolean(), true);
			}
		}

		/// <summary>
		/// Recurses up the Parent links and returns the element that has no parent. A null start
		/// gives null.
		/// </summary>
		private IElement GetParentModel(IElement configuration)
		{
			// In case model is not yet available, this recursive function finds parent (= the model)
			IElement result = null;
			if (configuration != null)
			{
				if (configuration.Parent == null)
				{
					result = configuration;
				}
				else
				{
					return this.GetParentModel(configuration.Parent);
				}
			}

			return result;
		}

		private void RegisterEventHandlers(IExtendedAttribute extendedAttribute)
		{
			if (extendedAttribute != null)
			{
				// The Contains checks stop a GUID listed twice from subscribing twice. The
				// duplicate is also left out of the list, so an IpAddress list with a repeated
				// GUID has fewer than four entries and is never formatted.
				if (!this.relatedAttributes.Contains(extendedAttribute))
				{
					extendedAttribute.ValueChanged += this.OnRelatedParameter_ValueChanged;
					this.relatedAttributes.Add(extendedAttribute);
				}

				var modifiedFs = extendedAttribute.GetProperty(MODIFIED_FS_ATTR);
				if (!this.modifiedAttributes.Contains(modifiedFs))
				{
					modifiedFs.ValueChanged += this.ModifiedFsAttrOnValueChanged;
					this.modifiedAttributes.Add(modifiedFs);
				}

				var modifiedCv = extendedAttribute.GetProperty(MODIFIED_CV_ATTR);
				if (!this.modifiedCvAttributes.Contains(modifiedCv))
				{
					modifiedCv.ValueChanged += this.ModifiedCvAttrOnValueChanged;
					this.modifiedCvAttributes.Add(modifiedCv);
				}
			}
		}

		private void OnRelatedParameter_ValueChanged(object sender, IAttribute attribute)
		{
			this.UpdateParameterValue();
		}

		private void UpdateParameterValue()
		{
			if (this.relatedAttributes != null)
			{
				switch (this.relatedParameterTypeValue)
				{
					case "IpAddress":
						if (this.relatedAttributes.Count == 4)
						{
							var displayedValue = $@"{this.relatedAttributes[0].AsString()}.{this.relatedAttributes[1].AsString()}.{this.relatedAttributes[2].AsString()}.{this.relatedAttributes[3].AsString()}";
							this.valueAttribute.ChangeFrom(this, displayedValue, update: true);
						}
						break;
					case "DeviceName":
						{
							// Each related value fills a two-byte slot with its bytes reversed.
							// AsBytes {0x42, 0x41} is written as {0x41, 0x42}, which reads as "AB"
							// in ASCII. NUL padding at either end is trimmed.
							byte[] byteArray = new byte[this.relatedAttributes.Count * 2];
							int index = 0;
							for (int i = 0; i < this.relatedAttributes.Count; i++)
							{
								byte[] bytesArray = this.relatedAttributes[i].AsBytes();
								Array.Reverse(bytesArray);
								Array.Copy(bytesArray, 0, byteArray, index, bytesArray.Length);
								index += 2;
							}

							var displayedDeviceName = Encoding.ASCII.GetString(byteArray).Trim(new char[] { '\0' });
							this.valueAttribute.ChangeFrom(this, displayedDeviceName, update: true);
						}
						break;
					case "String":
						// Do not update value in case relatedAttributes is empty (prevent exception)
						if (this.relatedAttributes.Count > 0 && this.relatedAttributes[0] != null)
						{
							var value = this.relatedAttributes[0].AsDisplayedValue();
							this.valueAttribute.ChangeFrom(this, value, update: true);
						}
						break;
				}
			}
		}
		
		/// <summary>
		/// Both flag handlers recompute both aggregates whichever flag fired. They touch ModifiedEx
		/// only when this Value has that property.
		/// </summary>
		private void ModifiedFsAttrOnValueChanged(object sender, IAttribute attribute)
		{
			this.modifiedCvAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedCvAttributes), update: true);
			this.modifiedFsAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedAttributes), update: true);

			this.modifiedExAttribute?.ChangeFrom(this, this.modifiedCvAttribute.AsBoolean() || this.modifiedFsAttribute.AsBoolean(), update: true);
		}

		private void ModifiedCvAttrOnValueChanged(object sender, IAttribute attribute)
		{
			this.modifiedCvAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedCvAttributes), update: true);
			this.modifiedFsAttribute.ChangeFrom(this, this.GetModifiedStatus(this.modifiedAttributes), update: true);
			this.modifiedExAttribute?.ChangeFrom(this, this.modifiedCvAttribute.AsBoolean() || this.modifiedFsAttribute.AsBoolean(), update: true);
		}

		/// <summary>
		/// ORs the boolean value of each non-null attribute. An empty or null list gives false.
		/// </summary>
		private bool GetModifiedStatus(List<IAttribute> modifiedAttributesList)
		{
			var result = false;

			if (modifiedAttributesList != null)
			{
				foreach (var attribute in modifiedAttributesList)
				{
					if (attribute != null)
					{
						result = result || attribute.AsBoolean();
					}
				}
			}

			return result;
		}

		public override string GetAttributeValue(string attributeId)
		{
			if (attributeId == "DisplayedFactoryValue")
			{
				return base.GetAttributeValue("FactoryValue");
			}

			return base.GetAttributeValue(attributeId);
		}
	}
}
