/*
 * Supplies the product side of the drive-presence loop. The base service calls GetDriveIdentifier
 * when the loop starts and again every GetCheckInterval() milliseconds, and it raises the timeout
 * flag and stops the loop when it gets null or a different value. GetDriveIdentifier reads one
 * object through the "ReadObjects" communication service, retrying a bounded number of times, and
 * decodes the bytes as ASCII. DoOneStep runs after each identifier check and stops the loop once
 * the protocol manager already reports a timeout.
 */
using ArchitectureLayer.Architecture.Attributes;
using ArchitectureLayer.Services;
using RENLAVO.SysDev.Architecture;
using RENLAVO.SysDev.System;
using ProtocolsManager.Services;

namespace BriraTix.Connect
{
    [DefaultService(false)]
    class LanratraCheckForDrivePresenceService : CheckForDrivePresenceService
    {
        #region contantes

        /// <summary>
        /// Two seconds between identity reads; the base loop uses this as its wait time.
        /// </summary>
        private const int checkInterval = 2000;
        private const string readObjectsActionID = "ReadObjects";
        /// <summary>
        /// Positions in the two-entry answer of "ReadObjects": entry 0 must be a bool status and
        /// entry 1 the ReadObjectResult array.
        /// </summary>
        private const ushort statusIndex = 0;
        private const ushort resultIndex = 1;
        /// <summary>
        /// Object id 1 is the only object requested, so its result is expected at index 0 of the
        /// result array.
        /// </summary>
        private const ushort productCodeId = 1;
        private const ushort productCodeIndex = 0;

        private const int expectedResultLength=1;

        /// <summary>
        /// At most three read attempts per identifier request.
        /// </summary>
        private const int retryCount = 3;

        public override int GetCheckInterval()
        {
            return checkInterval;
        }

        #endregion contantes

        #region attributes
        /// <summary>
        /// Argument list sent to "ReadObjects"; with one id, exactly one result is expected back.
        /// </summary>
        private readonly object[] identityobjectIds = new object[]{productCodeId};

        private string produtReference=string.Empty;
        #endregion attributes

        #region constructor

        public LanratraCheckForDrivePresenceService(IServiceOwner serviceOwner):base(serviceOwner)
        {

        }

        #endregion constructor
        #region specific method

        public override string GetDriveIdentifier()
        {
            // Reset first, so a call that reads nothing returns null rather than the reference
            // from a previous call.
            produtReference = null;

            #region verify that we are not in timeout, so the communication is not yet done
            if (m_systemDevice != null)
            {
                int retry = 0;
                // Each pass counts as one attempt, whether the answer had the wrong shape or held
                // no bytes; a successful read leaves through the break below.
                while(retry < retryCount)
                {
                    // Checked before every attempt, so no read is sent once the link is flagged as
                    // timed out.
                    if(this.m_systemDevice.ProtocolManager.IsInTimeout())
                        break;

                    object[] result = this.m_systemDevice.ProtocolsManager.ExecuteCommunicationService(readObjectsActionID,
                                                                                                            identityobjectIds);
                    if (result != null && result.Length == 2 &&
                        result[statusIndex] is bool)
                    {
                        DriveTransportServices.DriveTransportTypes.ReadObjectResult[] readReferenceResult = result[resultIndex] as DriveTransportServices.DriveTransportTypes.ReadObjectResult[];
                        if (readReferenceResult != null
                            && readReferenceResult.Length == expectedResultLength
                            && readReferenceResult[productCodeIndex].value != null
                            && readReferenceResult[productCodeIndex].value.Length > 0)
                        {
                            // Example: a value of bytes 0x41 0x42 0x43 decodes to "ABC", which the
                            // base loop compares with the string read at start.
                            string productReference = System.Text.Encoding.ASCII.GetString(readReferenceResult[productCodeIndex].value);
                            produtReference = productReference;
                            //Get product reference successfully.
                            if (!string.IsNullOrEmpty(produtReference))
                            {
                                break;
                            }
                        }
                        retry++;


                    }
                    else
                    {
                        retry++;
                    }

                }
            }

            #endregion verify that we are not in timeout, so the communication is not yet done
            // Null here means there was no device, a timeout, or three failed reads; on a check,
            // the base loop then sets the timeout flag and stops.
            return (produtReference);
           }

        /// <summary>
        /// Called by the base loop after each identifier check, so a link already timed out is not
        /// polled again.
        /// </summary>
        protected override void DoOneStep()
        {
            #region no retry if timeout
            if (this.m_systemDevice.ProtocolManager != null)
            {
                if (this.m_systemDevice.ProtocolManager.IsInTimeout())
                {
                    this.Stop();
                }
            }
            #endregion no retry if timeout
        }
        #endregion specific method


        }
}
