namespace DriveTransportServices.DriveTransportTypes
{
  /// <summary>
  /// Parameter data type. In a ReadParamsNonCons response it is the low nibble of each entry and
  /// sets the value size (DINT 4 bytes; UINT, BIT_STRING and DATA_STRING 2 bytes); in a
  /// GetParamDesc response it is the high nibble of the type byte. WriteParamsNonCons always sends
  /// 16 bits whatever the type, so the write-side names only need to say what the caller means.
  /// The callers spell the same type many ways; each spelling is a member with that type's value.
  /// </summary>
  public enum eType : byte
  {
    Undefined = 0x0,

    /// <summary>16-bit unsigned register.</summary>
    UINT = 0x1,
    UINT16 = 0x1,
    uint16 = 0x1,
    uint16Type = 0x1,
    TYPE_UINT16 = 0x1,
    _T_UINT16 = 0x1,
    PRM_UINT16 = 0x1,
    UINT_16_INTEL = 0x1,
    e_UNSIGNED16 = 0x1,
    eCU16 = 0x1,
    eReg16 = 0x1,
    eValue16 = 0x1,
    Integer = 0x1,
    PN0 = 0x1,
    PN1 = 0x1,
    /// <summary>Boolean held in a 16-bit register.</summary>
    eCBOOL = 0x1,
    /// <summary>Plain register value, command word or RAM value: written as one 16-bit register.</summary>
    VALUE = 0x1,
    eCommand = 0x1,
    eRAM = 0x1,
    WRITE_PARAM = 0x1,
    TYPE_WRITE = 0x1,
    TYPE_NON_CONS_WRITE = 0x1,
    EXEC_ACTION = 0x1,

    /// <summary>32-bit value (two registers, high word first).</summary>
    DINT = 0x2,
    INT32 = 0x2,
    UINT32 = 0x2,
    eUINT32 = 0x2,
    dtsUint32 = 0x2,
    _Long = 0x2,
    eReg32 = 0x2,
    eValue32 = 0x2,
    Int32Signed_S = 0x2,
    TR = 0x2,
    STR = 0x2,

    /// <summary>Enumerated value (16 bits) with a bitmap of the allowed values in its description.</summary>
    BIT_STRING = 0x3,

    /// <summary>16-bit value with unit and decimal point in its description.</summary>
    DATA_STRING = 0x4,

    /// <summary>8-bit values, sent in a 16-bit register.</summary>
    Int8Unsigned = 0x5,
    Byte = 0x5,
    Int8Signed = 0x6,

    /// <summary>16-bit signed register.</summary>
    Int16Signed = 0x7,
    PRM_INT16 = 0x7,
    eINT16 = 0x7
  }
}
