/*
 * Holds the registration data for one device as a tree of plain serializable models: ApmInfoModel
 * owns one ApmRegistrationModel, which holds an ApmDeviceModel with its list of BrickInfo (each
 * with an optional AfeModuleInfo) and an ApmOemIntegratorModel. The serialization constructor and
 * GetObjectData work as a pair on the same string keys, so a key changed in one must change in the
 * other. Clone and the two brick helpers all walk RegistrationInfo.DeviceInfo. Clone assumes that
 * path is set, while the helpers check it with null-conditional access. BrickReferenceInfo,
 * BrickReferenceMapping and BrickReferenceMappingInfoCollection form a separate list shaped for
 * XML serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CommonDtmShared.PanelBuilder
{
    /// <summary>
    /// Model class for Apm Information
    /// </summary>
    [Serializable]
    public class ApmInfoModel : ICloneable
    {
        /// <summary>
        /// Builds the nested device and integrator models up front, so a new instance never has
        /// null DeviceInfo or OemIntegratorInfo.
        /// </summary>
        public ApmInfoModel()
        {
            // GetObjectData dereferences DeviceInfo and OemIntegratorInfo without a check, so
            // without these assignments a freshly built model would throw there.
            RegistrationInfo = new ApmRegistrationModel();
            RegistrationInfo.DeviceInfo = new ApmDeviceModel();
            RegistrationInfo.OemIntegratorInfo = new ApmOemIntegratorModel();
        }

        /// <summary>
        /// Settable to null from outside. GetObjectData and Clone then throw
        /// NullReferenceException, while GetBrickSerialNumbers returns null and GetPowerModulesInfo
        /// an empty list.
        /// </summary>
        public ApmRegistrationModel RegistrationInfo { get; set; }

        /// <summary>
        /// Serialization constructor. It first takes the nested objects whole, then overwrites
        /// single fields from their own named entries. GetValue throws SerializationException for
        /// any name the stream does not contain.
        /// </summary>
        public ApmInfoModel(SerializationInfo info, StreamingContext ctxt)
        {
            // This must come first, because every later assignment dereferences RegistrationInfo.
            // A null stored value therefore throws NullReferenceException on the next line.
            this.RegistrationInfo = (ApmRegistrationModel)info.GetValue("RegistrationInfo", typeof(ApmRegistrationModel));
            // Replaces the DeviceInfo that arrived inside RegistrationInfo with the separately
            // stored one. The per-field reads below then write into this replacement.
            this.RegistrationInfo.DeviceInfo = (ApmDeviceModel)info.GetValue("RegistrationInfo.DeviceInfo", typeof(ApmDeviceModel));
            this.RegistrationInfo.OemIntegratorInfo = (ApmOemIntegratorModel)info.GetValue("RegistrationInfo.OemIntegratorInfo", typeof(ApmOemIntegratorModel));

            // These dotted entries are read after the whole objects, so they win over the same
            // values carried inside them. UniqueDigitalId, IP and Description have no dotted key,
            // so they keep whatever the whole objects brought.
            this.RegistrationInfo.ImageLogoLocation = (string)info.GetValue("RegistrationInfo.ImageLogoLocation", typeof(string));
            this.RegistrationInfo.ApplicationType = (string)info.GetValue("RegistrationInfo.ApplicationType", typeof(string));
            this.RegistrationInfo.MarketSegment = (string)info.GetValue("RegistrationInfo.MarketSegment", typeof(string));
            // The cast unboxes, so this entry must hold a bool. A stored null throws
            // NullReferenceException here rather than giving false.
            this.RegistrationInfo.WarantyExtended = (bool)info.GetValue("RegistrationInfo.WarantyExtended", typeof(bool));

            this.RegistrationInfo.DeviceInfo.DeviceType = (string)info.GetValue("RegistrationInfo.DeviceInfo.DeviceType", typeof(string));

            this.RegistrationInfo.DeviceInfo.Current = (string)info.GetValue("RegistrationInfo.DeviceInfo.Current", typeof(string));
            this.RegistrationInfo.DeviceInfo.Family = (string)info.GetValue("RegistrationInfo.DeviceInfo.Family", typeof(string));
            this.RegistrationInfo.DeviceInfo.Voltage = (string)info.GetValue("RegistrationInfo.DeviceInfo.Voltage", typeof(string));
            this.RegistrationInfo.DeviceInfo.FirmwareVersion = (string)info.GetValue("RegistrationInfo.DeviceInfo.FirmwareVersion", typeof(string));
            this.RegistrationInfo.DeviceInfo.IndusSerialNo = (string)info.GetValue("RegistrationInfo.DeviceInfo.IndusSerialNo", typeof(string));
            this.RegistrationInfo.DeviceInfo.ManufacturedDate = (string)info.GetValue("RegistrationInfo.DeviceInfo.ManufacturedDate", typeof(string));
            this.RegistrationInfo.DeviceInfo.NoOfInverterBricks = (string)info.GetValue("RegistrationInfo.DeviceInfo.NoOfInverterBricks", typeof(string));
            this.RegistrationInfo.DeviceInfo.NoofRectifierBricks = (string)info.GetValue("RegistrationInfo.DeviceInfo.NoofRectifierBricks", typeof(string));
            this.RegistrationInfo.DeviceInfo.Power = (string)info.GetValue("RegistrationInfo.DeviceInfo.Power", typeof(string));
            this.RegistrationInfo.DeviceInfo.PowerUnits = (string)info.GetValue("RegistrationInfo.DeviceInfo.PowerUnits", typeof(string));
            this.RegistrationInfo.DeviceInfo.Range = (string)info.GetValue("RegistrationInfo.DeviceInfo.Range", typeof(string));
            this.RegistrationInfo.DeviceInfo.Reference = (string)info.GetValue("RegistrationInfo.DeviceInfo.Reference", typeof(string));
            this.RegistrationInfo.DeviceInfo.Series = (string)info.GetValue("RegistrationInfo.DeviceInfo.Series", typeof(string));
            this.RegistrationInfo.DeviceInfo.SerialNo = (string)info.GetValue("RegistrationInfo.DeviceInfo.SerialNo", typeof(string));
            this.RegistrationInfo.DeviceInfo.Standard = (string)info.GetValue("RegistrationInfo.DeviceInfo.Standard", typeof(string));

            // The stored value is unboxed straight to the enum, so the entry must hold a
            // DeviceStatusModel.
            this.RegistrationInfo.DeviceInfo.DeviceStatus = (DeviceStatusModel)info.GetValue("RegistrationInfo.DeviceInfo.DeviceStatus", typeof(DeviceStatusModel));

            this.RegistrationInfo.DeviceInfo.Brand = (string)info.GetValue("RegistrationInfo.DeviceInfo.Brand", typeof(string));
            // The entry must hold a List<string> or null. Any other type throws
            // InvalidCastException.
            this.RegistrationInfo.DeviceInfo.InverterSlNoList = (List<string>)info.GetValue("RegistrationInfo.DeviceInfo.InverterSlNoList", typeof(List<string>));
            // A stored null passes the cast and leaves the list null. GetBrickSerialNumbers then
            // returns null and GetPowerModulesInfo an empty list.
            this.RegistrationInfo.DeviceInfo.BrickInfoList = (List<BrickInfo>)info.GetValue("RegistrationInfo.DeviceInfo.BrickInfoList", typeof(List<BrickInfo>));

            // The integrator reads need the OemIntegratorInfo read near the top to be non-null. If
            // the stored object was null, the first of them throws NullReferenceException.
            this.RegistrationInfo.OemIntegratorInfo.Country = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.Country", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.CustomerName = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.CustomerName", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.City = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.City", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.State = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.State", typeof(string));
            // The key is a string literal, so renaming the Adress property leaves the stored key
            // unchanged. What must stay in step is this key and the one GetObjectData writes.
            this.RegistrationInfo.OemIntegratorInfo.Adress = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.Adress", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.UId = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.UId", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.UniqueCode = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.UniqueCode", typeof(string));
            this.RegistrationInfo.OemIntegratorInfo.ZipCode = (string)info.GetValue("RegistrationInfo.OemIntegratorInfo.ZipCode", typeof(string));
        }

        /// <summary>
        /// Writes each nested object whole, and also writes every field again under a dotted key
        /// such as "RegistrationInfo.DeviceInfo.Power".
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // RegistrationInfo must be non-null, because the next line and every one after it
            // dereference it without a check.
            info.AddValue("RegistrationInfo", this.RegistrationInfo);
            // SerializationInfo looks entries up by name, so the order of AddValue calls does not
            // matter to the reader. What matters is that each key matches its GetValue in the
            // constructor.
            info.AddValue("RegistrationInfo.DeviceInfo", this.RegistrationInfo.DeviceInfo);
            info.AddValue("RegistrationInfo.OemIntegratorInfo", this.RegistrationInfo.OemIntegratorInfo);

            info.AddValue("RegistrationInfo.ImageLogoLocation", this.RegistrationInfo.ImageLogoLocation);
            info.AddValue("RegistrationInfo.ApplicationType", this.RegistrationInfo.ApplicationType);
            info.AddValue("RegistrationInfo.MarketSegment", this.RegistrationInfo.MarketSegment);
            // This goes through the bool overload, which is what the constructor's unboxing cast
            // to bool expects.
            info.AddValue("RegistrationInfo.WarantyExtended", this.RegistrationInfo.WarantyExtended);

            info.AddValue("RegistrationInfo.DeviceInfo.DeviceType", this.RegistrationInfo.DeviceInfo.DeviceType);
            info.AddValue("RegistrationInfo.DeviceInfo.Current", this.RegistrationInfo.DeviceInfo.Current);
            info.AddValue("RegistrationInfo.DeviceInfo.Family", this.RegistrationInfo.DeviceInfo.Family);
            info.AddValue("RegistrationInfo.DeviceInfo.Voltage", this.RegistrationInfo.DeviceInfo.Voltage);
            
            info.AddValue("RegistrationInfo.DeviceInfo.FirmwareVersion", this.RegistrationInfo.DeviceInfo.FirmwareVersion);
            info.AddValue("RegistrationInfo.DeviceInfo.IndusSerialNo", this.RegistrationInfo.DeviceInfo.IndusSerialNo);
            info.AddValue("RegistrationInfo.DeviceInfo.ManufacturedDate", this.RegistrationInfo.DeviceInfo.ManufacturedDate);
            info.AddValue("RegistrationInfo.DeviceInfo.NoOfInverterBricks", this.RegistrationInfo.DeviceInfo.NoOfInverterBricks);
            info.AddValue("RegistrationInfo.DeviceInfo.NoofRectifierBricks", this.RegistrationInfo.DeviceInfo.NoofRectifierBricks);
            info.AddValue("RegistrationInfo.DeviceInfo.Power", this.RegistrationInfo.DeviceInfo.Power);
            info.AddValue("RegistrationInfo.DeviceInfo.PowerUnits", this.RegistrationInfo.DeviceInfo.PowerUnits);
            info.AddValue("RegistrationInfo.DeviceInfo.Range", this.RegistrationInfo.DeviceInfo.Range);
            info.AddValue("RegistrationInfo.DeviceInfo.Reference", this.RegistrationInfo.DeviceInfo.Reference);
            info.AddValue("RegistrationInfo.DeviceInfo.Series", this.RegistrationInfo.DeviceInfo.Series);
            info.AddValue("RegistrationInfo.DeviceInfo.SerialNo", this.RegistrationInfo.DeviceInfo.SerialNo);
            info.AddValue("RegistrationInfo.DeviceInfo.Standard", this.RegistrationInfo.DeviceInfo.Standard);

            // The enum goes through the object overload and is stored boxed, matching the
            // constructor's direct cast back to DeviceStatusModel.
            info.AddValue("RegistrationInfo.DeviceInfo.DeviceStatus", this.RegistrationInfo.DeviceInfo.DeviceStatus);
            info.AddValue("RegistrationInfo.DeviceInfo.Brand", this.RegistrationInfo.DeviceInfo.Brand);
            info.AddValue("RegistrationInfo.DeviceInfo.InverterSlNoList", this.RegistrationInfo.DeviceInfo.InverterSlNoList);
            // The list is stored as one value, not item by item. A null list is stored as null and
            // comes back as null.
            info.AddValue("RegistrationInfo.DeviceInfo.BrickInfoList", this.RegistrationInfo.DeviceInfo.BrickInfoList);

            info.AddValue("RegistrationInfo.OemIntegratorInfo.Country", this.RegistrationInfo.OemIntegratorInfo.Country);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.CustomerName", this.RegistrationInfo.OemIntegratorInfo.CustomerName);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.City", this.RegistrationInfo.OemIntegratorInfo.City);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.State", this.RegistrationInfo.OemIntegratorInfo.State);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.Adress", this.RegistrationInfo.OemIntegratorInfo.Adress);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.UId", this.RegistrationInfo.OemIntegratorInfo.UId);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.UniqueCode", this.RegistrationInfo.OemIntegratorInfo.UniqueCode);
            info.AddValue("RegistrationInfo.OemIntegratorInfo.ZipCode", this.RegistrationInfo.OemIntegratorInfo.ZipCode);
        }

        /// <summary>
        /// Copies each string field, but turns an empty string into null in the clone, so "" and
        /// null do not survive a round trip as distinct values. DeviceStatus and WarantyExtended
        /// are value types and copy directly.
        /// </summary>
        public object Clone()
        {
            // The nested models the default constructor builds here are thrown away just below,
            // when RegistrationInfo is replaced.
            ApmInfoModel clone = new ApmInfoModel();
            if (clone != null)
            {
                // Reads this.RegistrationInfo, its DeviceInfo and its OemIntegratorInfo without
                // null checks, so Clone throws NullReferenceException if any of the three is
                // missing. For example, DeviceType "Pump" becomes an equal string in the copy,
                // while DeviceType "" becomes null. InverterSlNoList gets a new list holding the
                // same strings. BrickInfoList starts empty here and is replaced right after.
                clone.RegistrationInfo = new ApmRegistrationModel()
                {
                    ApplicationType = string.IsNullOrEmpty(this.RegistrationInfo.ApplicationType) ? null : string.Copy(this.RegistrationInfo.ApplicationType),
                    ImageLogoLocation = string.IsNullOrEmpty(this.RegistrationInfo.ImageLogoLocation) ? null : string.Copy(this.RegistrationInfo.ImageLogoLocation),
                    MarketSegment = string.IsNullOrEmpty(this.RegistrationInfo.MarketSegment) ? null : string.Copy(this.RegistrationInfo.MarketSegment),
                    UniqueDigitalId = string.IsNullOrEmpty(this.RegistrationInfo.UniqueDigitalId) ? null : string.Copy(this.RegistrationInfo.UniqueDigitalId),
                    WarantyExtended = this.RegistrationInfo.WarantyExtended,
                    DeviceInfo = new ApmDeviceModel
                    {
                        Brand = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Brand) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Brand),
                        Current = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Current) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Current),
                        Description = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Description) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Description),
                        DeviceStatus = this.RegistrationInfo.DeviceInfo.DeviceStatus,
                        DeviceType = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.DeviceType) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.DeviceType),
                        Family = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Family) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Family),
                        FirmwareVersion = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.FirmwareVersion) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.FirmwareVersion),
                        IndusSerialNo = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.IndusSerialNo) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.IndusSerialNo),
                        BrickInfoList = new List<BrickInfo>(),
                        InverterSlNoList = this.RegistrationInfo.DeviceInfo.InverterSlNoList == null ? null : new List<string>(this.RegistrationInfo.DeviceInfo.InverterSlNoList),
                        IP = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.IP) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.IP),
                        ManufacturedDate = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.ManufacturedDate) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.ManufacturedDate),
                        NoOfInverterBricks = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.NoOfInverterBricks) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.NoOfInverterBricks),
                        NoofRectifierBricks = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.NoofRectifierBricks) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.NoofRectifierBricks),
                        Power = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Power) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Power),
                        PowerUnits = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.PowerUnits) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.PowerUnits),
                        Range = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Range) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Range),
                        Reference = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Reference) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Reference),
                        SerialNo = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.SerialNo) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.SerialNo),
                        Standard = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Standard) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Standard),
                        Voltage = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Voltage) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Voltage),
                        Series = string.IsNullOrEmpty(this.RegistrationInfo.DeviceInfo.Series) ? null : string.Copy(this.RegistrationInfo.DeviceInfo.Series)
                    },
                    OemIntegratorInfo = new ApmOemIntegratorModel()
                    {
                        Adress = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.Adress) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.Adress),
                        City = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.City) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.City),
                        Country = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.Country) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.Country),
                        CustomerName = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.CustomerName) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.CustomerName),
                        State = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.State) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.State),
                        UId = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.UId) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.UId),
                        UniqueCode = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.UniqueCode) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.UniqueCode),
                        ZipCode = string.IsNullOrEmpty(this.RegistrationInfo.OemIntegratorInfo.ZipCode) ? null : string.Copy(this.RegistrationInfo.OemIntegratorInfo.ZipCode)
                    }
                };

                // The new list holds the same BrickInfo instances, so changing a brick in the
                // clone also changes it in the source. A null source BrickInfoList stays null.
                clone.RegistrationInfo.DeviceInfo.BrickInfoList = this.RegistrationInfo.DeviceInfo.BrickInfoList == null ? null : new List<BrickInfo>(this.RegistrationInfo.DeviceInfo.BrickInfoList);
            }

            // Returned as object to satisfy ICloneable, so callers cast it back to ApmInfoModel.
            return clone;
        }

        /// <summary>
        /// Returns null when the registration, device or brick list is missing, not an empty list.
        /// Callers must null-check. A brick with no serial number adds a null entry.
        /// </summary>
        public List<string> GetBrickSerialNumbers()
        {
            // The null-conditional chain yields null as soon as RegistrationInfo, DeviceInfo or
            // BrickInfoList is null, and any of those takes the null branch.
            if (this.RegistrationInfo?.DeviceInfo?.BrickInfoList != null)
            {
                List<string> brickSerialNoList = new List<string>();
                foreach (BrickInfo brickInfo in this.RegistrationInfo.DeviceInfo.BrickInfoList)
                {
                    // Order follows BrickInfoList. Two bricks with serials "A1" and null give
                    // ["A1", null], count two. A null BrickInfo item in the list throws
                    // NullReferenceException here.
                    brickSerialNoList.Add(brickInfo.BrickSerialNo);
                }
                return brickSerialNoList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike GetBrickSerialNumbers, this never returns null. A missing list gives an empty
        /// result.
        /// </summary>
        public List<BrickInfo> GetPowerModulesInfo()
        {
            // A new list, so adding or removing items here does not touch
            // DeviceInfo.BrickInfoList. The BrickInfo objects themselves are still shared.
            List<BrickInfo> powerModulesInfo = new List<BrickInfo>();

            // Same null chain as GetBrickSerialNumbers, but here a miss only skips the loop, so
            // the empty list is returned.
            if (this.RegistrationInfo?.DeviceInfo?.BrickInfoList != null)
            { 
                foreach (BrickInfo brickInfo in this.RegistrationInfo.DeviceInfo.BrickInfoList)
                {
                    // Items are added as they are, with no null check, so a null BrickInfo in the
                    // source shows up as a null entry.
                    powerModulesInfo.Add(brickInfo);
                }
            }
            // The count always equals BrickInfoList's count: three bricks give three entries, and
            // a missing list gives zero.
            return powerModulesInfo;
        }
    }

    /// <summary>
    /// Model class to ApmRegistrationInformation
    /// </summary>
    [Serializable]
    public class ApmRegistrationModel
    {
        /// <summary>
        /// A bare new ApmRegistrationModel() leaves this null. Only ApmInfoModel's constructor and
        /// Clone fill it.
        /// </summary>
        public ApmDeviceModel DeviceInfo { get; set; }

        /// <summary>
        /// Like DeviceInfo, this stays null unless set. GetObjectData and Clone both need it set.
        /// </summary>
        public ApmOemIntegratorModel OemIntegratorInfo { get; set; }

        public string ImageLogoLocation { get; set; }

        public string ApplicationType { get; set; }

        public string MarketSegment { get; set; }

        /// <summary>
        /// Copied by value in Clone and stored under its own dotted key. On read, a missing entry
        /// throws rather than defaulting to false.
        /// </summary>
        public bool WarantyExtended { get; set; }

        /// <summary>
        /// This has no dotted key, so when serialized it travels only inside the whole
        /// RegistrationInfo object. Clone copies it with the empty-to-null rule.
        /// </summary>
        public string UniqueDigitalId { get; set; }
    }

    /// <summary>
    /// Model class to ApmDeviceInformation
    /// </summary>
    [Serializable]
    public class ApmDeviceModel
    {
        public string DeviceType { get; set; }

        public string Family { get; set; }

        public string Voltage { get; set; }

        public string Reference { get; set; }

        public string Series { get; set; }

        public string Range { get; set; }

        /// <summary>
        /// Brick counts are held as strings. Nothing in this code parses them or ties them to the
        /// length of BrickInfoList.
        /// </summary>
        public string NoofRectifierBricks { get; set; }

        public string NoOfInverterBricks { get; set; }

        /// <summary>
        /// Like Description, this has no dotted key. It travels only with the whole DeviceInfo and
        /// is copied by Clone.
        /// </summary>
        public string IP { get; set; }

        public string Power { get; set; }

        public string PowerUnits { get; set; }

        public string Current { get; set; }

        public string FirmwareVersion { get; set; }

        public string Standard { get; set; }

        public string SerialNo { get; set; }

        public string IndusSerialNo { get; set; }

        public string ManufacturedDate { get; set; }

        /// <summary>
        /// A value type, so a new device starts at DeviceStatusModel's zero member, NotRated, until
        /// set.
        /// </summary>
        public DeviceStatusModel DeviceStatus { get; set; }

        public string Brand { get; set; }

        /// <summary>
        /// Clone gives the copy its own list, so adding to or removing from one list does not
        /// change the other.
        /// </summary>
        public List<string> InverterSlNoList { get; set; }

        /// <summary>
        /// Read by GetBrickSerialNumbers and GetPowerModulesInfo. Clone builds a new list over the
        /// same BrickInfo objects.
        /// </summary>
        public List<BrickInfo> BrickInfoList { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Model class to ApmOemIntegratorInformation
    /// </summary>
    [Serializable]
    public class ApmOemIntegratorModel
    {
        /// <summary>
        /// Each integrator string goes through Clone's empty-to-null rule and has its own dotted
        /// key when serialized.
        /// </summary>
        public string UId { get; set; }

        public string UniqueCode { get; set; }

        public string CustomerName { get; set; }

        public string State { get; set; }

        public string Country { get; set; }

        public string Adress { get; set; }

        public string City { get; set; }

        public string ZipCode { get; set; }
    }

    /// <summary>
    /// Instances are shared by reference between a model and its clone, so editing a brick through
    /// either one shows in both.
    /// </summary>
    [Serializable]
    public class BrickInfo : IBrick
    {
        public string BrickReference { get; set; }

        /// <summary>
        /// This is the value GetBrickSerialNumbers collects. A null here passes through as a null
        /// entry in its result.
        /// </summary>
        public string BrickSerialNo { get; set; }

        /// <summary>
        /// This may be null, since nothing in this code creates one. Because Clone shares BrickInfo
        /// objects, the clone also shares this module.
        /// </summary>
        public AfeModuleInfo AfeModule { get; set; }
    }

    /// <summary>
    /// Model class to AfeBrickInformation
    /// </summary>
    [Serializable]
    public class AfeModuleInfo
    {
        public string Reference { get; set; }

        public string SerialNo { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Defaults to false until set. Nothing in this code reads or changes it.
        /// </summary>
        public bool isRated { get; set; }
    }

    [Serializable]
    public class BrickReferenceInfo
    {
        /// <summary>
        /// A public parameterless constructor, which XmlSerializer needs to create items while
        /// reading the collection.
        /// </summary>
        public BrickReferenceInfo()
        {
        }
        
        /// <summary>
        /// All six values are plain strings. Nothing in this code parses, checks or links them to
        /// BrickInfo.BrickReference.
        /// </summary>
        public string DriveReference { get; set; }
        public string BrickReference { get; set; }
        public string PowerModuleReference { get; set; }

        public string NCV { get; set; }

        public string VCAL { get; set; }

        public string WCAL { get; set; }
    }

    /// <summary>
    /// Wraps a single BrickReferenceInfo. Each instance becomes one BrickReferenceMapping item of
    /// the collection below.
    /// </summary>
    [Serializable]
    public class BrickReferenceMapping
    {

        /// <summary>
        /// Public and parameterless for XmlSerializer, as with BrickReferenceInfo.
        /// </summary>
        public BrickReferenceMapping()
        {
        }

        /// <summary>
        /// With no XML attribute, XmlSerializer names this element after the property,
        /// BrickReferenceInfo. A null value is left out of the output.
        /// </summary>
        public BrickReferenceInfo BrickReferenceInfo { get; set; }

    }

    [Serializable]
    public partial class BrickReferenceMappingInfoCollection
    {
        /// <summary>
        /// These element names fix the XML shape, and XML already written depends on them. Renaming
        /// them breaks reading existing files.
        /// </summary>
        [System.Xml.Serialization.XmlArray("BrickReferenceMappings")]
        [System.Xml.Serialization.XmlArrayItem("BrickReferenceMapping")]
        public List<BrickReferenceMapping> BrickReferenceMappings {get; set;}
        
        /// <summary>
        /// Public and parameterless so XmlSerializer can create the collection before filling its
        /// list.
        /// </summary>
        public BrickReferenceMappingInfoCollection()
        {
            // Starts with an empty list, so Add works at once and an empty collection serializes
            // without a null.
            BrickReferenceMappings = new List<BrickReferenceMapping>();
        }
    }
}
