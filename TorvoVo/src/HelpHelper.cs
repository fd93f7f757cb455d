/*
 * Maps a selected diagram node to the help topic and help page for that node, choosing by the type
 * of the node that contains it rather than by the node's own type. Two parallel methods run the
 * same chain of type tests: one returns a keyword and the other returns the name of an HTML page,
 * both taken from the HelpKeywords resources. A node without an APUNode parent, or whose parent
 * matches no listed type, gets the general graph view entry. The class holds no state, so either
 * method can be called at any time and in either order.
 */
using TorvoVo.nodes;
namespace TorvoVo
{
    /// <summary>
    /// Stateless lookup. Each node type listed in one method must also be listed in the other, at
    /// the same position, so that a node's topic and its page always agree.
    /// </summary>
    public static class HelpHelper
    {
        /// <summary>
        /// Returns the help keyword for the node's container. For example, a node whose ParentNode
        /// is a RioolNode yields HelpKeywords.RioolNode, while a node placed directly on the
        /// diagram yields MainForm_GraphView. The node must not be null, because its ParentNode is
        /// read without a check.
        /// </summary>
        public static string GetHelpKeywordForMainform(APUNode node)
        {
            // The pattern test is false both when ParentNode is null and when it is some other
            // kind of object, so top-level nodes skip the chain and fall through to the default.
            if (node.ParentNode is APUNode)
            {
                // This cast cannot give null, because the test above has already confirmed the
                // type.
                APUNode parentAPUNode = node.ParentNode as APUNode;

                // The first matching type wins. If a listed class derives from one tested later,
                // the later branch never runs for it, so the order of these tests decides the
                // result.
                if (parentAPUNode is BulkOpslagNode)
                {
                    return TorvoVo.Resources.HelpKeywords.BulkOpslagNode;
                }
                else if (parentAPUNode is StukgoedOpslagNode)
                {
                    return TorvoVo.Resources.HelpKeywords.StukgoedOpslagNode;
                }
                else if(parentAPUNode is ProductieUnitNode)
                {
                    return TorvoVo.Resources.HelpKeywords.ProductieUnitNode;
                }
                else if (parentAPUNode is LeidingNode)
                {
                    return TorvoVo.Resources.HelpKeywords.LeidingNode;
                }
                else if (parentAPUNode is OverslagSchipBulkschipNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSchipBulkschipNode;
                }
                else if (parentAPUNode is OverslagSchipStukgoedNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSchipStukgoedNode;
                }
                else if (parentAPUNode is OverslagSpoorNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSpoorNode;
                }
                else if (parentAPUNode is OverslagWegNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagWegNode;
                }
                else if (parentAPUNode is UserDefinedNode)
                {
                    return TorvoVo.Resources.HelpKeywords.UserDefinedNode;
                }
                else if (parentAPUNode is PompPutNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PompPutNode;
                }
                else if (parentAPUNode is RioolNode)
                {
                    return TorvoVo.Resources.HelpKeywords.RioolNode;
                }
                else if (parentAPUNode is BedrijfsZuiveringNode)
                {
                    return TorvoVo.Resources.HelpKeywords.BedrijfsZuiveringNode;
                }
                else if (parentAPUNode is SkimmerNode)
                {
                    return TorvoVo.Resources.HelpKeywords.SkimmerNode;
                }
                else if (parentAPUNode is PSplitterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PSplitterNode;
                }
                else if (parentAPUNode is QSplitterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.QSplitterNode;
                }
                else if (parentAPUNode is PutNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PutNode;
                }
                else if (parentAPUNode is KanaalNode)
                {
                    return TorvoVo.Resources.HelpKeywords.KanaalNode;
                }
                else if (parentAPUNode is MeerNode)
                {
                    return TorvoVo.Resources.HelpKeywords.MeerNode;
                }
                else if (parentAPUNode is EstuariumNode)
                {
                    return TorvoVo.Resources.HelpKeywords.EstuariumNode;
                }
                else if (parentAPUNode is SlootNode)
                {
                    return TorvoVo.Resources.HelpKeywords.SlootNode;
                }
                else if (parentAPUNode is StagnantWaterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.StagnantWaterNode;
                }
                else if (parentAPUNode is RWZINode)
                {
                    return TorvoVo.Resources.HelpKeywords.RWZINode;
                }
                else if (parentAPUNode is RivierNode)
                {
                    return TorvoVo.Resources.HelpKeywords.RivierNode;
                }
                else
                {
                    // An APUNode parent of an unlisted type is reported only on the debug output,
                    // which is written only in builds where DEBUG is defined. It then falls
                    // through to the general topic rather than failing.
                    System.Diagnostics.Debug.WriteLine("A helphelper item was not found");
                }
            }

            // This is the shared fallback, used both for nodes without an APUNode parent and for
            // parents of unrecognised types.
            return TorvoVo.Resources.HelpKeywords.MainForm_GraphView;
        }

        /// <summary>
        /// Returns the help page name for the node's container and mirrors the keyword method
        /// branch for branch, picking the resource entry whose name ends in Htm. Its fallback is
        /// the same MainForm_GraphView entry the keyword method uses, not an Htm entry.
        /// </summary>
        public static string GetHelpHtmlForMainform(APUNode node)
        {
            // As in the keyword method, a null or non-APUNode parent skips straight to the general
            // page.
            if (node.ParentNode is APUNode)
            {
                APUNode parentAPUNode = node.ParentNode as APUNode;

                // This sequence of type tests must match the keyword method's order. If it
                // differs, a parent that matches two listed types could get a topic from one type
                // and a page from the other.
                if (parentAPUNode is BulkOpslagNode)
                {
                    return TorvoVo.Resources.HelpKeywords.BulkOpslagNodeHtm;
                }
                else if (parentAPUNode is StukgoedOpslagNode)
                {
                    return TorvoVo.Resources.HelpKeywords.StukgoedOpslagNodeHtm;
                }
                else if (parentAPUNode is ProductieUnitNode)
                {
                    return TorvoVo.Resources.HelpKeywords.ProductieUnitNodeHtm;
                }
                else if (parentAPUNode is LeidingNode)
                {
                    return TorvoVo.Resources.HelpKeywords.LeidingNodeHtm;
                }
                else if (parentAPUNode is OverslagSchipBulkschipNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSchipBulkschipNodeHtm;
                }
                else if (parentAPUNode is OverslagSchipStukgoedNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSchipStukgoedNodeHtm;
                }
                else if (parentAPUNode is OverslagSpoorNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagSpoorNodeHtm;
                }
                else if (parentAPUNode is OverslagWegNode)
                {
                    return TorvoVo.Resources.HelpKeywords.OverslagWegNodeHtm;
                }
                else if (parentAPUNode is UserDefinedNode)
                {
                    return TorvoVo.Resources.HelpKeywords.UserDefinedNodeHtm;
                }
                else if (parentAPUNode is PompPutNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PompPutNodeHtm;
                }
                else if (parentAPUNode is RioolNode)
                {
                    return TorvoVo.Resources.HelpKeywords.RioolNodeHtm;
                }
                else if (parentAPUNode is BedrijfsZuiveringNode)
                {
                    return TorvoVo.Resources.HelpKeywords.BedrijfsZuiveringNodeHtm;
                }
                else if (parentAPUNode is SkimmerNode)
                {
                    return TorvoVo.Resources.HelpKeywords.SkimmerNodeHtm;
                }
                else if (parentAPUNode is PSplitterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PSplitterNodeHtm;
                }
                else if (parentAPUNode is QSplitterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.QSplitterNodeHtm;
                }
                else if (parentAPUNode is PutNode)
                {
                    return TorvoVo.Resources.HelpKeywords.PutNodeHtm;
                }
                else if (parentAPUNode is KanaalNode)
                {
                    return TorvoVo.Resources.HelpKeywords.KanaalNodeHtm;
                }
                else if (parentAPUNode is MeerNode)
                {
                    return TorvoVo.Resources.HelpKeywords.MeerNodeHtm;
                }
                else if (parentAPUNode is EstuariumNode)
                {
                    return TorvoVo.Resources.HelpKeywords.EstuariumNodeHtm;
                }
                else if (parentAPUNode is SlootNode)
                {
                    return TorvoVo.Resources.HelpKeywords.SlootNodeHtm;
                }
                else if (parentAPUNode is StagnantWaterNode)
                {
                    return TorvoVo.Resources.HelpKeywords.StagnantWaterNodeHtm;
                }
                else if (parentAPUNode is RWZINode)
                {
                    return TorvoVo.Resources.HelpKeywords.RWZINodeHtm;
                }
                else if (parentAPUNode is RivierNode)
                {
                    return TorvoVo.Resources.HelpKeywords.RivierNodeHtm;
                }
                else
                {
                    // An unlisted parent type is logged the same way as in the keyword method, and
                    // the general page is then returned.
                    System.Diagnostics.Debug.WriteLine("A helphelper item was not found");
                }
            }

            // The fallback here is identical to the keyword method's, so for unknown nodes the
            // topic and the page come from the same resource entry.
            return TorvoVo.Resources.HelpKeywords.MainForm_GraphView;
        }
    }
}
