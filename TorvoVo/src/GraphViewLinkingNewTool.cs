/*
 * The tool that draws a new link between two ports of a GraphView; the view installs it in place of
 * the stock tool and it keeps a reference to that view.
 */
using Northwoods.Go;

namespace TorvoVo
{
    public class GraphViewLinkingNewTool : GoToolLinkingNew
    {
        public GraphViewLinkingNewTool(GraphView view)
            : base(view)
        {
        }
    }
}
