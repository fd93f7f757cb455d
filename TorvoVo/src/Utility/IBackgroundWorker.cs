/*
 * The members of a background worker that WarpBackgroundWorker and AbortableBackgroundWorker share.
 */
using System.ComponentModel;

namespace TorvoVo.Utility
{
    /// <summary>
    /// The members match System.ComponentModel.BackgroundWorker by name and signature, so calls
    /// written against that class also compile against this interface.
    /// </summary>
    public interface IBackgroundWorker
    {
        /// <summary>
        /// The delegate types fix the handler arguments as DoWorkEventArgs,
        /// RunWorkerCompletedEventArgs and ProgressChangedEventArgs.
        /// </summary>
        event DoWorkEventHandler DoWork;
        event RunWorkerCompletedEventHandler RunWorkerCompleted;
        event ProgressChangedEventHandler ProgressChanged;
        void RunWorkerAsync();
        void RunWorkerAsync(object args);
        void CancelAsync();
        bool CancellationPending { get; }
        bool IsBusy { get; }
        void ReportProgress(int precent);
        void ReportProgress(int precent, object userstate);
    }
}
