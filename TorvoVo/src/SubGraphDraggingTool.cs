/*
 * The dragging tool of the main diagram view. MakeSubGraph finds it among the view's mouse tools
 * and uses ComputeEffectiveSelection to decide which nodes and links go into a new group.
 */
using Northwoods.Go;

namespace TorvoVo
{
    public class SubGraphDraggingTool : GoToolDragging
    {
        public SubGraphDraggingTool(GoView view)
            : base(view)
        {
        }
    }
}
