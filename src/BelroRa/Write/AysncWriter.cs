/*
 * Queues parameter batches and writes them to a drive from a timer while direct writing is
 * blocked. Callers enqueue through WriteParametersToDrive, which starts the timer and raises both
 * status callbacks when the timer is idle. Each tick asks the can-write callback, stops the timer,
 * merges the queued batches into one list and hands it to the write callback. A write callback
 * that enqueues again restarts the cycle. WritePendingParameters drains the queue on the calling
 * thread for up to 3.5 seconds, then Close discards what remains.
 */
using System;
using System.Collections.Generic;
using ParametersManager.Valorizations.Parameters;
using System.Timers;

namespace BelroRa.Write
{
    public class AysncWriter<T1, T2> :IAysncWriter<T1,T2>
         where T2 : class where T1 : class
    {
        /// <summary>
        /// Timer period in milliseconds; the timer keeps firing at this period until it is
        /// disabled.
        /// </summary>
        private const int TimerInterval = 1200;
        private readonly Func<T2, T2, bool> WriteParametersCallBack;
        private readonly Func<bool> CanWriteParameterToDrive;
        private readonly Action<bool> StatusBarUpdateCallBack;
        private readonly Action<bool> ConnectionStatusChangedCallBack;
        private readonly object thisLock ;
        private Queue<T2> messageQuee;
        private System.Timers.Timer timer;
        /// <summary>
        /// Limit for WritePendingParameters, measured from startTime; for example, a loop still
        /// running 3.6 seconds after it started stops.
        /// </summary>
        private const double TimeOutSeconds = 3.5;
        private DateTime startTime;

        public AysncWriter(Func<T2, T2, bool> writeParameters,
            Func<bool> canWriteParameter,
            Action<bool> statusBarUpdate,
            Action<bool> connectionStatusChanged)
        {
            this.WriteParametersCallBack = writeParameters;
            this.CanWriteParameterToDrive = canWriteParameter;
            this.StatusBarUpdateCallBack = statusBarUpdate;
            this.ConnectionStatusChangedCallBack = connectionStatusChanged;
            this.thisLock = new object();
            this.messageQuee = new Queue<T2>();
            InitializeTimer();
        }

        public int PendingWriteMessageCount 
        {
            get
            {
                return this.messageQuee.Count;
            }
        }
  
        /// <summary>
        /// The lock guards only the enqueue, and the timer check after it is not locked. The result
        /// is a two-element array of true and null, passed through as T1, whatever later happens to
        /// the queued batch.
        /// </summary>
        public T1 WriteParametersToDrive(T2 args)
        {
            lock (this.thisLock)
            {
                messageQuee.Enqueue(args);
            }
            if (!timer.Enabled)
            {
                SetAsyncWriterStatus();
            }
            return new object[] {true,null} as T1;

        }

        /// <summary>
        /// Each pass writes only if the can-write callback allows it, so while the drive stays
        /// blocked the loop keeps retrying until the timeout, and Close then discards anything
        /// left.
        /// </summary>
        public void WritePendingParameters()
        {
            this.startTime = DateTime.Now;
            while (messageQuee.Count > 0 && !IsTimeOut)
            {
                WriteParameters();
            }
            Close();
        }

        public List<T2> GetPendingMessages()
        {
            var messages = new List<T2>();
            lock (this.thisLock)
            {
                if (this.messageQuee.Count > 0)
                {
                    messages.AddRange(this.messageQuee.ToArray());
                }
            }
            return messages;
        }

        #region Helper Methods

        private void Timer_Tick(object sender, EventArgs e)
        {
            WriteParameters();
        }

        /// <summary>
        /// The timer is stopped before the queue is drained. Queued items that are not
        /// List&lt;IParameter&gt; are dropped, and an empty merge skips the callback. The failure
        /// list passed in is new and empty, so failures matter only through what the callback does
        /// with them.
        /// </summary>
        private void WriteParameters()
        {
            if (CanWriteParameterToDrive())
            {
                SetAsyncWriterStatus(false);

                var parameters = new List<IParameter>();
                lock (this.thisLock)
                {
                    if (messageQuee.Count > 0)
                    {
                        while (messageQuee.Count > 0)
                        {
                            var CMIWriteParameters = messageQuee.Dequeue() as List<IParameter>;
                            if (CMIWriteParameters != null)
                            {
                                parameters.AddRange(CMIWriteParameters);
                            }
                        }
                    }
                }
                if (parameters.Count > 0)
                {
                    var parametersFailedToWrite = new List<IParameter>();
                    WriteParametersCallBack(parameters as T2, parametersFailedToWrite as T2);
                }
            }
        }

        /// <summary>
        /// Order is connection callback, then timer, then status bar callback, so the connection
        /// subscriber is in place before the first tick.
        /// </summary>
        private void SetAsyncWriterStatus(bool activeFlag = true)
        {
            ConnectionStatusChangedCallBack(activeFlag); 
            timer.Enabled = activeFlag;
            StatusBarUpdateCallBack(activeFlag);
        }

        private bool IsTimeOut
        {
             get
             {
                var diff = DateTime.Now - startTime;
                return diff.TotalSeconds > TimeOutSeconds;
             }
        }

        private void InitializeTimer()
        {
            timer = new System.Timers.Timer();
            timer.Elapsed += new ElapsedEventHandler(Timer_Tick);
            timer.Interval = TimerInterval;
        }

        public void Close() 
        {
            SetAsyncWriterStatus(false);
            lock (this.thisLock)
            {
                this.messageQuee.Clear();
            }
        }
        #endregion Helper Methods
    }
}
