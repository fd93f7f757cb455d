/*
 * The tool that moves an end of a selected link to another port of a GraphView; the view installs
 * it in place of the stock tool and it keeps a reference to that view.
 */
using Northwoods.Go;

namespace TorvoVo
{
    public class GraphViewRelinkingTool : GoToolRelinking
    {
        public GraphViewRelinkingTool(GraphView view)
            : base(view)
        {
        }
    }
}
