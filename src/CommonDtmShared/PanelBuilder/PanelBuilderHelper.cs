using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CommonDtmShared.PanelBuilder
{
    using CommonDtmShared.Properties;
    /// <summary>
    /// Panel Builder Helper class
    /// </summary>
    public class PanelBuilderHelper : IDisposable
    {
        List<KeyValuePair<string, string>> countries;

        /// <summary>
        /// Built once and cached. Later calls return the same list instance, so a change made by a
        /// caller is seen by every later lookup.
        /// </summary>
        public List<KeyValuePair<string,string>> PopulateCountryList()
        {
            if (null == countries)
            {
                countries = new List<KeyValuePair<string, string>>();

                foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    // Many specific cultures share one region, for example several languages in
                    // one country. The Contains check keeps one entry per pair, such as "CH" with
                    // "Switzerland".
                    RegionInfo ri = new RegionInfo(ci.Name);
                    KeyValuePair<string,string> countryCode = new KeyValuePair<string, string>(ri.Name, ri.EnglishName);
                                          
                    if (!countries.Contains(countryCode))
                    {
                        countries.Add(countryCode);
                    }
                }
            }

            return countries;
        }

        /// <summary>
        /// This method is used to get the country name
        /// </summary>
        /// <param name="countryCode">Contains the country code</param>
        /// <returns>Returns the country name</returns>
        public string GetCountryNameFromCode(string countryCode)
        {
            try
            {
                // Fills the cache before the lookup, and again after Dispose has cleared it.
                PopulateCountryList();

                if (!string.IsNullOrEmpty(countryCode))
                {
                    if (null != countries)
                    {
                        // A KeyValuePair is a struct, so no match gives default with a null key,
                        // not null. That is why the result is compared against default.
                        var countryName = countries.FirstOrDefault(x => x.Key == countryCode);
                        //countryName is a struct and could not have null values
                        if (!countryName.Equals(default(KeyValuePair<string, string>)))
                            return countryName.Value;
                    }
                }

                // An empty code, an unknown code or any exception all fall back to the English
                // name of the machine's current region.
                return RegionInfo.CurrentRegion.EnglishName;
            }
            catch (Exception ex)
            {
                return RegionInfo.CurrentRegion.EnglishName;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose Function
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only drops the cache. The object is still usable, and the next lookup rebuilds
                // the list.
                countries = null;
            }
        }
    }

    public enum APMFamily
    {
        /// <summary>
        /// Numbering starts at 25, so the members that follow are 26, 27 and 28. Stored or
        /// transmitted values depend on these numbers.
        /// </summary>
        NeraAPMStandard = 25,
        NeraAPMRegenerative,
        FortisAPMStandard,
        FortisAPMRegenerative
    }

    /// <summary>
    /// Device status enums
    /// </summary>
    public enum DeviceStatusModel
    {
        /// <summary>
        /// Values run from 0 to 4 in declaration order. Reordering or inserting members changes the
        /// meaning of stored statuses.
        /// </summary>
        NotRated,
        Rated,
        BrickDetailsUpdated,
        Registered,
        Finalized
    }

    /// <summary>
    /// Device status enums for drive
    /// </summary>
    public enum DeviceStatusDrive
    {
        NotRated,
        Rated,
        RegisteredWithWarranty,
        RegisteredWithoutWarranty,

        // Further states the device status services report (compared and parsed by name, so
        // members of their own).
        Default,
        NotConfigured,
        NeedRegistration,
        InCommand,
        DeviceIsNotPowered,
        DeviceIsPoweredButNotResponding,
        NOTCON,
        LOCOMOTION
    }

    /// <summary>
    /// RegistrationStatus Info
    /// </summary>
    [Serializable]
    public class RegistrationStatusInfo
    {
        public bool ShowRegistraionStatus { get; set; }

        public DeviceStatusDrive DeviceStatus { get; set; }
    }

    public enum ButtonType
    {
        /// <summary>
        /// The explicit values make the numbers stable if members are reordered.
        /// </summary>
        OK = 0,
        OK_CANCEL = 1,
        YES_NO = 2
    }
}
