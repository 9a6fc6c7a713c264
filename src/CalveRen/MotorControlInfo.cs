/*
 * Defines the string keys exchanged between client and server: one ValueChange key and one
 * Update...Value key per code. It also defines a record for a single parameter, holding its code,
 * id, label, text value with text limits and unit, and a read-only flag. The keys are plain
 * strings matched exactly, and the record has no logic of its own. Because the class is
 * Serializable and uses auto-properties, both sides need the same member names and types for an
 * instance to pass between them.
 */
using System;

namespace CalveRen
{
    /// <summary>
    /// Contract class between SketchView(Client) and Shell(Server)
    /// </summary>
    [Serializable]
    public class MotorControlInfo
    {
        #region Constants

        /// <summary>
        /// Each code has a pair of keys: one for a value change and one for an update.
        /// </summary>
        public const string MCCTTValueChange = "MCCTTValueChange";
        /// <summary>
        /// Each value equals its constant's name, so a key seen in a message shows which constant
        /// produced it.
        /// </summary>
        public const string UpdateMCCTTValue = "UpdateMCCTTValue";
        /// <summary>
        /// The numbered codes U1 to U5 and F1 to F5 each have their own two keys; there is no
        /// indexed key, so adding a number means adding a new pair.
        /// </summary>
        public const string MCU1ValueChange = "MCU1ValueChange";
        public const string UpdateMCU1Value = "UpdateMCU1Value";
        public const string MCU2ValueChange = "MCU2ValueChange";
        public const string UpdateMCU2Value = "UpdateMCU2Value";
        public const string MCU3ValueChange = "MCU3ValueChange";
        public const string UpdateMCU3Value = "UpdateMCU3Value";
        public const string MCU4ValueChange = "MCU4ValueChange";
        public const string UpdateMCU4Value = "UpdateMCU4Value";
        public const string MCU5ValueChange = "MCU5ValueChange";
        public const string UpdateMCU5Value = "UpdateMCU5Value";
        public const string MCF1ValueChange = "MCF1ValueChange";
        public const string UpdateMCF1Value = "UpdateMCF1Value";
        public const string MCF2ValueChange = "MCF2ValueChange";
        public const string UpdateMCF2Value = "UpdateMCF2Value";
        public const string MCF3ValueChange = "MCF3ValueChange";
        public const string UpdateMCF3Value = "UpdateMCF3Value";
        public const string MCF4ValueChange = "MCF4ValueChange";
        public const string UpdateMCF4Value = "UpdateMCF4Value";
        public const string MCF5ValueChange = "MCF5ValueChange";
        public const string UpdateMCF5Value = "UpdateMCF5Value";
        /// <summary>
        /// These are const strings, so their values are copied into every assembly that uses them
        /// when that assembly is built; a changed value reaches a caller only once that caller is
        /// rebuilt too.
        /// </summary>
        public const string MCBFRValueChange = "MCBFRValueChange";
        public const string UpdateMCBFRValue = "UpdateMCBFRValue";
        public const string MCNPRValueChange = "MCNPRValueChange";
        public const string UpdateMCNPRValue = "UpdateMCNPRValue";
        public const string MCUNSValueChange = "MCUNSValueChange";
        public const string UpdateMCUNSValue = "UpdateMCUNSValue";
        public const string MCNCRValueChange = "MCNCRValueChange";
        /// <summary>
        /// This update key has its own text, separate from MCNCRValueChange, so the two messages
        /// can be told apart by their string.
        /// </summary>
        public const string UpdateMCNCRValue = "UpdateMCNCRValue";
        /// <summary>
        /// MCFRS and MCFRSS below are different codes with different keys; a prefix match on MCFRS
        /// would catch both.
        /// </summary>
        public const string MCFRSValueChange = "MCFRSValueChange";
        public const string UpdateMCFRSValue = "UpdateMCFRSValue";
        public const string MCTUNValueChange = "MCTUNValueChange";
        public const string UpdateMCTUNValue = "UpdateMCTUNValue";
        /// <summary>
        /// Every pair is built the same way. Example: the code NSP gives MCNSPValueChange and
        /// UpdateMCNSPValue.
        /// </summary>
        public const string MCNSPValueChange = "MCNSPValueChange";
        public const string UpdateMCNSPValue = "UpdateMCNSPValue";
        public const string MCTFRValueChange = "MCTFRValueChange";
        public const string UpdateMCTFRValue = "UpdateMCTFRValue";
        public const string MCAUTValueChange = "MCAUTValueChange";
        public const string UpdateMCAUTValue = "UpdateMCAUTValue";
        public const string MCPHRValueChange = "MCPHRValueChange";
        public const string UpdateMCPHRValue = "UpdateMCPHRValue";
        /// <summary>
        /// The forms ending in S, such as NCRS and NSPS, are separate keys from NCR and NSP.
        /// </summary>
        public const string MCNCRSValueChange = "MCNCRSValueChange";
        public const string UpdateMCNCRSValue = "UpdateMCNCRSValue";
        public const string MCNSPSValueChange = "MCNSPSValueChange";
        public const string UpdateMCNSPSValue = "UpdateMCNSPSValue";
        /// <summary>
        /// PPNS here and PPN further down are likewise separate pairs.
        /// </summary>
        public const string MCPPNSValueChange = "MCPPNSValueChange";
        public const string UpdateMCPPNSValue = "UpdateMCPPNSValue";
        public const string MCPHSValueChange = "MCPHSValueChange";
        public const string UpdateMCPHSValue = "UpdateMCPHSValue";
        public const string MCLDSValueChange = "MCLDSValueChange";
        public const string UpdateMCLDSValue = "UpdateMCLDSValue";
        public const string MCLQSValueChange = "MCLQSValueChange";
        public const string UpdateMCLQSValue = "UpdateMCLQSValue";
        public const string MCRSASValueChange = "MCRSASValueChange";
        public const string UpdateMCRSASValue = "UpdateMCRSASValue";
        public const string MCFRSSValueChange = "MCFRSSValueChange";
        public const string UpdateMCFRSSValue = "UpdateMCFRSSValue";
        public const string MCUFRValueChange = "MCUFRValueChange";
        public const string UpdateMCUFRValue = "UpdateMCUFRValue";
        public const string MCRSMValueChange = "MCRSMValueChange";
        public const string UpdateMCRSMValue = "UpdateMCRSMValue";
        public const string MCLFMValueChange = "MCLFMValueChange";
        public const string UpdateMCLFMValue = "UpdateMCLFMValue";
        public const string MCNSLValueChange = "MCNSLValueChange";
        public const string UpdateMCNSLValue = "UpdateMCNSLValue";
        /// <summary>
        /// RSA and RSAS, like LFA and LFM or IDA and IDM, differ only in their last letters, so
        /// they must be kept apart when a key is added or matched.
        /// </summary>
        public const string MCRSAValueChange = "MCRSAValueChange";
        public const string UpdateMCRSAValue = "UpdateMCRSAValue";
        public const string MCLFAValueChange = "MCLFAValueChange";
        public const string UpdateMCLFAValue = "UpdateMCLFAValue";
        public const string MCSLPValueChange = "MCSLPValueChange";
        public const string UpdateMCSLPValue = "UpdateMCSLPValue";
        public const string MCIDMValueChange = "MCIDMValueChange";
        public const string UpdateMCIDMValue = "UpdateMCIDMValue";
        /// <summary>
        /// The order of the list has no effect; keys are compared as whole strings.
        /// </summary>
        public const string MCTRMValueChange = "MCTRMValueChange";
        public const string UpdateMCTRMValue = "UpdateMCTRMValue";
        public const string MCPPNValueChange = "MCPPNValueChange";
        public const string UpdateMCPPNValue = "UpdateMCPPNValue";
        public const string MCIDAValueChange = "MCIDAValueChange";
        public const string UpdateMCIDAValue = "UpdateMCIDAValue";
        public const string MCTRAValueChange = "MCTRAValueChange";
        public const string UpdateMCTRAValue = "UpdateMCTRAValue";
        /// <summary>
        /// Matched by exact string, like the keys above.
        /// </summary>
        public const string LoadMotorControlConfiguration = "LoadMotorControlConfiguration";


        #endregion

        #region "Public Fields"
        /// <summary>
        /// All members are null or false until set. Value, MinValue and MaxValue are text, so any
        /// check must parse them first.
        /// </summary>
        public string Code
        {
            get;
            set;
        }
        /// <summary>
        /// Id is kept apart from Code; nothing here links them or checks that either is set.
        /// </summary>
        public string Id
        {
            get;
            set;
        }
        /// <summary>
        /// Text only; no length or content rule is applied here.
        /// </summary>
        public string LongLabel
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        /// <summary>
        /// False by default, so the value can be edited unless this is set.
        /// </summary>
        public bool ReadOnly
        {
            get;
            set;
        }
        /// <summary>
        /// Neither limit is compared with Value in this class, so a holder can store a Value
        /// outside them or a MinValue above MaxValue.
        /// </summary>
        public string MinValue
        {
            get;
            set;
        }
        public string MaxValue
        {
            get;
            set;
        }
        /// <summary>
        /// The unit is carried as text beside the value; no conversion is done here.
        /// </summary>
        public string UnitValue
        {
            get;
            set;
        }
        #endregion
    }
}
