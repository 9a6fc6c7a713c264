/*
 * Declares static P/Invoke entry points into FortisWrapper.dll, passing native objects back and
 * forth as IntPtr handles that the CLR neither tracks nor frees. The handles form a chain:
 * pam_create_instance returns one, get_dictionary takes one and returns a dictionary handle, and
 * that handle yields block, family and applicative-function handles. Several getters have a
 * release partner that takes the parent handle plus the obtained pointer. Strings are passed in as
 * managed strings but mostly come back as raw pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace FortisInterpreter
{
    /// <summary>
    /// All members are static externs plus one const, so the class holds no state. The library is
    /// located by file name and loaded on the first call; a missing file raises
    /// DllNotFoundException and a missing export raises EntryPointNotFoundException.
    /// </summary>
    public class Wrapper
    {
        // IPAM description name
        public const string wrapperPath = @"FortisWrapper.dll";

        // Declaration of the DLL IPAM functions
        [DllImport(wrapperPath, EntryPoint = "pam_create_instance")]
        public static extern IntPtr pam_create_instance(string dllPath);
        /// <summary>
        /// With no CharSet set, every string parameter here, including the path given to
        /// pam_create_instance above, is marshalled as an ANSI char pointer.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "pam_destroy_instance")]
        public static extern uint pam_destroy_instance(IntPtr pPam);
        /// <summary>
        /// Each bool return and ref bool is marshalled by default as a 4-byte Win32 BOOL, where any
        /// nonzero native value reads as true.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "load_device_description")]
        public static extern bool load_device_description(IntPtr pPam);
        [DllImport(wrapperPath, EntryPoint = "get_dictionary")]
        public static extern IntPtr get_dictionary(IntPtr pIPam);
        /// <summary>
        /// The child handle from get_dictionary goes back together with its parent handle.
        /// release_block, release_family and both applicative-function release calls use the same
        /// parent-plus-child shape.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "release_dictionary")]
        public static extern bool release_dictionary(IntPtr pIPam, IntPtr pDico);

        [DllImport(wrapperPath, EntryPoint = "back_to_factory_settings")]
        public static extern bool back_to_factory_settings(IntPtr pIPam);
        [DllImport(wrapperPath, EntryPoint = "disable_consistency")]
        public static extern bool disable_consistency(IntPtr pIPam);
        [DllImport(wrapperPath, EntryPoint = "enable_consistency")]
        public static extern bool enable_consistency(IntPtr pIPam);
        [DllImport(wrapperPath, EntryPoint = "release_PM_applicative_function")]
        public static extern bool release_PM_applicative_function(IntPtr pIPam, IntPtr pAppFct);

        /// <summary>
        /// A ref parameter passes the address of the caller's variable, so the native side writes
        /// results straight into it. C# still requires the variable to be initialised before the
        /// call.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_address")]
        public static extern bool get_address(IntPtr pIPam, ref ushort out_logical_address, string in_mnemonic);
        /// <summary>
        /// values_buffer receives a native pointer and number_of_values its element count.
        /// release_possible_list_values takes that same pointer back by ref.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_possible_list_values")]
        public static extern bool get_possible_list_values(IntPtr pIPam, ref int number_of_values, ref IntPtr values_buffer, string logical_address);
        [DllImport(wrapperPath, EntryPoint = "release_possible_list_values")]
        public static extern void release_possible_list_values(ref IntPtr values_buffer);
        /// <summary>
        /// Takes back the buffer filled by get_producer_affected_values, mirroring the list-values
        /// pair above.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "release_producer_affected_values")]
        public static extern void release_producer_affected_values(ref IntPtr values_buffer);
        [DllImport(wrapperPath, EntryPoint = "flush_errors")]
        public static extern bool flush_errors(IntPtr pIPam);
        /// <summary>
        /// The value crosses as a 32-bit unsigned integer, so a signed value must be cast first;
        /// unchecked, -1 becomes 4294967295.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "write_value")]
        public static extern bool write_value(IntPtr pIPam, uint value_of_parameter, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "read_value")]
        public static extern bool read_value(IntPtr pIPam, ref uint out_value_of_parameter, string mnemonic);
        /// <summary>
        /// The three codes come back as plain ints with no enum attached, so any mapping to named
        /// types is left to the caller.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_types")]
        public static extern bool get_types(IntPtr pIPam, ref int out_parameter_type, ref int out_safety_type, ref int out_storage_type, string mnemonic);
        /// <summary>
        /// Both bounds arrive as uint, so until reinterpreted they lie between 0 and 4294967295.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_range")]
        public static extern bool get_range(IntPtr pIPam, ref uint minimum, ref uint maximum, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "get_producer_affected_values")]
        public static extern bool get_producer_affected_values(IntPtr pIPam, ref int number_of_values, ref IntPtr values_buffer, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "get_producer_default_values")]
        public static extern bool get_producer_default_values(IntPtr pIPam, ref int number_of_values, ref ushort values_buffer, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "get_default_value")]
        public static extern bool get_default_value(IntPtr pIPam, ref uint default_value, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "is_known_by_a_device")]
        public static extern bool is_known_by_a_device(IntPtr pIPam, ref bool out_is_known, string mnemonic);
        /// <summary>
        /// The multiplier is a signed 16-bit value and can be negative, down to -32768, while the
        /// unit index is unsigned.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_unit_drivecom")]
        public static extern bool get_unit_drivecom(IntPtr pIPam, ref ushort out_unit_index, ref short out_unit_multiplier, string mnemonic);
        /// <summary>
        /// Returns nothing itself. The text arrives as a native pointer written into result, and
        /// the caller converts it to a managed string.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_unit_mnemonic")]
        public static extern void get_unit_mnemonic(IntPtr pIPam, string mnemonic, ref IntPtr result);
        [DllImport(wrapperPath, EntryPoint = "get_number_of_decimals")]
        public static extern bool get_number_of_decimals(IntPtr pIPam, ref int out_number_of_decimals, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "is_signed")]
        public static extern bool is_signed(IntPtr pIPam, ref bool out_is_signed, string mnemonic);

        /// <summary>
        /// Gives a count that pairs with get_one_list_mnemonic below, which takes an int index. The
        /// mixed pair below follows the same count-then-index pattern.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_number_of_list_mnemonics")]
        public static extern bool get_number_of_list_mnemonics(IntPtr pIPam, ref int out_number_of_mnemonics, string mnemonic);
        [DllImport(wrapperPath, EntryPoint = "get_one_list_mnemonic")]
        public static extern void get_one_list_mnemonic(IntPtr pIPam, int index, string mnemonic, ref IntPtr result);
        [DllImport(wrapperPath, EntryPoint = "get_number_of_mixed_mnemonics")]
        public static extern bool get_number_of_mixed_mnemonics(IntPtr pIPam, ref int out_number_of_mnemonics, string mnemonic);
        /// <summary>
        /// Returns a pointer and also writes a 16-bit value through out_specific_value, so one call
        /// yields two results.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_one_mixed_specific_value")]
        public static extern IntPtr get_one_mixed_specific_value(IntPtr pIPam, ref ushort out_specific_value, int index, string mnemonic);

        [DllImport(wrapperPath, EntryPoint = "get_eeprom_gp_zone_mask_value")]
        public static extern bool get_eeprom_gp_zone_mask_value(IntPtr pIPam, ref ushort eeprom_gp_zone_value, string mnemonic);

        [DllImport(wrapperPath, EntryPoint = "get_all_parameters_mnemos")]
        public static extern IntPtr get_all_parameters_mnemos(IntPtr pIPam);
        // Needed to release the pBuffer from the dynamic library
        [DllImport(wrapperPath, EntryPoint = "ReleaseStringMemory")]
        public static extern void ReleaseStringMemory(IntPtr pIPam, IntPtr pBuffer);
        /// <summary>
        /// Like get_all_parameters_mnemos above, this returns a pointer into native memory, which
        /// the CLR does not free.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_parameters_modified_during_the_last_writing_of_parameter_value")]
        public static extern IntPtr get_parameters_modified_during_the_last_writing_of_parameter_value(IntPtr pIPam);
        [DllImport(wrapperPath, EntryPoint = "get_unit_id")]
        public static extern IntPtr get_unit_id(IntPtr pIPam, string mnemonic);

        //not to be used outside calibration file generation, used to setup the NCV_VCAL spn and SFE_VCAL_1 to SFE_VCAL_4 parameters
        [DllImport(wrapperPath, EntryPoint = "set_NCV_VCAL")]
        public static extern void set_NCV_VCAL(IntPtr pIPam, ushort ncvValue, ushort vcalValue, ushort spnValue, ushort SFE1Value, ushort SFE2Value, ushort SFE3Value, ushort SFE4Value, ushort PWVUValue, ushort C1CTValue, String ProductName);

        // They are for compatibility
        [DllImport(wrapperPath, EntryPoint = "set_compat_data_values")]
        public static extern bool set_compat_data_values(IntPtr pIPam, uint[] in_param_values_list, int number_of_values);
        /// <summary>
        /// The uint[] given to set_compat_data_values above is pinned and passed as a pointer to
        /// its first element, so number_of_values should not exceed the array's length.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_param_to_be_refreshed")]
        public static extern bool get_param_to_be_refreshed(IntPtr pIPam, ref int number_of_values, ref IntPtr values_buffer);

        // Interface IUmasMb Management
        [DllImport(wrapperPath, EntryPoint = "set_file_identifiers")]
        public static extern bool set_file_identifiers(IntPtr pIUmasMb, byte type_, byte sub_type_, byte version_, byte sub_version_);
        /// <summary>
        /// File size is a ushort in both directions, which caps it at 65535.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "set_file_size")]
        public static extern bool set_file_size(IntPtr pIUmasMb, ushort file_size_);
        [DllImport(wrapperPath, EntryPoint = "get_file_size")]
        public static extern ushort get_file_size(IntPtr pIUmasMb);
        [DllImport(wrapperPath, EntryPoint = "get_file_buffer")]
        public static extern IntPtr get_file_buffer(IntPtr pIUmasMb);
        /// <summary>
        /// The ref bool flags here are 4-byte BOOLs too, so the native side writes an int-sized
        /// result into each.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "upload_file")]
        public static extern bool upload_file(IntPtr pIUmasMb, ref bool recreated_);
        [DllImport(wrapperPath, EntryPoint = "download_file")]
        public static extern bool download_file(IntPtr pIUmasMb, ref bool analysed_);

        // Interface IDico Management
        [DllImport(wrapperPath, EntryPoint = "get_version")]
        public static extern byte get_version(IntPtr pIDico);
        [DllImport(wrapperPath, EntryPoint = "get_evolution_index")]
        public static extern byte get_evolution_index(IntPtr pIDico);
        [DllImport(wrapperPath, EntryPoint = "get_PAM_evolution_index")]
        public static extern byte get_PAM_evolution_index(IntPtr pIDico);
        /// <summary>
        /// Block count and block index are bytes, so both stay within 0 to 255.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_number_of_blocks")]
        public static extern byte get_number_of_blocks(IntPtr pIDico);
        [DllImport(wrapperPath, EntryPoint = "get_a_block")]
        public static extern IntPtr get_a_block(IntPtr pIDico, byte index);
        [DllImport(wrapperPath, EntryPoint = "release_block")]
        public static extern bool release_block(IntPtr pIDico, IntPtr pIDicoBlockToRelease);
        /// <summary>
        /// Applicative functions and families use int counts and indexes, unlike blocks.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_number_of_applicative_functions")]
        public static extern int get_number_of_applicative_functions(IntPtr pIDico);
        [DllImport(wrapperPath, EntryPoint = "get_DIC_applicative_function")]
        public static extern IntPtr get_DIC_applicative_function(IntPtr pIDico, int index);
        [DllImport(wrapperPath, EntryPoint = "release_DIC_applicative_function")]
        public static extern bool release_DIC_applicative_function(IntPtr pIDico, IntPtr pIAppFctToRelease);
        [DllImport(wrapperPath, EntryPoint = "get_number_of_families")]
        public static extern int get_number_of_families(IntPtr pIDico);
        [DllImport(wrapperPath, EntryPoint = "get_family")]
        public static extern IntPtr get_family(IntPtr pIDico, int index);
        [DllImport(wrapperPath, EntryPoint = "release_family")]
        public static extern bool release_family(IntPtr pIDico, IntPtr pIFamilyToRelease);

        // Interface IFamily Management
        [DllImport(wrapperPath, EntryPoint = "get_FAM_identifier")]
        public static extern ushort get_FAM_identifier(IntPtr pIFamily);
        /// <summary>
        /// Addresses here are ushort, the same width as the logical address that get_address
        /// writes.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_FAM_number_of_parameters")]
        public static extern int get_FAM_number_of_parameters(IntPtr pIFamily);
        [DllImport(wrapperPath, EntryPoint = "get_FAM_parameter_address_by_index")]
        public static extern bool get_FAM_parameter_address_by_index(IntPtr pIFamily, ref ushort out_parameter_address, int index);
        [DllImport(wrapperPath, EntryPoint = "know_FAM_a_parameter")]
        public static extern bool know_FAM_a_parameter(IntPtr pIFamily, ushort parameter_address);

        // Interface IApplicativeFunction Management
        [DllImport(wrapperPath, EntryPoint = "get_name")]
        public static extern IntPtr get_name(IntPtr pIAppFct);
        /// <summary>
        /// get_name above returns a native pointer rather than a string, so the caller has to
        /// convert it.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_APF_identifier")]
        public static extern ushort get_APF_identifier(IntPtr pIAppFct);
        [DllImport(wrapperPath, EntryPoint = "get_APF_number_of_parameters")]
        public static extern int get_APF_number_of_parameters(IntPtr pIAppFct);
        [DllImport(wrapperPath, EntryPoint = "get_APF_parameter_address_by_index")]
        public static extern bool get_APF_parameter_address_by_index(IntPtr pIAppFct, ref ushort out_parameter_address, int index);
        [DllImport(wrapperPath, EntryPoint = "know_APF_a_parameter")]
        public static extern bool know_APF_a_parameter(IntPtr pIAppFct, ushort parameter_address);

        //Interface IDicoBlock Management
        [DllImport(wrapperPath, EntryPoint = "get_DB_evolution_index")]
        public static extern byte get_DB_evolution_index(IntPtr pIDicoBlock);
        /// <summary>
        /// A block reports its parameter count as a byte and its first logical address as a ushort.
        /// </summary>
        [DllImport(wrapperPath, EntryPoint = "get_DB_number_of_parameters")]
        public static extern byte get_DB_number_of_parameters(IntPtr pIDicoBlock);
        [DllImport(wrapperPath, EntryPoint = "get_first_parameter_logical_address")]
        public static extern ushort get_first_parameter_logical_address(IntPtr pIDicoBlock);
    }
}
