/*
 * Two implementations of IBackgroundWorker. WarpBackgroundWorker forwards each interface member
 * explicitly to the framework BackgroundWorker, and its Abort only requests cancellation.
 * AbortableBackgroundWorker runs DoWork on its own background thread. It posts progress and
 * completion through an AsyncOperation created in RunWorkerAsync, so those handlers run on the
 * caller's synchronization context. Its Abort can end the thread by force. RunWorkerAsync must
 * come before ReportProgress, because the AsyncOperation is created there.
 */
using System;
using System.Threading;
using System.ComponentModel;

namespace TorvoVo.Utility
{
    public class WarpBackgroundWorker : System.ComponentModel.BackgroundWorker, IBackgroundWorker
    {
        /// <summary>
        /// Only a request. DoWork must poll CancellationPending, and the base class throws
        /// InvalidOperationException here unless WorkerSupportsCancellation is true.
        /// </summary>
        public void Abort()
        {
            CancelAsync();
        }

        #region IBackgroundWorker 成员

        /// <summary>
        /// The explicit interface events attach to the base class events, so subscribers added
        /// through either route are raised together.
        /// </summary>
        event DoWorkEventHandler IBackgroundWorker.DoWork
        {
            add { this.DoWork += value; }
            remove { this.DoWork -= value; }
        }
        event RunWorkerCompletedEventHandler IBackgroundWorker.RunWorkerCompleted
        {
            add { this.RunWorkerCompleted += value; }
            remove { this.RunWorkerCompleted -= value; }
        }

        event ProgressChangedEventHandler IBackgroundWorker.ProgressChanged
        {
            add { this.ProgressChanged += value; }
            remove { this.ProgressChanged -= value; }
        }

        void IBackgroundWorker.RunWorkerAsync()
        {
            base.RunWorkerAsync();
        }

        void IBackgroundWorker.RunWorkerAsync(object args)
        {
            base.RunWorkerAsync(args);
        }

        void IBackgroundWorker.CancelAsync()
        {
            base.CancelAsync();
        }

        bool IBackgroundWorker.CancellationPending
        {
            get { return base.CancellationPending; }
        }

        bool IBackgroundWorker.IsBusy
        {
            get { return base.IsBusy; }
        }

        /// <summary>
        /// The base class throws InvalidOperationException unless WorkerReportsProgress is true.
        /// </summary>
        void IBackgroundWorker.ReportProgress(int precent)
        {
            base.ReportProgress(precent);
        }
        void IBackgroundWorker.ReportProgress(int precent, object userstate)
        {
            base.ReportProgress(precent, userstate);
        }
        #endregion
    }

    public class AbortableBackgroundWorker : Component, IBackgroundWorker
    {
        /// <summary>
        /// Shared between the calling thread and the worker thread. They are set in RunWorkerAsync
        /// and read by RunDowork, CancellationPending and the Post calls.
        /// </summary>
        private Thread mThread;
        private bool mIsBusy;
        private AsyncOperation mAsyncOperation;
        private DoWorkEventArgs mArgs;

        public event DoWorkEventHandler DoWork;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// False before the first run. It becomes true through CancelAsync or when a DoWork handler
        /// sets e.Cancel itself.
        /// </summary>
        public bool CancellationPending
        {
            get
            {
                return this.mArgs != null && this.mArgs.Cancel;
            }
        }

        public bool IsBusy
        {
            get
            {
                return this.mIsBusy;
            }
        }

        public void RunWorkerAsync()
        {
            this.RunWorkerAsync(null);
        }
        public void RunWorkerAsync(object args)
        {
            // Created on the calling thread, so later Posts return to that thread's
            // synchronization context, for example the UI thread of a form.
            this.mAsyncOperation = AsyncOperationManager.CreateOperation(null);
            this.mThread = new Thread(new ParameterizedThreadStart(this.RunDowork));
            this.mThread.IsBackground = true;
            this.mArgs = new DoWorkEventArgs(args);
            this.mIsBusy = true;
            this.mThread.Start(this.mArgs);
        }
        public void CancelAsync()
        {
            if (this.mArgs != null)
            {
                // Sets only the flag. The work keeps running until DoWork checks
                // CancellationPending, and before any run this does nothing.
                this.mArgs.Cancel = true;
            }
        }
        /// <summary>
        /// Does nothing if no thread has started or it has finished. The finally clears IsBusy even
        /// if Abort throws.
        /// </summary>
        public void Abort()
        {
            if (this.mThread != null && this.mThread.IsAlive)
            {
                try
                {
                    this.mThread.Abort();
                }
                finally
                {
                    this.mIsBusy = false;
                }
            }
        }

        public void ReportProgress(int precent)
        {
            this.ReportProgress(precent, null);
        }
        public void ReportProgress(int precent, object userstate)
        {
            ProgressChangedEventArgs args = new ProgressChangedEventArgs(precent, userstate);

            // Queues the handler on the starting context and returns at once. The percentage is
            // passed through unchecked.
            this.mAsyncOperation.Post(new SendOrPostCallback(this.RunReportProgress), args);

        }

        /// <summary>
        /// 新线程执行工作
        /// </summary>
        /// <param name="args"></param>
        private void RunDowork(object args)
        {
            Exception exception = null;
            DoWorkEventArgs e = (DoWorkEventArgs)args;

            this.mArgs = e;
            this.mIsBusy = true;

            // Any exception from DoWork, including a ThreadAbortException caused by Abort, is
            // captured here, and the finally still posts completion with it as Error.
            try
            {
                this.DoWork.Invoke(this, e);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                // IsBusy is cleared before posting, so it already reads false inside
                // RunWorkerCompleted. Reading Result there throws when Error is set or Cancelled
                // is true.
                RunWorkerCompletedEventArgs completeevent = new RunWorkerCompletedEventArgs(e.Result, exception, e.Cancel);
                this.mIsBusy = false;
                this.mAsyncOperation.Post(new SendOrPostCallback(this.RunReportFinish), completeevent);
            }


        }
        /// <summary>
        /// 报告进度
        /// </summary>
        /// <param name="args"></param>
        private void RunReportProgress(object args)
        {
            ProgressChangedEventArgs e = args as ProgressChangedEventArgs;
            // The null check lets progress be reported with no subscribers.
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged.Invoke(this, e);
            }
        }

        private void RunReportFinish(object args)
        {
            RunWorkerCompletedEventArgs e = args as RunWorkerCompletedEventArgs;

            if (this.RunWorkerCompleted != null)
            {
                this.RunWorkerCompleted.Invoke(this, e);
            }
        }
    }
}
