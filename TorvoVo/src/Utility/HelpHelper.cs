/*
 * Maps a node to a help topic by the type of the node that contains it, so a node inside a
 * subgraph gets the help for its enclosing component. Two parallel methods return, from
 * HelpKeywords, the keyword and the HTML page name. Both test the parent against the same node
 * types in the same order and fall back to the main graph view topic. The node's own type is never
 * consulted, only its ParentNode.
 */
using TorvoVo.nodes;
using TorvoVo.Resources;
using System;

namespace TorvoVo.Utility
{
    public class HelpHelper
    {
		/// <summary>
		/// Returns the keyword for the parent's type. A node whose ParentNode is null or not an
		/// APUNode, or whose parent matches none of the listed types, gets
		/// HelpKeywords.MainForm_GraphView. A null node itself throws NullReferenceException.
		/// </summary>
		public static String GetHelpKeywordForMainform(APUNode node)
		{
            if(node.ParentNode is APUNode)
            {
                // The checks are plain "is" tests run top to bottom, and the first match returns.
                // If one listed type derives from another, the earlier test wins. A new node type
                // therefore has to be placed before any listed base type it extends, both here and
                // in GetHelpHtmlForMainform.
                APUNode p = (APUNode)node.ParentNode;
                if(p is BulkOpslagNode)
                {
                    return HelpKeywords.BulkOpslagNode;
                }
                if(p is StukgoedOpslagNode)
                {
                    return HelpKeywords.StukgoedOpslagNode;
                }
                if(p is ProductieUnitNode)
                {
                    return HelpKeywords.ProductieUnitNode;
                }
                if(p is LeidingNode)
                {
                    return HelpKeywords.LeidingNode;
                }
                if(p is OverslagSchipBulkschipNode)
                {
                    return HelpKeywords.OverslagSchipBulkschipNode;
                }
                if(p is OverslagSchipStukgoedNode)
                {
                    return HelpKeywords.OverslagSchipStukgoedNode;
                }
                if(p is OverslagSpoorNode)
                {
                    return HelpKeywords.OverslagSpoorNode;
                }
                if(p is OverslagWegNode)
                {
                    return HelpKeywords.OverslagWegNode;
                }
                if(p is UserDefinedNode)
                {
                    return HelpKeywords.UserDefinedNode;
                }
                if(p is PompPutNode)
                {
                    return HelpKeywords.PompPutNode;
                }
                if(p is RioolNode)
                {
                    return HelpKeywords.RioolNode;
                }
                if(p is BedrijfsZuiveringNode)
                {
                    return HelpKeywords.BedrijfsZuiveringNode;
                }
                if(p is SkimmerNode)
                {
                    return HelpKeywords.SkimmerNode;
                }
                if(p is PSplitterNode)
                {
                    return HelpKeywords.PSplitterNode;
                }
                if(p is QSplitterNode)
                {
                    return HelpKeywords.QSplitterNode;
                }
                // PutNode is tested after PompPutNode, so a PompPutNode parent returns the PompPut
                // topic even if PompPutNode derives from PutNode.
                if(p is PutNode)
                {
                    return HelpKeywords.PutNode;
                }
                if(p is KanaalNode)
                {
                    return HelpKeywords.KanaalNode;
                }
                if(p is MeerNode)
                {
                    return HelpKeywords.MeerNode;
                }
                if(p is EstuariumNode)
                {
                    return HelpKeywords.EstuariumNode;
                }
                if(p is SlootNode)
                {
                    return HelpKeywords.SlootNode;
                }
                if(p is StagnantWaterNode)
                {
                    return HelpKeywords.StagnantWaterNode;
                }
                if(p is RWZINode)
                {
                    return HelpKeywords.RWZINode;
                }
                if(p is RivierNode)
                {
                    return HelpKeywords.RivierNode;
                }
            }
            // Reached both when there is no APUNode parent and when the parent's type is not in
            // the list, so the result cannot tell these two cases apart.
            return HelpKeywords.MainForm_GraphView;
		}

		/// <summary>
		/// Same lookup as GetHelpKeywordForMainform, but it returns the HTML page names (the
		/// members ending in Htm). The two lists must keep the same types in the same order so that
		/// keyword and page stay paired.
		/// </summary>
		public static String GetHelpHtmlForMainform(APUNode node)
		{
            // ParentNode is read once for the "is" test and again for the cast, so p is non-null
            // throughout this block.
            if (node.ParentNode is APUNode)
            {
                APUNode p = (APUNode)node.ParentNode;
                if (p is BulkOpslagNode)
                {
                    return HelpKeywords.BulkOpslagNodeHtm;
                }
                if (p is StukgoedOpslagNode)
                {
                    return HelpKeywords.StukgoedOpslagNodeHtm;
                }
                if (p is ProductieUnitNode)
                {
                    return HelpKeywords.ProductieUnitNodeHtm;
                }
                if (p is LeidingNode)
                {
                    return HelpKeywords.LeidingNodeHtm;
                }
                if (p is OverslagSchipBulkschipNode)
                {
                    return HelpKeywords.OverslagSchipBulkschipNodeHtm;
                }
                if (p is OverslagSchipStukgoedNode)
                {
                    return HelpKeywords.OverslagSchipStukgoedNodeHtm;
                }
                if (p is OverslagSpoorNode)
                {
                    return HelpKeywords.OverslagSpoorNodeHtm;
                }
                if (p is OverslagWegNode)
                {
                    return HelpKeywords.OverslagWegNodeHtm;
                }
                if (p is UserDefinedNode)
                {
                    return HelpKeywords.UserDefinedNodeHtm;
                }
                if (p is PompPutNode)
                {
                    return HelpKeywords.PompPutNodeHtm;
                }
                if (p is RioolNode)
                {
                    return HelpKeywords.RioolNodeHtm;
                }
                if (p is BedrijfsZuiveringNode)
                {
                    return HelpKeywords.BedrijfsZuiveringNodeHtm;
                }
                if (p is SkimmerNode)
                {
                    return HelpKeywords.SkimmerNodeHtm;
                }
                if (p is PSplitterNode)
                {
                    return HelpKeywords.PSplitterNodeHtm;
                }
                if (p is QSplitterNode)
                {
                    return HelpKeywords.QSplitterNodeHtm;
                }
                if (p is PutNode)
                {
                    return HelpKeywords.PutNodeHtm;
                }
                if (p is KanaalNode)
                {
                    return HelpKeywords.KanaalNodeHtm;
                }
                if (p is MeerNode)
                {
                    return HelpKeywords.MeerNodeHtm;
                }
                if (p is EstuariumNode)
                {
                    return HelpKeywords.EstuariumNodeHtm;
                }
                if (p is SlootNode)
                {
                    return HelpKeywords.SlootNodeHtm;
                }
                if (p is StagnantWaterNode)
                {
                    return HelpKeywords.StagnantWaterNodeHtm;
                }
                if (p is RWZINode)
                {
                    return HelpKeywords.RWZINodeHtm;
                }
                if (p is RivierNode)
                {
                    return HelpKeywords.RivierNodeHtm;
                }
            }
            // Unlike the matched cases, the fallback returns MainForm_GraphView rather than a
            // member ending in Htm; it is the same value GetHelpKeywordForMainform returns.
            return HelpKeywords.MainForm_GraphView;
        }
	}
}
