/*
 * Gives static access to the project name, the current diagram view, the label settings and the
 * status-bar updates by forwarding every member to a single registered IAppStatus instance.
 */
using Northwoods.Go;
using TorvoVo.DataModel;

namespace TorvoVo.DataUtils
{
    public static class AppStatus
    {
        private static IAppStatus app;
        /// <summary>
        /// Must run before any other member is used; until then app is null and every forwarding
        /// call throws. A later call replaces the registered instance.
        /// </summary>
        public static void Initialize(IAppStatus app)
        {
            AppStatus.app = app;
        }

        public static string CurrentProjectName => app.CurrentProjectName;
        public static GoView CurrentView => app.CurrentView;
        public static UnitBottomLabelType NodeBottomLabelType => app.NodeBottomLabelType;
        public static bool IsShowLabel => app.IsShowLabel;
        public static void SetCurrentDocModified(bool flag) => app.SetCurrentDocModified(flag);
        public static void SetStatusMessage(string msg) => app.SetStatusMessage(msg);
        public static void SetStatusZoom(float scale) => app.SetStatusZoom(scale);
        public static void SetCurrentDocument(GoDocument doc) => app.SetCurrentDocument(doc);
        public static void RefreshTwinkleNodeList() => app.RefreshTwinkleNodeList();
    }
}
