/*
 * Two interchangeable implementations of IBackgroundWorker. WarpBackgroundWorker forwards every
 * interface member to the framework BackgroundWorker, so cancellation is only cooperative.
 * AbortableBackgroundWorker runs DoWork on its own background thread. It posts ProgressChanged and
 * RunWorkerCompleted through an AsyncOperation captured in RunWorkerAsync, so they run on the
 * caller's synchronization context, which is the UI thread when started from one. Its Abort can
 * end the thread even when DoWork never checks for cancellation.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace TorvoVo.Utils
{
    public class WarpBackgroundWorker : BackgroundWorker, IBackgroundWorker
    {
        /// <summary>
        /// Only requests cancellation, and BackgroundWorker refuses that with
        /// InvalidOperationException unless WorkerSupportsCancellation is true; DoWork has to poll
        /// CancellationPending to stop.
        /// </summary>
        public void Abort()
        {
            CancelAsync();
        }

        /// <summary>
        /// The explicit interface events forward to the base events, so a handler attached through
        /// IBackgroundWorker is the one that BackgroundWorker raises.
        /// </summary>
        event DoWorkEventHandler IBackgroundWorker.DoWork
        {
            add { DoWork += value; }
            remove { DoWork -= value; }
        }

        event RunWorkerCompletedEventHandler IBackgroundWorker.RunWorkerCompleted
        {
            add { RunWorkerCompleted += value; }
            remove { RunWorkerCompleted -= value; }
        }

        event ProgressChangedEventHandler IBackgroundWorker.ProgressChanged
        {
            add { ProgressChanged += value; }
            remove { ProgressChanged -= value; }
        }

        void IBackgroundWorker.RunWorkerAsync()
        {
            RunWorkerAsync();
        }

        void IBackgroundWorker.RunWorkerAsync(object args)
        {
            RunWorkerAsync(args);
        }

        void IBackgroundWorker.CancelAsync()
        {
            CancelAsync();
        }

        bool IBackgroundWorker.CancellationPending
        {
            get { return CancellationPending; }
        }

        bool IBackgroundWorker.IsBusy
        {
            get { return IsBusy; }
        }

        void IBackgroundWorker.ReportProgress(int precent)
        {
            // BackgroundWorker throws InvalidOperationException here unless WorkerReportsProgress
            // is true.
            ReportProgress(precent);
        }

        void IBackgroundWorker.ReportProgress(int precent, object userstate)
        {
            ReportProgress(precent, userstate);
        }
    }

    /// <summary>
    /// Owns a plain Thread instead of a pooled one, so Abort can stop it. It has no
    /// WorkerSupportsCancellation or WorkerReportsProgress switch, and progress is always posted.
    /// </summary>
    public class AbortableBackgroundWorker : System.ComponentModel.Component, IBackgroundWorker
    {

        // mThread is the thread which runs the asynchronous operation
        private Thread mThread;

        // True when operation is running
        private bool mIsBusy;

        // Reports the result of an asynchronous operation.
        private AsyncOperation mAsyncOperation;

        // Provides data for the DoWork event.
        private DoWorkEventArgs mArgs;

        // DoWork run in mThread when RunWorkerAsync is called
        public event DoWorkEventHandler DoWork;

        // Runs when the background operation finishes
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        //Progres Chanaged 
        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Indicates whether this instance of the BackgroundWorker has been requested to stop its operation.
        /// </summary>
        public bool CancellationPending
        {
            // CancelAsync and this getter share the DoWorkEventArgs stored by RunWorkerAsync, so a
            // Cancel set from outside is what DoWork sees as e.Cancel and becomes Cancelled in the
            // completion args.
            get { return mArgs.Cancel; }
        }

        /// <summary>
        /// True whenever an operation is running.
        /// </summary>
        public bool IsBusy
        {
            get { return mIsBusy; }
        }

        #region Run/Cancel/Abort Methods

        /// <summary>
        /// Runs the DoWork method in a background thread
        /// using a null paramter.
        /// </summary>
        public void RunWorkerAsync()
        {
            RunWorkerAsync(null);
        }
        /// <summary>
        /// Runs the DoWork method in a background thread.
        /// DoWork can read the value of the args argument
        /// through the DoWork Event parameter.
        /// </summary>
        public void RunWorkerAsync(object args)
        {
            // Created on the calling thread so that later Post calls run on that thread's
            // synchronization context; without a context they run on thread-pool threads.
            mAsyncOperation = System.ComponentModel.AsyncOperationManager.CreateOperation(null);

            mArgs = new DoWorkEventArgs(args);
            mIsBusy = true;
            mThread = new Thread(RunDowork);
            // A background thread does not keep the process alive when the application exits.
            mThread.IsBackground = true;
            mThread.Start(mArgs);
        }
        /// <summary>
        /// Allows code outside of DoWork to tell the thread that it
        /// might want to stop. Only works if the long running
        /// operation periodically checks the CancellationPending
        /// flag and stops if it is found to be true.
        /// </summary>
        public void CancelAsync()
        {
            mArgs.Cancel = true;
        }
        /// <summary>
        /// Aborts the background thread (even if DoWork does not support it).
        /// </summary>
        public void Abort()
        {
            // Thread.Abort raises ThreadAbortException inside DoWork. The catch and finally in
            // RunDowork still run, so RunWorkerCompleted is posted with that exception as Error.
            if (mThread != null && mThread.IsAlive)
            {
                try
                {
                    mThread.Abort();
                }
                finally
                {
                    mIsBusy = false;
                }

            }

        }

        /// <summary>
        /// Reports the progress of an asynchronous operation
        /// </summary>
        /// <param name="precent"></param>
        public void ReportProgress(int precent)
        {
            ReportProgress(precent, null);
        }

        /// <summary>
        /// Reports the progress of an asynchronous operation
        /// </summary>
        /// <param name="precent"></param>
        /// <param name="userstate"></param>
        public void ReportProgress(int precent, object userstate)
        {
            ProgressChangedEventArgs e = new ProgressChangedEventArgs(precent, userstate);
            // Post queues the handler on the captured context and returns without waiting, so
            // ProgressChanged runs later on that thread.
            mAsyncOperation.Post(RunReportProgress, e);
        }
        #endregion

        /// <summary>
        /// The internal workhorse attached to
        /// the background thread. Runs the delegate
        /// attached to the DoWork method and
        /// passes its output to the RunWorkerCompleted method
        /// in the originating thread.
        /// </summary>
        /// <param name="args"></param>
        private void RunDowork(object args)
        {
            Exception ex = null;

            // DoWorkEventArgs object built by RunWorkerAsync
            DoWorkEventArgs e = (DoWorkEventArgs)args;

            mArgs = e;// store event arg object for further
            mIsBusy = true;

            // Any exception from DoWork is caught and handed to RunWorkerCompleted as Error
            // instead of ending the thread. This includes the NullReferenceException raised when
            // no handler is attached.
            try
            {
                // Run the delegate attached to the DoWork event
                DoWork(this, e);
            }
            catch (Exception exception)
            {
                // Make sure we tell the calling thread if something goes wrong
                ex = exception;
            }
            finally
            {
                // Build RunWorkerCompletedEventArgs
                RunWorkerCompletedEventArgs arg = new RunWorkerCompletedEventArgs(e.Result, ex, e.Cancel);
                // IsBusy turns false before the completion is posted, so a RunWorkerCompleted
                // handler already sees the worker as idle and can start it again.
                mIsBusy = false;
                mAsyncOperation.Post(RunReportFinish, arg);
            }
        }

        /// <summary>
        /// Report the progress in message thread.
        /// </summary>
        /// <param name="args"></param>
        private void RunReportProgress(object args)
        {
            ProgressChangedEventArgs e = (ProgressChangedEventArgs)args;

            // Runs on the captured context; with no subscriber the progress report is dropped.
            if (ProgressChanged != null)
            {
                ProgressChanged(this, e);
            }

        }
        /// <summary>
        /// Report the background worker finished and the final result.
        /// </summary>
        /// <param name="args"></param>
        private void RunReportFinish(object args)
        {
            RunWorkerCompletedEventArgs e = (RunWorkerCompletedEventArgs)args;

            if (RunWorkerCompleted != null)
            {
                RunWorkerCompleted(this, e);
            }
        }
    }
}
