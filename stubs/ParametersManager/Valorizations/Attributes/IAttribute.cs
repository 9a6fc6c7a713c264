// Stand-in for the missing framework's parameter model: IAttribute, a typed value of a parameter.
using ParametersManager.Descriptors.DataTypes;

namespace ParametersManager.Valorizations.Attributes
{
    /// <summary>
    /// A typed value held by a parameter or a configuration (or a property of another attribute).
    /// </summary>
    public interface IAttribute : IElement
    {
        event IAttributeValueChangedHandler ValueChanged;

        IDataType DataType { get; }

        /// <summary>Current value in its native type.</summary>
        object Value { get; }

        string Key { get; }

        bool Modified { get; set; }

        AttributeRange Range { get; }

        string AsString();

        bool AsBoolean();

        byte[] AsBytes();

        object AsObject();

        string AsDisplayedValue();

        string PersistedValueAsString();

        string PersistedValueAsDisplayedValue();

        object PersistedValueAsObject();

        /// <summary>The value's bytes as hex text without leading zeros ("0" for zero).</summary>
        string AsHexString();

        string PersistedValueAsHexString();

        bool ChangeFrom(object source, object newValue);

        bool ChangeFrom(object source, object newValue, bool update);

        /// <summary>Changes the value; unsetModified leaves it not Modified (a value taken from the drive).</summary>
        bool ChangeFrom(object source, object newValue, bool update = true, bool unsetModified = false);

        bool ChangeFromString(object source, string newValue);

        bool ChangeFromString(object source, string newValue, bool notify);

        bool ChangeFromDisplayedString(object source, string displayedValue);

        bool ChangeFromDisplayedString(object source, string displayedValue, bool notify);

        /// <summary>Makes the current value the persisted one and clears Modified.</summary>
        void ApplyChanges();

        /// <summary>Puts the persisted value back as the current one and clears Modified.</summary>
        void CancelChanges();

        void UpdateRange(string range);

        IAttribute GetProperty(string propertyId);
    }
}
