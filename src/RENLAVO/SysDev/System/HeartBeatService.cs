/*
 * Loop service that checks the communication link every 500 ms by calling the HeartBeat
 * communication service, with up to three tries per step. If each try returns null and no stop was
 * requested, it closes the session, sets the protocol timeout flag and stops itself.
 */
using ArchitectureLayer.Services;
using ParametersManager.Valorizations.Attributes;

namespace RENLAVO.SysDev.System
{
    [ArchitectureLayer.Architecture.Attributes.DefaultServiceAttribute(true)]
    public class HeartBeatService : AsynchronousServiceLoop
    {
        public const string _SERVICE_ID = "DTSHeartBeat";
        private const int WaitTime = 500;
        protected readonly RENLAVO.SysDev.Architecture.SystemDeviceBrick m_systemDevice = null;
        private bool firstTime = true;
        public HeartBeatService(IServiceOwner serviceOwner)
            : base(_SERVICE_ID, serviceOwner)
        {
            m_systemDevice = serviceOwner as RENLAVO.SysDev.Architecture.SystemDeviceBrick;
        }

        protected override void DoOneStep()
        {
            // Retry budget per step: a null answer is retried, so three null answers in a row are
            // needed before the link counts as timed out.
            int nbTry = 3;
            object[] result = null;

            if (firstTime)
            {
                firstTime = false;
            }

            do
            {
                // A stop request ends the retries early, and the timeout handling below is then
                // skipped too.
                if (StopRequired())
                    break;

                result = m_systemDevice.protocolsManager.ExecuteCommunicationService("HeartBeat", new object[] {  });
                nbTry--;


            } while (result == null && nbTry > 0);

            if (result == null)
            {
                if (!StopRequired())
                {
                    // close session manually when timeout as dtm protocol thinks that the session is still open.
                    m_systemDevice.protocolsManager.ExecuteCommunicationService("CloseSession", new object[]{});

                    // force the timeout flag
                    m_systemDevice.ProtocolsManager.SetTimeoutFlag(true);

                    //Timed-out requests need to trigger the stop of the heartbeat.
                    Stop();
                }
            }
            else if (result.Length == 1 && result[0] is bool)
            {
                bool bSuccess = (bool)result[0];
            }


        }
        public override bool BeforeRun(params object[] arguments)
        {
            // Sets the loop period before the first step runs.
            ChangeWaitTime(WaitTime);
            return true;
        }

        public override object[] AfterRun(bool interupted, params object[] arguments)
        {
            return new object[] { };

        }
    }
}
