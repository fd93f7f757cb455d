/*
 * Writes a GraphDoc's network into an SQL Server Compact database at the given path, replacing the
 * network rows the file already held. Save opens one transaction and empties NetworkLayers,
 * NetworkNodes and NetworkLinks. It then hands each layer to SaveLayer, which sends APUNode
 * objects to SaveNode and GraphLink objects to SaveLink. SaveNode recurses into a node's subgraph,
 * so nested nodes are stored with their parent's PartID. Every insert shares that transaction and
 * one reused parameter list, so a failure anywhere rolls back the deletes too and the file keeps
 * its previous network.
 */
using SqlCeHelper = TorvoVo.Database.SqlCeHelper;
using TorvoVo.DataModel;
using TorvoVo.nodes;
using TorvoVo.Utility;
using Northwoods.Go;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlServerCe;

namespace TorvoVo
{
    public static class NetWorkHelper
    {
        public static void Save(GraphDoc document, string path)
        {
            string dataSource = SqlCeHelper.GetDataSource(path);
            // A file without the NetworkLayers table is left untouched. If that table exists but
            // NetworkNodes or NetworkLinks does not, the DELETE throws and the transaction is
            // rolled back.
            if (!SqlCeHelper.IsTableExists(dataSource, "NetworkLayers"))
            {
                return;
            }
            using (SqlCeConnection conn = SqlCeHelper.OpenConnection(dataSource))
            {
                SqlCeTransaction tran = conn.BeginTransaction();
                try
                {
                    // delete all the netwrok items
                    SqlCeHelper.ExecuteNonQuery(tran, "DELETE FROM NetworkLayers");
                    SqlCeHelper.ExecuteNonQuery(tran, "DELETE FROM NetworkNodes");
                    SqlCeHelper.ExecuteNonQuery(tran, "DELETE FROM NetworkLinks");
                    // The loop index becomes the stored layer id, so ids run from 0 to Count-1 in
                    // the document's layer order and are reassigned on every save. A document with
                    // two layers writes ids 0 and 1.
                    for (int layerId = 0; layerId < document.Layers.Count; layerId++)
                    { 
                        GoLayer layer = document.Layers.ElementAt(layerId);
                        SaveLayer(tran, layer, layerId);
                    }
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolling back before rethrowing means a failed insert also undoes the three
                    // DELETEs above.
                    tran.Rollback();
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Inserts the layer row, then walks the layer's top-level objects. Anything that is
        /// neither an APUNode nor a GraphLink is not stored. Top-level nodes are written with
        /// parentId 0.
        /// </summary>
        private static void SaveLayer(SqlCeTransaction tran, GoLayer layer, int layerId)
        {
            List<SqlCeParameter> parameters = new List<SqlCeParameter>();
            parameters.Add(new SqlCeParameter("@id", layerId));
            parameters.Add(new SqlCeParameter("@name", layer.Identifier.ToString()));
            SqlCeHelper.ExecuteNonQuery(tran, "INSERT INTO NetworkLayers(id, name) VALUES(@id, @name)", parameters);

            parameters.Clear();

            foreach(GoObject obj in layer)
            {
                // find all the nodes
                if(obj is APUNode)
                {
                    SaveNode(tran, (APUNode)obj, 0, layerId, parameters);
                }
                else if(obj is GraphLink)
                {
                    SaveLink(tran, (GraphLink)obj, layerId, parameters);
                }
            }
        }

        /// <summary>
        /// Each call clears and refills the shared list just before its own insert. That is what
        /// makes the recursive calls below safe: the parent's insert has already run when a child
        /// overwrites the list.
        /// </summary>
        private static void SaveNode(SqlCeTransaction tran, APUNode node, int parentId, int layerId, List<SqlCeParameter> parameters)
        {
            parameters.Clear();
            parameters.Add(new SqlCeParameter("@id", node.PartID));
            parameters.Add(new SqlCeParameter("@clsType", node.GetType().FullName));
            parameters.Add(new SqlCeParameter("@posX", node.Location.X));
            parameters.Add(new SqlCeParameter("@posY", node.Location.Y));
            parameters.Add(new SqlCeParameter("@data", JsonUtils.ToJson(node.data)));
            parameters.Add(new SqlCeParameter("@layerId", layerId));
            parameters.Add(new SqlCeParameter("@parentId", parentId));

            SqlCeHelper.ExecuteNonQuery(tran, "INSERT INTO NetworkNodes(id, clsType, posX, posY, data, layerId, parentId) " 
                + "VALUES(@id, @clsType, @posX, @posY, @data, @layerId, @parentId)", parameters);

            // save children nodes
            if (node.graphDocBuffer != null)
            {
                GraphDoc graph;
                // Uses the open subgraph view's document when there is one; otherwise a GraphDoc
                // is built from the node itself.
                if(node.subGraphView != null && node.subGraphView.Document != null)
                {
                    graph = node.subGraphView.Doc;
                }
                else
                {
                    graph = (GraphDoc)Utils.GoUtils.ToGrapDoc(node);
                }
                foreach (var temp in graph)
                {
                    APUNode n = temp as APUNode;
                    if (n != null)
                    {
                        // Nested nodes get layerId -1 and their direct parent's PartID. Because
                        // SaveNode recurses, deeper levels are saved the same way. Links inside a
                        // subgraph are not written, since only APUNode entries are passed on.
                        SaveNode(tran, n, node.PartID, -1, parameters);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a link by the PartIDs of its end nodes and the index of its source port; no
        /// target port is recorded. Both ends must be APUNode, or the cast throws and Save rolls
        /// back.
        /// </summary>
        private static void SaveLink(SqlCeTransaction tran, GraphLink link, int layerId, List<SqlCeParameter> parameters)
        {
            parameters.Clear();
            APUNode fromNode = (APUNode)link.FromNode;
            parameters.Add(new SqlCeParameter("@fromNodeId", fromNode.PartID));
            int fromPortIndex = GetFromPortIndex(link);
            parameters.Add(new SqlCeParameter("@fromPortId", fromPortIndex));
            APUNode toNode = (APUNode)link.ToNode;
            parameters.Add(new SqlCeParameter("@toNodeId", toNode.PartID));
            parameters.Add(new SqlCeParameter("@layerId", layerId));
            SqlCeHelper.ExecuteNonQuery(tran, "INSERT INTO NetworkLinks(fromNodeId, fromPortId, toNodeId, layerId) "
                + "VALUES(@fromNodeId, @fromPortId, @toNodeId, @layerId)", parameters);
        }

        /// <summary>
        /// Returns the position of link.FromPort in the source node's Ports, compared by reference.
        /// For example, a link from the third port yields 2. When no port matches, it returns 0,
        /// the same value as the first port.
        /// </summary>
        private static int GetFromPortIndex(GraphLink link)
        {
            APUNode fromNode = (APUNode)link.FromNode;
            for(int i = 0; i < fromNode.Ports.Count; i++)
            {
                if(fromNode.Ports.ElementAt(i) == link.FromPort)
                {
                    return i;
                }
            }
            return 0;
        }
    }


}
