/*
 * Generic writer contract: writes T2 arguments to a drive, returning T1, and tracks pending
 * messages.
 */
using System.Collections.Generic;

namespace BelroRa.Write
{
    public interface IAysncWriter<T1, T2>
    {
        T1 WriteParametersToDrive(T2 args);

        void WritePendingParameters();

        int PendingWriteMessageCount { get; }

        List<T2> GetPendingMessages(); 

        void Close();
    }
}
