/*
 * Drives a native parameter-management library through a checksum-checked wrapper DLL, and reads
 * and writes device parameters by mnemonic. InitializePam must run first. It checks the checksums
 * of the gp DLL and the wrapper, loads the wrapper, creates the native instance whose handle is
 * kept in m_pParamterManagement, feeds in the device description and reads the mnemonic list once.
 * The query methods share one cached FortisParameter, currentParameter. GetParameterInfo refills
 * it whenever a different mnemonic is asked for, and most native calls run under AccessLock.
 * Writes go through SetParameterCurrentValue, which also gathers the mnemonics the native side
 * reports as changed. FinalizePam destroys the instance, deletes any extracted gp DLL copy and
 * unloads the wrapper.
 */
using ArchitectureLayer.Architecture;

using CommonDtmShared.Common;


using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FortisInterpreter
{
    /// <summary>
    /// Works over at most one native instance at a time. The handle, the cached parameter and the
    /// mnemonic list belong to each object, so two interpreters do not share state.
    /// </summary>
    public class FortisInterpreter : IFortisInterpreter
    {
        /// <summary>
        /// Supplies FilesManager for the zipped data folder and isolated storage. A null kernel
        /// skips the extraction in InitializePam and the cleanup in FinalizePam.
        /// </summary>
        private IKernel kernel;
        /// <summary>
        /// Permit to instantiate a FortisInterpreter
        /// </summary>
        /// <param name="_kernel"></param>
        public FortisInterpreter( IKernel _kernel )
        {
            kernel = _kernel;
            // Starts empty. It is filled only when a gp DLL is extracted from the zipped data
            // folder.
            m_gpDLL = new Dictionary<IntPtr, string>();
        }

        /// <summary>
        /// Serialises native calls and access to currentParameter. C# lock is re-entrant on the
        /// same thread, so a getter that calls IsParameterSigned or GetParameterInfo inside its own
        /// lock does not block itself.
        /// </summary>
        private object AccessLock = new object();
        /// <summary>
        /// Handle of the native instance and the first argument of every Wrapper call. IntPtr.Zero
        /// means no instance exists; FinalizePam sets it back to zero.
        /// </summary>
        private IntPtr m_pParamterManagement = IntPtr.Zero;
        /// <summary>
        /// Holds the result of the last DisableConsistency and is cleared by EnableConsistency.
        /// While it is true, SetParameterCurrentValue does not refresh the list of parameters
        /// changed by the last write.
        /// </summary>
        public bool ConsistencyDisabled { get; private set; }

        /// <summary>
        /// Stays null until ReadParametersList succeeds, and once set it is never replaced. While
        /// it is null, GetParameterInfo and TransformRealValueToDisplayedValue accept any mnemonic.
        /// </summary>
        private List<string> lMnemos;
        /// <summary>
        /// Returns a new empty list while the mnemonics are unread, so items a caller adds to that
        /// list are not kept.
        /// </summary>
        public List<string> ParameterMnemos { get { return lMnemos ?? new List<string>(); } }

        /// <summary>
        /// Mnemonics that SetParameterCurrentValue will not write unless they are "COD" or appear
        /// in MonitoredSettingsParamList. SetMonitoredParameters replaces this list with the
        /// caller's own list object.
        /// </summary>
        private List<string> monitoredParameters = new List<string>();
        /// <summary>
        /// Emptied at the start of every write and replaced by
        /// UpdateParametersModifiedDuringTheLastWritingParameter. Callers get this object itself,
        /// not a copy.
        /// </summary>
        private List<string> listParamModifiedLastWriting = new List<string>();
        /// <summary>
        /// Mnemonics that may still be written while they are in monitoredParameters.
        /// </summary>
        private readonly List<string> MonitoredSettingsParamList = new List<string>() { "RPI", "R1", "R2", "R3", "AO1", "AO2", "DO1" };

        // Used to know which gpdll is loaded
        private Dictionary<IntPtr, String> m_gpDLL;

        string systemDeviceModulePath = @"FORTIS#SystemDeviceModule#SystemDeviceModule.DD.SystemDevice";
        /// <summary>
        /// Single-entry cache keyed by its Mnemo. It is null after DisableConsistency or after a
        /// lookup of a mnemonic not in the list. After a factory reset its Mnemo is set to empty,
        /// so the next lookup of any real mnemonic misses the cache.
        /// </summary>
        FortisParameter currentParameter = new FortisParameter();
        /// <summary>
        /// Handle returned by LibraryManager.LibraryLoader. Zero means the wrapper is not loaded,
        /// and FinalizePam then skips the unload.
        /// </summary>
        private IntPtr wrapperDllHandle = IntPtr.Zero;

        /// <summary>
        /// Returns false when a checksum fails or the wrapper does not load. It throws
        /// ArgumentException when the native instance cannot be created. When the device
        /// description fails to load, it releases everything through FinalizePam. The whole
        /// sequence runs under AccessLock, so no query can see a half-built instance.
        /// </summary>
        public bool InitializePam( string gpDllPath, ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, string ProductName, ushort pn0Value, ushort pn1Value, ushort pn2Value, ushort o1ctValue, ushort o1cgValue, ushort o2ctValue, ushort o2cgValue, ushort ctvuValue, ushort sizeValue, ushort occtValue, ushort pwtValue, string firmwareVersion, ushort o3ctValue, ushort o3cgValue, ushort o3svValue, ushort wcalValue )
        {
            bool bReturn = false;
            lock( AccessLock )
            {
                // CodeBase is a URI, so its path is unescaped before the directory is taken; for
                // example "%20" becomes a space. Both DLLs are looked up in the folder of this
                // assembly.
                UriBuilder uriFullPath = new UriBuilder( Assembly.GetExecutingAssembly().CodeBase );
                string strFullPath = Uri.UnescapeDataString( uriFullPath.Path );
                string wrapperDllPath = Path.GetDirectoryName( strFullPath ) + "\\FortisWrapper.dll";


                // The default location is the gp DLL beside this assembly. A successful extraction
                // below replaces it with the extracted copy.
                string gpDllFullPath = Path.GetDirectoryName( strFullPath ) + "\\" + gpDllPath;

                string[] extractResult = null;
                // With a zipped data folder, the gp DLL is extracted to isolated storage. Element
                // 0 of the result is used as the load path. Element 1, when present, is stored in
                // m_gpDLL against the new handle so the copy can be deleted later.
                if( kernel != null && kernel.FilesManager.DataFolderZipped )
                {
                    extractResult = kernel.FilesManager.ExtractFileToIsoLatedStorage( gpDllPath );
                    if( extractResult != null && extractResult.Length != 0 )
                    {
                        gpDllFullPath = extractResult[0];
                    }
                }

                // Each file must match one of its accepted key sets. Because && short-circuits,
                // the wrapper is not checked when the gp DLL already failed.
                bReturn = ChecksumValidator.ValidateChecksum(gpDllFullPath, ChecksumManager.PossibleGHashKeys) &&
                                        ChecksumValidator.ValidateChecksum(wrapperDllPath, ChecksumManager.PossibleWHashKeys );


                if( bReturn )
                {
                    // The wrapper is loaded only after both checksums pass. A zero handle here
                    // ends the method below with false.
                    wrapperDllHandle = LibraryManager.LibraryLoader( wrapperDllPath );
                }

                // Exits here when a checksum fails or no wrapper handle is held. Nothing has been
                // created yet, so there is nothing to release.
                if( !bReturn || wrapperDllHandle == IntPtr.Zero )
                {
                    return bReturn;
                }

                // if the pamgpDll is already initialized
                Wrapper.pam_destroy_instance( m_pParamterManagement );
                // Before the handle is replaced, the extracted copy recorded for the earlier
                // instance is deleted and its entry removed. Otherwise a second InitializePam
                // would leave that file behind and an orphan key in the map.
                if( m_gpDLL.ContainsKey( m_pParamterManagement ) )
                {
                    kernel.FilesManager.DeleteIsolatedStorageFile( m_gpDLL[m_pParamterManagement] );
                    m_gpDLL.Remove( m_pParamterManagement );
                }

                // Creates the instance from the extracted copy, or from the file beside the
                // assembly when nothing was extracted.
                m_pParamterManagement = Wrapper.pam_create_instance( gpDllFullPath );
                if( m_pParamterManagement != IntPtr.Zero )
                {
                    // Only an extraction that returned a second path is recorded. A single-path
                    // result leaves nothing for FinalizePam to delete.
                    if( extractResult != null && extractResult.Length > 1 )
                    {
                        m_gpDLL.Add( m_pParamterManagement, extractResult[1] );
                    }
                    // Success requires the device description to load. The mnemonic list is read
                    // only on the first success, because lMnemos is kept across later
                    // initialisations.
                    if( LoadDeviceDescription( ncvValue, vcalValue, spnValue, SFE1Value, SFE2Value, SFE3Value, SFE4Value, PWVUValue, C1CTValue, ProductName, pn0Value, pn1Value, pn2Value, o1ctValue, o1cgValue, o2ctValue, o2cgValue, ctvuValue, sizeValue, occtValue, pwtValue, firmwareVersion, o3ctValue, o3cgValue, o3svValue, wcalValue ) )
                    {
                        if( lMnemos == null )
                        {
                            ReadParametersList();
                        }
                        bReturn = true;
                    }
                }
                else
                {
                    // A zero handle is reported by exception rather than by a false return, and
                    // the FinalizePam call below is not reached on this path.
                    throw new ArgumentException( "The pam Has not be instanciated Correctly : " + wrapperDllPath );
                }

                // Reached with false only when LoadDeviceDescription failed. FinalizePam then
                // destroys the new instance and unloads the wrapper.
                if( !bReturn )
                    FinalizePam();
            }

            return bReturn;
        }

        /// <summary>
        /// Reset all the parameters to default values
        /// </summary>
        /// <returns></returns>
        public bool ResetToFactorySettings()
        {
            // When the native reset succeeds, the cache is invalidated and the changed-parameter
            // list refreshed. When it fails, consistency is disabled and re-enabled, and an
            // ArgumentException is thrown on every path. The message names the step that failed
            // first, or else the reset itself.
            bool bReturn = false;

            lock( AccessLock )
            {
                bReturn = Wrapper.back_to_factory_settings( m_pParamterManagement );
                if( !bReturn )
                {
                    bReturn = Wrapper.disable_consistency( m_pParamterManagement );

                    if( bReturn )
                    {
                        bReturn = Wrapper.enable_consistency( m_pParamterManagement );
                        if( !bReturn )
                        {
                            throw new ArgumentException( "The consistency has not been enable correctly" );
                        }
                    }
                    else
                    {
                        throw new ArgumentException( "The consistency has not been disbale correctly" );
                    }
                    throw new ArgumentException( "The factory settings has failed" );
                }
                else
                {
                    //on force la lecture a la prochaine fois
                    if( currentParameter != null )
                    {
                        // An empty Mnemo makes the next lookup of any non-empty mnemonic call
                        // GetParameterInfo, which builds a fresh FortisParameter from the native
                        // values after the reset.
                        currentParameter.Mnemo = String.Empty;
                    }
                    // Only the field update matters here; the returned list is not used.
                    UpdateParametersModifiedDuringTheLastWritingParameter();
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Close properly the parameterManagement
        /// </summary>
        public void FinalizePam()
        {
            // Exceptions raised inside are written to the console and swallowed. The finally block
            // still clears the map entry and sets the handle to zero, so a second call passes
            // IntPtr.Zero to pam_destroy_instance and finds no wrapper to unload.
            try
            {
                lock( AccessLock )
                {
                    /// destroy the current management
                    if( kernel != null && kernel.FilesManager.DataFolderZipped )
                    {
                        // The extracted copy is deleted only when the data folder is zipped and a
                        // path was recorded for this handle.
                        if( m_gpDLL.ContainsKey( m_pParamterManagement ) )
                        {
                            string gpDllExtractedPath = m_gpDLL[m_pParamterManagement];
                            kernel.FilesManager.DeleteIsolatedStorageFile( gpDllExtractedPath );
                        }
                    }
                    Wrapper.pam_destroy_instance( m_pParamterManagement );
                    // Zeroing the handle after unloading keeps a repeated FinalizePam from
                    // unloading the library twice.
                    if( wrapperDllHandle != IntPtr.Zero )
                    {
                        LibraryManager.LibraryUnLoader( wrapperDllHandle );
                        wrapperDllHandle = IntPtr.Zero;
                    }
                }
            }
            catch( Exception e )
            {
                Console.WriteLine( e.ToString() );
            }
            finally
            {
                // Runs even when the cleanup threw, so the map never keeps an entry for a handle
                // this object no longer holds.
                m_gpDLL.Remove( m_pParamterManagement );
                m_pParamterManagement = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns true exactly when load_device_description succeeds. The compatibility data, the
        /// seven output values and the factory reset that follow are sent without checking their
        /// return values.
        /// </summary>
        private bool LoadDeviceDescription( ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, string ProductName, ushort pn0Value, ushort pn1Value, ushort pn2Value, ushort o1ctValue, ushort o1cgValue, ushort o2ctValue, ushort o2cgValue, ushort ctvuValue, ushort sizeValue, ushort occtValue, ushort pwtValue, string firmwareVersion, ushort o3ctValue, ushort o3cgValue, ushort o3svValue, ushort wcalValue )
        {
            bool load_device_desc = false;
            if( Wrapper.load_device_description( m_pParamterManagement ) )
            {
                ushort fwVersion = 0;
                // TryParse leaves 0 when the string is not a plain unsigned number, for example
                // "5.2", "" or null. Any of these selects the shorter layout below.
                ushort.TryParse( firmwareVersion, out fwVersion );

                uint[] compatData;

                // WCAL parameter only exists on Functional Specification 5.2 (firmware version 5)
                if( fwVersion > 5 )
                {
                    // A firmware version of 6 or more adds wcalValue as the third element, giving
                    // 18 entries. Version 5, for example, gives the 17-entry layout below. In both
                    // layouts the entries after the pn values are 0, pwt, 0, size, 0.
                    compatData = new uint[]
                    {
                        ncvValue,vcalValue,wcalValue,spnValue,SFE1Value,SFE2Value,SFE3Value,SFE4Value,PWVUValue,C1CTValue,pn0Value,pn1Value,pn2Value,0,pwtValue,0,sizeValue,0
                    };
                }
                else
                {
                    compatData = new uint[]
                    {
                        ncvValue,vcalValue,spnValue,SFE1Value,SFE2Value,SFE3Value,SFE4Value,PWVUValue,C1CTValue,pn0Value,pn1Value,pn2Value,0,pwtValue,0,sizeValue,0
                    };
                }

                // The element count is passed next to the array because the native side receives
                // only the array.
                Wrapper.set_compat_data_values( m_pParamterManagement, compatData, compatData.Length );

                // The output values are written by mnemonic into the newly loaded description.
                // Their failures are not reported.
                Wrapper.write_value( m_pParamterManagement, o1ctValue, "O1CT" );
                Wrapper.write_value( m_pParamterManagement, o1cgValue, "O1CG" );
                Wrapper.write_value( m_pParamterManagement, o2ctValue, "O2CT" );
                Wrapper.write_value( m_pParamterManagement, o2cgValue, "O2CG" );

                Wrapper.write_value( m_pParamterManagement, o3ctValue, "O3CT" );
                Wrapper.write_value( m_pParamterManagement, o3cgValue, "O3CG" );
                Wrapper.write_value( m_pParamterManagement, o3svValue, "O3SV" );

                // FRY is set to 1 just before the reset that follows.
                Wrapper.write_value( m_pParamterManagement, 1, "FRY" );

                //To update the read section
                Wrapper.back_to_factory_settings( m_pParamterManagement );

                uint tempo = 0;
                uint tempoO3SV = 0;

                Wrapper.read_value( m_pParamterManagement, ref tempo, "O3CT" );
                Wrapper.read_value( m_pParamterManagement, ref tempoO3SV, "O3SV" );

                load_device_desc = true;
            }

            return load_device_desc;
        }

        /// <summary>
        /// Reads the '|'-separated mnemonic string as ANSI text. Exceptions are swallowed and leave
        /// lMnemos as it was. A zero pointer gives an empty buffer, which becomes the one-item list
        /// [""]; every later membership check then rejects all real mnemonics.
        /// </summary>
        private void ReadParametersList()
        {
            string sBuffer = string.Empty;
            try
            {
                IntPtr mnemoPtr = IntPtr.Zero;
                mnemoPtr = Wrapper.get_all_parameters_mnemos( m_pParamterManagement );

                if( mnemoPtr != IntPtr.Zero )
                {
                    sBuffer = Marshal.PtrToStringAnsi( mnemoPtr );
                }

                // Only a null list is filled, so the first successful read is kept for the
                // object's lifetime.
                if( lMnemos == null )
                {
                    lMnemos = RetrieveMnemoListFromString( sBuffer );
                }
            }
            catch( Exception )
            {
            }
            finally
            {
                sBuffer = null;
            }
        }

        /// <summary>
        /// Splits on '|' and removes the first "XXX" item only, because List.Remove stops at the
        /// first match. For example, "A|XXX|B" gives [A, B] and "" gives [""]. A null buffer throws
        /// here.
        /// </summary>
        private static List<String> RetrieveMnemoListFromString( String pBuffer )
        {
            List<String> mnemoList = new List<String>( pBuffer.Split( '|' ) );
            mnemoList.Remove( "XXX" );
            return mnemoList;
        }

        /// <summary>
        /// Refreshes Type and signedness first, so GetParameterInfo can choose the allowed-values
        /// path afterwards. When get_range fails, neither the range nor the Type is touched, and a
        /// reused object keeps its earlier values.
        /// </summary>
        private void UpdateMinAndMaxValueParameter( FortisParameter param )
        {
            uint minvalue = 0;
            uint maxvalue = 0;

            if( Wrapper.get_range( m_pParamterManagement, ref minvalue, ref maxvalue, param.Mnemo ) )
            {
                UpdateType( param );
                // unformat asks the native side for signedness. A signed raw value of 0xFFFFFFF6
                // becomes -10, and the same raw value unsigned stays 4294967286.
                param.MinValue = unformat( minvalue, param );
                param.MaxValue = unformat( maxvalue, param );
            }

        }


        private void UpdateDefaultValueParameter( FortisParameter param )
        {
            uint value = 0;

            // When the native call fails, DefaultValue keeps whatever the object already held.
            if( Wrapper.get_default_value( m_pParamterManagement, ref value, param.Mnemo ) )
            {
                param.DefaultValue = unformat( value, param );
            }
        }


        private void UpdateUnitNameParameter( FortisParameter param )
        {
            if( param != null )
            {
                // getParameterType hits the cache here, because GetParameterInfo sets
                // currentParameter.Mnemo before calling this, so it does not recurse into
                // GetParameterInfo. It is called twice, and both calls return the Type just set by
                // UpdateType.
                if( getParameterType( param.Mnemo ) == FortisParameter.enumType.NUMERICAL_TYPE ||
                    getParameterType( param.Mnemo ) == FortisParameter.enumType.MIXED_TYPE )
                {
                    IntPtr refstr = new IntPtr();
                    string sUnitName = null;

                    Wrapper.get_unit_mnemonic( m_pParamterManagement, param.Mnemo, ref refstr );

                    // A null unit pointer leaves UnitName as it was, so a reused object keeps its
                    // earlier unit.
                    if( refstr != IntPtr.Zero )
                    {

                        sUnitName = Marshal.PtrToStringAnsi( refstr );
                        param.UnitName = sUnitName;
                    }
                }
                else if( param != null )
                {
                    // Types without numeric values get an empty unit, and UpdateNbDecimalParameter
                    // then leaves it alone.
                    param.UnitName = "";
                }

            }
        }

        /// <summary>
        /// Must run after UpdateUnitNameParameter because it rewrites UnitName. A negative decimal
        /// count from the native side turns into a huge uint through the cast.
        /// </summary>
        private void UpdateNbDecimalParameter( FortisParameter param )
        {
            int nbDec = 0;

            Wrapper.get_number_of_decimals( m_pParamterManagement, ref nbDec, param.Mnemo );
            param.NbDecimal = (uint)nbDec;

            //on prend l'unité high du paramètre
            if( !param.UnitName.Equals( "" ) )
            {
                // Keeps the text before the first '_' only when '_' is not the first character,
                // then appends the scale. For example, "kg" with 3 decimals becomes "kg_0_001",
                // "bar" with 2 becomes "bar_0_01", and any unit with 0 decimals becomes "unit_1".
                // Stripping at '_' means rewriting an already rewritten name gives the same
                // result.
                int index = param.UnitName.IndexOf( '_' );
                string highUnit;
                if( index > 0 )
                {
                    highUnit = param.UnitName.Substring( 0, index );
                }
                else
                {
                    highUnit = param.UnitName;
                }

                highUnit += "_";

                if( nbDec > 0 )
                {
                    highUnit += "0_";
                    for( int i = 1; i < param.NbDecimal; i++ )
                    {
                        highUnit += "0";
                    }
                }
                highUnit += "1";

                param.UnitName = highUnit;
            }
        }


        /// <summary>
        /// A failed read leaves CurrentValue unchanged on a reused object.
        /// </summary>
        private void UpdateCurrentValue( FortisParameter param )
        {
            uint value = 0;
            if( Wrapper.read_value( m_pParamterManagement, ref value, param.Mnemo ) )
            {
                param.CurrentValue = unformat( value, param );
            }
        }


        private void UpdatePossibleValues( FortisParameter param, bool bFirstTime )
        {
            Dictionary<String, Int32> sPossibleValues = new Dictionary<String, Int32>( StringComparer.Ordinal );
            Int32 nvalues = 0;
            string sDicoName = "";
            bool idem = false;

            // For mixed types, idem reports that the native entries match the existing dictionary.
            // In that case the existing dictionary and its name are kept. List types never set
            // idem, so their dictionary is always replaced after a successful native call.
            if( getParameterAuthorizedValues( param, ref sPossibleValues, ref nvalues, ref sDicoName, bFirstTime, ref idem ) )
            {
                if( !idem )
                {
                    param.PossibleValues = sPossibleValues;
                    param.PossibleValuesDicoName = sDicoName;
                }
            }
        }

        private void UpdateType( FortisParameter param )
        {
            int type = 0;
            int value_size = 0;
            int returnType = 0;

            // Maps the native codes 1 to 5 to the numeric, list, mixed, register and multiple-list
            // types. Code 0 and any unknown code map to UNKNOWN_TYPE. Nothing changes when
            // get_types fails.
            if( Wrapper.get_types( m_pParamterManagement, ref type, ref value_size, ref returnType, param.Mnemo ) )
            {
                switch( type )
                {
                    case 1:
                        {
                            param.Type = FortisParameter.enumType.NUMERICAL_TYPE;
                            break;
                        }
                    case 2:
                        {
                            param.Type = FortisParameter.enumType.LIST_TYPE;
                            break;
                        }
                    case 3:
                        {
                            param.Type = FortisParameter.enumType.MIXED_TYPE;
                            break;
                        }
                    case 4:
                        {
                            param.Type = FortisParameter.enumType.REGISTER_TYPE;
                            break;
                        }
                    case 5:
                        {
                            param.Type = FortisParameter.enumType.MULTIPLE_LIST_TYPE;
                            break;
                        }
                    case 0:
                    default:
                        {
                            param.Type = FortisParameter.enumType.UNKNOWN_TYPE;
                            break;
                        }
                }

                // A parameter is treated as a signed 16-bit value type when is_signed reports
                // true, and as an unsigned one otherwise, including when the call fails and isSig
                // stays false.
                bool isSig = false;
                Wrapper.is_signed( m_pParamterManagement, ref isSig, param.Mnemo );
                param.IsSigned = isSig;

                if( param.IsSigned )
                {
                    param.ValueType = FortisParameter.enumValueType.SHORT_VALUE_TYPE;
                }
                else
                {
                    param.ValueType = FortisParameter.enumValueType.UNSIGNED_SHORT_VALUE_TYPE;
                }
            }
        }

        /// <summary>
        /// Public, and it takes the lock itself; callers that already hold it re-enter.
        /// </summary>
        public void SetOneListMnemonic( Int32 iIndex, FortisParameter param, ref string sDicoName, ref Dictionary<String, Int32> dicoValues )
        {
            lock( AccessLock )
            {
                IntPtr refManagedone = IntPtr.Zero;
                Wrapper.get_one_list_mnemonic( m_pParamterManagement, iIndex, param.Mnemo, ref refManagedone );
                if( refManagedone != IntPtr.Zero )
                {
                    string onelistMnemo = Marshal.PtrToStringAnsi( refManagedone );
                    // Text of the form "Dico#Label" gives the dictionary name and the key "Label".
                    // For example, "D#V" at index 3 sets sDicoName to "D" and adds V mapped to 3.
                    // A '#' at position 0 is not a separator, so "#V" is stored whole.
                    int index = onelistMnemo.IndexOf( (char)'#' );

                    if( index > 0 )
                    {
                        sDicoName = onelistMnemo.Substring( 0, index );
                        // Dictionary.Add throws ArgumentException when the label is already
                        // present. Only the plain-text branch below checks for duplicates first.
                        dicoValues.Add( onelistMnemo.Substring( index + 1 ), iIndex );

                    }
                    else
                    {
                        // Plain text equal to the parameter's own mnemonic is the list label, not
                        // a selectable value, so it is skipped.
                        if( onelistMnemo.Equals( param.Mnemo ) )
                        {
                            // on ne prend pas le label
                            return;
                        }

                        if( !dicoValues.ContainsKey( onelistMnemo ) )
                            dicoValues.Add( onelistMnemo, iIndex );
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the native count call succeeds, even with zero entries. Other types
        /// return false and leave the parameter untouched. dicoValues is filled in place, and
        /// sDicoName receives the last prefix seen.
        /// </summary>
        private bool getParameterAuthorizedValues( FortisParameter param, ref Dictionary<String, Int32> dicoValues, ref Int32 nvalues, ref string sDicoName, bool bFirstTime, ref bool idem )
        {
            bool bReturn = false;

            switch( param.Type )
            {
                case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                case FortisParameter.enumType.LIST_TYPE:
                    {
                        IntPtr pValues = IntPtr.Zero;
                        if( Wrapper.get_possible_list_values( m_pParamterManagement, ref nvalues, ref pValues, param.Mnemo ) )
                        {
                            if( nvalues > 0 )
                            {
                                short[] tabValues = new short[nvalues];
                                // The native array holds 16-bit indices. It is copied before each
                                // index is resolved to its label, and kept as ListPossibleIdx in
                                // native order.
                                Marshal.Copy( pValues, tabValues, 0, nvalues );
                                foreach( int Index in tabValues )
                                {
                                    SetOneListMnemonic( Index, param, ref sDicoName, ref dicoValues );
                                }
                                param.ListPossibleIdx = tabValues;
                            }
                            bReturn = true;
                        }
                        break;
                    }
                case FortisParameter.enumType.MIXED_TYPE:
                    {

                        if( Wrapper.get_number_of_mixed_mnemonics( m_pParamterManagement, ref nvalues, param.Mnemo ) )
                        {
                            // idem starts true only when a dictionary exists with the same number
                            // of entries. The loop then keeps it true only while every raw key is
                            // found in that dictionary.
                            idem = param.PossibleValues != null && nvalues == param.PossibleValues.Count;
                            {
                                ushort inner_value;

                                for( int Index = 0; Index < nvalues; Index++ )
                                {
                                    inner_value = 0;
                                    String key = String.Empty;
                                    int sepIndex;

                                    IntPtr refstr = new IntPtr();
                                    refstr = Wrapper.get_one_mixed_specific_value( m_pParamterManagement, ref inner_value, Index, param.Mnemo );
                                    if( refstr != IntPtr.Zero )
                                    {
                                        key = Marshal.PtrToStringAnsi( refstr );
                                    }

                                    // With no '#', sepIndex is -1 and Substring(0) below keeps the
                                    // whole key. For example, "D#V" stores "V" and "V" stores "V".
                                    sepIndex = key.IndexOf( '#' );
                                    if( sepIndex > 0 )
                                    {
                                        sDicoName = key.Substring( 0, sepIndex );
                                    }

                                    if( idem && !param.PossibleValues.ContainsKey( key ) )
                                    {
                                        idem = false;
                                    }
                                    // The native raw value is widened to uint and passed through
                                    // unformat before it is stored as the entry's value.
                                    dicoValues.Add( key.Substring( sepIndex + 1 ), (int)unformat( (uint)inner_value, param ) );
                                }

                                // valeur du label = mnémonique du paramètre
                                if( String.IsNullOrEmpty( sDicoName ) )
                                {
                                    // When no entry carried a "Dico#" prefix, the dictionary takes
                                    // the parameter's mnemonic as its name.
                                    sDicoName = param.Mnemo;
                                }
                            }

                            bReturn = true;
                        }
                        break;
                    }
            }
            return bReturn;
        }
        /// <summary>
        /// unformat data
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private int unformat( ushort value, FortisParameter param )
        {
            // Reinterprets the 16-bit raw value from the parameter's cached IsSigned flag. For
            // example, 0xFFFE gives -2 when signed and 65534 when unsigned.
            if( param.IsSigned )
            {
                return (Int16)value;
            }
            else
            {
                return value;
            }

        }

        /// <summary>
        /// Converts a 16-bit value to its raw form. Negative signed values keep their
        /// two's-complement bits, so -2 becomes 0xFFFE, and non-negative values pass through
        /// unchanged.
        /// </summary>
        private ushort format( Int16 value, FortisParameter param )
        {
            ushort retVal = 0;
            //if signed type
            if( param.IsSigned )
            {
                if( value < Int16.MinValue )
                {
                    retVal = 0x8000;
                }
                else if( ( value < 0 ) && ( value >= Int16.MinValue ) )
                {
                    retVal = (ushort)value;
                }
                else if( ( value >= 0 ) && ( value <= Int32.MaxValue ) )
                {
                    retVal = (ushort)value;
                }
                else if( value > 0x7FFF )
                {
                    retVal = 0x7FFF;
                }

            }
            //not signed type
            else
            {
                if( value > 0xFFFF )
                {
                    retVal = 0xFFFF;
                }
                else
                {
                    retVal = (ushort)value;
                }
            }
            return retVal;
        }

        /// <summary>
        /// unformat data
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private long unformat( uint value, FortisParameter param )
        {
            // Unlike the 16-bit overload, this one asks the native side for signedness on every
            // call. It does not use the cached IsSigned.
            if( IsParameterSigned( param.Mnemo ) )
            {
                return (Int32)value;
            }
            return value;

        }

        /// <summary>
        /// In both branches the result is the 32-bit pattern of the value. For example, -10 becomes
        /// 0xFFFFFFF6 and 42 stays 42.
        /// </summary>
        private uint format( Int32 value, FortisParameter param )
        {
            uint retVal = 0;
            //if signed type
            if( IsParameterSigned( param.Mnemo ) )
            {
                if( value < Int32.MinValue )
                {
                    retVal = 0;
                }
                else if( ( value < 0 ) && ( value >= Int32.MinValue ) )
                {
                    retVal = (uint)value;
                }
                else if( ( value >= 0 ) && ( value <= Int32.MaxValue ) )
                {
                    retVal = (uint)value;
                }
                else if( value > Int32.MaxValue )
                {
                    retVal = Int32.MaxValue;
                }
            }
            //not signed type
            else
            {
                if( value > 0xFFFFFFFF )
                {
                    retVal = 0xFFFFFFFF;
                }
                else
                {
                    retVal = (uint)value;
                }

            }
            return retVal;
        }

        private uint format( Int64 value, FortisParameter param )
        {
            uint retVal = 0;
            //if signed type
            if( IsParameterSigned( param.Mnemo ) )
            {
                // The cast keeps only the low 32 bits in the default unchecked context. For
                // example, 0x100000005 becomes 5 and -10 becomes 0xFFFFFFF6.
                Int32 int32 = (Int32)value;

                if( int32 < Int32.MinValue )
                {
                    retVal = 0;
                }
                else if( ( int32 < 0 ) && ( int32 >= Int32.MinValue ) )
                {
                    retVal = (uint)int32;
                }
                else if( ( int32 >= 0 ) && ( int32 <= Int32.MaxValue ) )
                {
                    retVal = (uint)int32;
                }
                else if( int32 > Int32.MaxValue )
                {
                    retVal = Int32.MaxValue;
                }
            }
            //not signed type
            else
            {
                // Unsigned values above 0xFFFFFFFF are clamped, so 5000000000 becomes 0xFFFFFFFF.
                // A negative value takes its low 32 bits through the cast, so -1 becomes
                // 0xFFFFFFFF.
                if( value > 0xFFFFFFFF )
                {
                    retVal = 0xFFFFFFFF;
                }
                else
                {
                    retVal = (uint)value;
                }

            }
            return retVal;
        }



        /// <summary>
        /// Return the list of parameter's mnemonic
        /// </summary>
        /// <returns></returns>
        public List<string> GetParametersMnemo()
        {
            // Reads the list on demand without taking AccessLock. It can return null when the read
            // failed, unlike ParameterMnemos, which returns an empty list.
            if( lMnemos == null )
            {
                ReadParametersList();
            }
            return lMnemos;
        }

        public FortisParameter.enumType getParameterType( string sMnemo )
        {
            FortisParameter.enumType enumType = FortisParameter.enumType.UNKNOWN_TYPE;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                // This test is shared by the getters below. On a cache miss, GetParameterInfo
                // reloads everything, and a mnemonic missing from the list leaves currentParameter
                // null so the default is returned. A cache hit returns stored values without
                // asking the native side again, so they stay as read until another mnemonic is
                // queried, a reset occurs or consistency is disabled.
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    enumType = currentParameter.Type;
                }
            }

            return enumType;
        }

        /// <summary>
        /// Queries the native side every time, not the cache. It returns false when the call fails,
        /// because the ref value stays false.
        /// </summary>
        public bool IsParameterSigned( string sMnemo )
        {
            bool isSignedtemp = false;
            lock( AccessLock )
            {
                Wrapper.is_signed( m_pParamterManagement, ref isSignedtemp, sMnemo );
            }
            return isSignedtemp;
        }

        public long GetNumericalParameterMinValue( string sMnemo )
        {
            long value = 0;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );

                }

                if( getCurrentValue )
                {
                    // The minimum has already been reinterpreted through unformat when the cache
                    // was filled.
                    value = currentParameter.MinValue;
                }

            }

            return value;
        }


        public long GetNumericalParameterMaxValue( string sMnemo )
        {
            long value = 0;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    value = currentParameter.MaxValue;
                }
            }

            return value;
        }

        public long GetParameterDefaultValue( string sMnemo )
        {
            long value = 0;
            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    // A signed default is cut to 16 bits. For example, a stored 65534 becomes -2;
                    // unsigned values are returned as stored.
                    if( IsParameterSigned( sMnemo ) )
                    {
                        value = (Int16)( currentParameter.DefaultValue );
                    }
                    else
                    {
                        value = currentParameter.DefaultValue;
                    }
                }
            }

            return value;
        }


        public string GetParameterUnitName( string sMnemo )
        {
            string value = string.Empty;
            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    value = currentParameter.UnitName;
                }
            }

            return value;
        }


        public uint GetParameterNumberOfDecimal( string sMnemo )
        {
            uint value = 0;
            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    value = currentParameter.NbDecimal;
                }
            }

            return value;
        }


        public bool IsNumericalType( string sMnemo )
        {
            throw new NotImplementedException( "This function is not usable" );
        }


        public long GetParameterCurrentValue( string sMnemo )
        {
            long value = 0;
            bool Success = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    // Goes through GetParameter, which returns null for a mnemonic outside the
                    // list. The value is then 0.
                    currentParameter = GetParameter( sMnemo );
                    Success = currentParameter != null;
                }

                if( Success )
                {
                    if( IsParameterSigned( sMnemo ) )
                    {
                        // A signed value keeps its low 32 bits, reinterpreted as Int32.
                        value = (Int32)( currentParameter.CurrentValue );
                    }
                    else
                    {
                        value = currentParameter.CurrentValue;
                    }
                }
            }
            return value;
        }


        public bool SetParameterCurrentValue( string sMnemo, long value )
        {
            bool bReturn = false;
            bool getCurrentValue = true;

            lock( AccessLock )
            {
                // The changed-parameter list is emptied before anything else, so after a skipped
                // or failed write it is empty.
                listParamModifiedLastWriting.Clear();
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    // The new value and the cached current value are both converted to raw 32-bit
                    // form and compared. Equal values return true without a native call. For
                    // example, writing -10 over a cached -10 compares 0xFFFFFFF6 with 0xFFFFFFF6.
                    uint valueToWrite = format( value, currentParameter );
                    bReturn = true;

                    //si la valeur actuelle est differente de la valueie on ecrit
                    uint formattedValue = IsParameterSigned( currentParameter.Mnemo ) ? format( (Int32)currentParameter.CurrentValue, currentParameter ) : format( (Int64)currentParameter.CurrentValue, currentParameter );

                    if( valueToWrite != formattedValue )
                    {
                        // A monitored mnemonic is written only when it is "COD" or in
                        // MonitoredSettingsParamList. Otherwise nothing is written and the method
                        // still returns true.
                        if( !monitoredParameters.Contains( currentParameter.Mnemo ) ||
                            currentParameter.Mnemo == "COD" ||
                            MonitoredSettingsParamList.Contains( currentParameter.Mnemo ) )
                        {
                            if( Wrapper.write_value( m_pParamterManagement, valueToWrite, currentParameter.Mnemo ) )
                            {
                                // While consistency is disabled, the native changed-parameter list
                                // is not fetched and the cleared list stays empty.
                                if( !ConsistencyDisabled )
                                {
                                    UpdateParametersModifiedDuringTheLastWritingParameter();
                                }

                                //ok la valueie a ete ecrite, on mets a jour les parametres currentProperties
                                currentParameter.CurrentValue = unformat( valueToWrite, currentParameter );
                            }
                            else
                            {
                                // After a rejected write, the previous raw value is written back
                                // and the cache is reloaded from the native side before false is
                                // returned.
                                Wrapper.write_value( m_pParamterManagement, formattedValue, currentParameter.Mnemo );
                                GetParameterInfo( currentParameter.Mnemo );
                                bReturn = false;
                            }
                        }
                    }
                }
            }

            return bReturn;
        }

        public void UpdateModifiedParameterProperties( List<String> parametersToUpdate )
        {
            lock( AccessLock )
            {
            }
        }


        /// <summary>
        /// The decimal count comes from the cache when it holds this mnemonic, and from the native
        /// side otherwise; there is no mnemonic-list check. The text is parsed with the invariant
        /// culture, so "12.34" with 2 decimals gives 1234. Convert.ToInt64 rounds halves to even,
        /// so "1.005" gives 100. Text that is not a number throws FormatException.
        /// </summary>
        public long TransformDisplayedValueToRealValue( string sMnemo, string sDispValue )
        {
            uint nbDecimals = 0;
            if( currentParameter == null || currentParameter.Mnemo != sMnemo )
            {
                lock( AccessLock )
                {
                    int nbdec = 0;
                    Wrapper.get_number_of_decimals( m_pParamterManagement, ref nbdec, sMnemo );
                    nbDecimals = (uint)nbdec;
                }
            }
            else
            {
                lock( AccessLock )
                {
                    nbDecimals = currentParameter.NbDecimal;
                }
            }

            long val = Convert.ToInt64( Convert.ToDecimal( sDispValue, CultureInfo.InvariantCulture ) * (Decimal)Math.Pow( 10, nbDecimals ), CultureInfo.InvariantCulture );
            return val;
        }



        public string TransformRealValueToDisplayedValue( string sMnemo, long iRealValue )
        {
            uint nbDecimals = 0;
            // Once the mnemonic list is loaded, an unknown mnemonic yields an empty string.
            if( lMnemos != null && !lMnemos.Contains( sMnemo ) )
            {
                return String.Empty;
            }

            if( currentParameter == null || currentParameter.Mnemo != sMnemo )
            {
                lock( AccessLock )
                {
                    int nbDec = 0;
                    Wrapper.get_number_of_decimals( m_pParamterManagement, ref nbDec, sMnemo );
                    nbDecimals = (uint)nbDec;
                }
            }
            else
            {
                lock( AccessLock )
                {
                    nbDecimals = currentParameter.NbDecimal;

                }
            }

            // Divides by 10 to the number of decimals in decimal arithmetic and formats with the
            // invariant culture. For example, 1234 with 2 decimals gives "12.34", and with 0
            // decimals gives "1234".
            return Convert.ToString( Convert.ToDecimal( iRealValue, CultureInfo.InvariantCulture ) / (Decimal)Math.Pow( 10, nbDecimals ), CultureInfo.InvariantCulture );

        }

        public void SetMonitoredParameters( List<string> monitoredParameters )
        {
            // Stores the caller's list object, so later changes the caller makes to it affect
            // which writes are skipped.
            this.monitoredParameters = monitoredParameters;
        }

        public Dictionary<String, Int32> GetParameterPossibleValues( string sMnemo )
        {
            Dictionary<String, Int32> sPossibleValues = null;
            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    // Returns the cached dictionary itself. For non-list types it is null if never
                    // set, or empty once GetParameterInfo has cleared it.
                    sPossibleValues = currentParameter.PossibleValues;
                }
            }

            return sPossibleValues;
        }

        public List<String> GetParametersThatHaveBeenModified()
        {
            // The returned object is cleared at the start of the next write or refresh, so callers
            // must copy it if they need to keep it.
            return listParamModifiedLastWriting;
        }

        /// <summary>
        /// Obtient les paramètres dont la valeur a été modifiée lors d'un précédent écriture de paramètres.
        /// </summary>
        /// <returns>Une liste de mnémonique</returns>
        /// 
        public List<String> UpdateParametersModifiedDuringTheLastWritingParameter()
        {
            var timer = Stopwatch.StartNew();
            string sBuffer = string.Empty;

            // Fetches the native '|'-separated list and rebuilds the field from it. A zero pointer
            // yields [""] rather than an empty list. On any exception the field is cleared and
            // returned, so the result is never null.
            try
            {
                lock( AccessLock )
                {
                    IntPtr refManagedString = new IntPtr();
                    refManagedString = Wrapper.get_parameters_modified_during_the_last_writing_of_parameter_value( m_pParamterManagement );

                    if( refManagedString != IntPtr.Zero )
                    {
                        sBuffer = Marshal.PtrToStringAnsi( refManagedString );
                    }
                    // listParamModifiedLastWriting doit être recréé parce qu'une modification intervient lors du retour
                    listParamModifiedLastWriting.Clear();
                    // Clearing before replacing empties the list object that earlier callers still
                    // hold, as well as installing a new one.
                    listParamModifiedLastWriting = RetrieveMnemoListFromString( sBuffer );
                }
            }
            catch( Exception )
            {
                listParamModifiedLastWriting.Clear();
                return listParamModifiedLastWriting;
            }

            return listParamModifiedLastWriting;
        }


        public string GetParameterDisplayedMinValue( string sMnemo )
        {
            string value = string.Empty;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    // Only numeric and mixed types have a displayable minimum. Every other type
                    // returns an empty string.
                    switch( currentParameter.Type )
                    {
                        case FortisParameter.enumType.NUMERICAL_TYPE:
                        case FortisParameter.enumType.MIXED_TYPE:
                            {

                                value = TransformRealValueToDisplayedValue( currentParameter.Mnemo, currentParameter.MinValue );

                                break;
                            }
                        case FortisParameter.enumType.UNKNOWN_TYPE:
                        case FortisParameter.enumType.LIST_TYPE:
                        case FortisParameter.enumType.REGISTER_TYPE:
                        case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                //no value for these type of parameters
                                break;
                            }
                    }
                }
            }

            return value;
        }


        public string GetParameterDisplayedMaxValue( string sMnemo )
        {
            string value = string.Empty;

            bool getCurrentValue = true;
            lock( AccessLock )
            {

                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {

                    // Only numeric and mixed types have a displayable maximum; the other types
                    // return an empty string.
                    switch( currentParameter.Type )
                    {
                        case FortisParameter.enumType.NUMERICAL_TYPE:
                        case FortisParameter.enumType.MIXED_TYPE:
                            {

                                value = TransformRealValueToDisplayedValue( currentParameter.Mnemo, currentParameter.MaxValue );

                                break;
                            }
                        case FortisParameter.enumType.UNKNOWN_TYPE:
                        case FortisParameter.enumType.LIST_TYPE:
                        case FortisParameter.enumType.REGISTER_TYPE:
                        case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                //no value for these type of parameters
                                break;
                            }
                    }
                }
            }

            return value;
        }

        public string GetParameterDisplayedDefaultValue( string sMnemo )
        {
            string value = string.Empty;

            bool getCurrentValue = true;
            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    switch( currentParameter.Type )
                    {
                        case FortisParameter.enumType.NUMERICAL_TYPE:
                        case FortisParameter.enumType.MIXED_TYPE:
                            {
                                value = TransformRealValueToDisplayedValue( currentParameter.Mnemo, currentParameter.DefaultValue );
                                break;
                            }
                        case FortisParameter.enumType.UNKNOWN_TYPE:
                        case FortisParameter.enumType.LIST_TYPE:
                        case FortisParameter.enumType.REGISTER_TYPE:
                        case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                // List-like types show the raw default as an invariant integer,
                                // through the same 16-bit signed handling as
                                // GetParameterDefaultValue.
                                value = GetParameterDefaultValue( currentParameter.Mnemo ).ToString( CultureInfo.InvariantCulture );
                                break;
                            }
                    }
                }
            }

            return value;
        }

        public string GetParameterDisplayedValue( string sMnemo, Int64 curValue )
        {
            string value = string.Empty;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {


                    // Numeric and mixed types format the curValue argument. Every other type
                    // ignores it and shows the cached current value.
                    switch( currentParameter.Type )
                    {
                        case FortisParameter.enumType.NUMERICAL_TYPE:
                        case FortisParameter.enumType.MIXED_TYPE:
                            {
                                value = TransformRealValueToDisplayedValue( currentParameter.Mnemo, curValue );
                                break;
                            }
                        case FortisParameter.enumType.UNKNOWN_TYPE:
                        case FortisParameter.enumType.LIST_TYPE:
                        case FortisParameter.enumType.REGISTER_TYPE:
                        case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                value = currentParameter.CurrentValue.ToString( CultureInfo.InvariantCulture );
                                break;
                            }
                    }
                }
            }

            return value;
        }


        public string GetParameterDisplayedCurrentValue( string sMnemo )
        {
            string value = string.Empty;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    switch( currentParameter.Type )
                    {
                        case FortisParameter.enumType.NUMERICAL_TYPE:
                        case FortisParameter.enumType.MIXED_TYPE:
                            {
                                value = TransformRealValueToDisplayedValue( currentParameter.Mnemo, currentParameter.CurrentValue );
                                break;
                            }
                        case FortisParameter.enumType.UNKNOWN_TYPE:
                        case FortisParameter.enumType.LIST_TYPE:
                        case FortisParameter.enumType.REGISTER_TYPE:
                        case FortisParameter.enumType.MULTIPLE_LIST_TYPE:
                            {
                                // Unlike the other display getters, this one formats with the
                                // current culture.
                                value = currentParameter.CurrentValue.ToString();
                                break;
                            }
                    }
                }
            }

            return value;
        }

        public string getParameterUnitId( string sMnemo )
        {
            string sUnit = string.Empty;

            bool getCurrentValue = true;

            lock( AccessLock )
            {
                if( ( currentParameter == null ) || ( currentParameter.Mnemo != sMnemo ) )
                {
                    getCurrentValue = GetParameterInfo( sMnemo );
                    getCurrentValue = getCurrentValue && ( currentParameter != null );
                }

                if( getCurrentValue )
                {
                    // Returns the rewritten unit from UpdateNbDecimalParameter, such as
                    // "kg_0_001", and not the raw native unit.
                    sUnit = currentParameter.UnitName;
                }
            }

            return sUnit;
        }

        public FortisParameter GetParameter( string sMnemo )
        {
            FortisParameter retVal = null;
            lock( AccessLock )
            {
                if( GetParameterInfo( sMnemo ) )
                {
                    // Returns the shared cached object itself. A later GetParameterInfo for the
                    // same mnemonic changes it in place, while a lookup of another mnemonic swaps
                    // the field and leaves this object as it is.
                    retVal = currentParameter;
                }
            }

            return retVal;
        }

        public bool GetParameterInfo( string sMnemo )
        {
            bool bReturn = true;

            // The membership check runs before the lock is taken. An unknown mnemonic clears the
            // cache and returns false. Every other path returns true, even when the native reads
            // fail.
            if( lMnemos != null && !lMnemos.Contains( sMnemo ) )
            {
                currentParameter = null;
                return false;
            }

            lock( AccessLock )
            {
                // The object is reused for the same mnemonic, so a field whose read fails keeps
                // its previous value. A different mnemonic starts from a new object.
                if( ( currentParameter == null ) || ( !currentParameter.Mnemo.Equals( sMnemo ) ) )
                {
                    currentParameter = new FortisParameter();
                }

                // Mnemo is set before the updates so the getParameterType call inside
                // UpdateUnitNameParameter finds the cache. Order matters: the range step sets
                // Type, unit and decimals need that Type, and decimals rewrite the unit.
                currentParameter.Mnemo = sMnemo;
                UpdateMinAndMaxValueParameter( currentParameter );
                UpdateUnitNameParameter( currentParameter );
                UpdateNbDecimalParameter( currentParameter );
                UpdateCurrentValue( currentParameter );
                UpdateDefaultValueParameter( currentParameter );

                if( ( currentParameter.Type == FortisParameter.enumType.LIST_TYPE ) ||
                    ( currentParameter.Type == FortisParameter.enumType.MIXED_TYPE ) ||
                    ( currentParameter.Type == FortisParameter.enumType.MULTIPLE_LIST_TYPE ) )
                {
                    UpdatePossibleValues( currentParameter, false );
                }
                else
                {
                    // Non-list types have their existing dictionary emptied, not nulled, so
                    // callers holding it see it empty.
                    if( currentParameter.PossibleValues != null )
                    {
                        currentParameter.PossibleValues.Clear();
                        currentParameter.PossibleValuesDicoName = String.Empty;
                    }
                }
            }


            return bReturn;
        }

        public bool DisableConsistency()
        {
            bool bReturn = false;

            lock( AccessLock )
            {
                // Without a native instance, nothing is called and ConsistencyDisabled becomes
                // false.
                if( m_pParamterManagement != IntPtr.Zero )
                {
                    bReturn = Wrapper.disable_consistency( m_pParamterManagement );
                }
            }
            // The cache is dropped after the mode change so the next query reloads the parameter.
            ConsistencyDisabled = bReturn;

            // From this point there is a risk, because we don't know the available parameters.
            // Consistency is disabled but previous data will be accessible.
            currentParameter = null;

            return bReturn;
        }

        public bool EnableConsistency()
        {
            bool bReturn = false;

            lock( AccessLock )
            {
                if( m_pParamterManagement != IntPtr.Zero )
                {
                    bReturn = Wrapper.enable_consistency( m_pParamterManagement );
                }
            }

            // The changed-parameter list is refreshed even when enabling failed or no instance
            // exists, and the flag is cleared whatever the native call returned.
            UpdateParametersModifiedDuringTheLastWritingParameter();

            // Consistency reactivated
            ConsistencyDisabled = false;

            return bReturn;
        }

        public bool InitializePam( string gpDllPath, ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, string ProductName, ushort pn0Value, ushort pn1Value, ushort pn2Value, ushort o1ctValue, ushort o1cgValue, ushort o2ctValue, ushort o2cgValue, ushort ctvuValue, ushort sizeValue, ushort occtValue, ushort pwtValue, string firmwareVersion, ushort wcalValue )
        {
            return false;
        }
    }
}
