/*
 * What AppStatus asks of the main window.
 */
using Northwoods.Go;
using TorvoVo.DataModel;

namespace TorvoVo.DataUtils
{
    /// <summary>
    /// The main window implements this: the read-only members report the current project name, view
    /// and unit label settings, and the void members mark the document modified, update the status
    /// bar message and zoom, swap the current document and refresh the twinkle node list.
    /// </summary>
    public interface IAppStatus
    {
        string CurrentProjectName { get; }
        GoView CurrentView { get; }
        UnitBottomLabelType NodeBottomLabelType { get; }
        bool IsShowLabel { get; }
        void SetCurrentDocModified(bool flag);
        void SetStatusMessage(string msg);
        void SetStatusZoom(float scale);
        void SetCurrentDocument(GoDocument doc);
        void RefreshTwinkleNodeList();
    }
}
