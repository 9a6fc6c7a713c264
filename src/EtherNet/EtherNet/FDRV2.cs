/*
 * Overrides the FDR section's synchronization-mode handling so that the boolean mode parameter
 * maps onto bits 2 and 3 of the configuration-control BitArray.
 */
using ParametersManager.Valorizations.Model;
using System.Collections;
using ParametersManager.Valorizations.Parameters;
using ParametersManager.Valorizations.Attributes;

namespace EtherNet.EtherNet
{
    public class FDRV2 : FDR
    {
        public FDRV2(IModel deviceParametersModel, EtherNetConfConstants etherNetConfConstants, AdvancedBoardType advancedBoardType)
            : base(deviceParametersModel, etherNetConfConstants, advancedBoardType)
        {

        }


        /// <summary>
        /// Acts only when bit 3 is clear: bit 2 set gives true and bit 2 clear gives false. With
        /// bit 3 set, the attribute keeps its current value. The non-short-circuit &amp; gives the
        /// same result as &amp;&amp; on these booleans.
        /// </summary>
        protected override void DecodeSynchronizationMode(IParameter synchroModeParameter, ref BitArray confControlBitArray)
        {
            ushort bit2Position = 2;
            ushort bit3Position = 3;
            if (synchroModeParameter != null)
            {
                IExtendedAttribute currentSynchroAttribute = synchroModeParameter.GetAttribute("Value");
                if (currentSynchroAttribute != null)
                {
                    bool bit2Value = confControlBitArray[bit2Position];
                    bool bit3Value = confControlBitArray[bit3Position];

                    if ((!bit3Value) & bit2Value)
                    {
                        currentSynchroAttribute.ChangeFrom(this, true, true);
                    }
                    else if ((!bit3Value) && (!bit2Value))
                    {
                        currentSynchroAttribute.ChangeFrom(this, false, true);
                    }
                }
            }
        }


        /// <summary>
        /// Sets bit 2 to the mode and always clears bit 3, so true becomes 01 and false 00 in bits
        /// 3..2. These are the two patterns DecodeSynchronizationMode recognises, and the other
        /// bits of the array are left alone.
        /// </summary>
        protected override void EncodeSynchrnizationMode(IParameter synchroModeParameter, ref BitArray confControlBitArray)
        {
            ushort bit2Position = 2;
            ushort bit3Position = 3;
            if (synchroModeParameter != null)
            {
                IExtendedAttribute currentSynchroAttribute = synchroModeParameter.GetAttribute("Value");
                if (currentSynchroAttribute != null)
                {
                    bool bit2Value = false;
                    bool bit3Value = false;
                    if (currentSynchroAttribute.AsBoolean() == true)
                    {
                        bit2Value = true;
                        bit3Value = false;
                    }
                    else
                    {
                        bit2Value = false;
                        bit3Value = false;
                    }

                    confControlBitArray[bit2Position] = bit2Value;
                    confControlBitArray[bit3Position] = bit3Value;

                }
            }
        }

    }

}
