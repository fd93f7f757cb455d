/*
 * Brings a loaded older project up to date. HandleVersionCompatibilty compares the saved version
 * with fixed thresholds and runs each matching corrective in ascending order, so a very old
 * project gets every step. The correctives walk the units of the GraphView and rewrite their
 * substance tables, ports and properties in place. One corrective also renames two rows of the
 * components table through SQL on the given connection string. Findings go into the static
 * PopupMessages list, which HandleVersionCompatibilty recreates and then returns, so the
 * correctives must run through it or after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TorvoVo.forms;
using TorvoVo.nodes;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;
using Northwoods.Go;
using System.Linq;
using System.Threading;

namespace TorvoVo.Utility
{
    public class VersionUtility
    {
        /// <summary>
        /// Shared by all correctives, which append user-facing messages here. It is null until
        /// HandleVersionCompatibilty has run, and each new call discards the earlier messages.
        /// </summary>
        public static List<string> PopupMessages;

        public static int VersionComparison(string versionFirst, string versionSecond)
        {
            int iResult = 0;
            string[] vsFirst = versionFirst.Split('.');
            string[] vsSecond = versionSecond.Split('.');
            int iLength = vsFirst.Length > vsSecond.Length ? vsSecond.Length : vsFirst.Length;
            for (int i = 0; i < iLength; i++)
            {
                if (vsFirst[i] != vsSecond[i])
                {
                    iResult = int.Parse(vsFirst[i]) - int.Parse(vsSecond[i]);
                    break;
                }
            }
            return iResult;
        }

        public static List<string> HandleVersionCompatibilty(string projectVersion, GraphView gView, string connectionString)
        {
            PopupMessages = new List<string>();
            if (VersionComparison(projectVersion, "3.2.0.0") <= 0)
            {
                CorrectiveLessThan3_2_2_0(gView);
            }

            if (VersionComparison(projectVersion, "3.2.0.1") < 0)
            {
                CorrectiveLessThan3_2_2_1(gView, connectionString);
            }

            if (VersionComparison(projectVersion, "3.3.0.6") < 0)
            {
                CorrectiveLessThan3_3_0_6(gView, connectionString);
            }

            return PopupMessages;
        }

        /// <summary>
        /// Gives every production unit with exactly two ports a third right port and reassigns the
        /// roles of all three ports. It also replaces the Lengte insluitsysteem property of every
        /// pipe unit with a new empty one, built the same way as in the LeidingData constructor. A
        /// message is added only when a two-port production unit was found. The visibility flags
        /// are set on every production unit, whatever its port count.
        /// </summary>
        public static void CorrectiveLessThan3_3_0_6(GraphView gView, string connectionString)
        {
            bool ckDoorstromenUnitExist = false;
            List<APUNode> nodes = new List<APUNode>();
            nodes = Calculation.GetAllUnitsNotIncludeSubNodes(gView);
            foreach (APUNode node in nodes)
            {
                bool bIsModify = false;
                //Productieunit correction
                if (typeof(ProductieUnitNode) == node.GetType())
                {
                    GoNodePortEnumerator inPorts = node.Ports;
                    if (inPorts.Count == 2)
                    {
                        ckDoorstromenUnitExist = true;

                        //Get whether there are links which have bufferendVolume to other units
                        IGoLink lastLink = node.Links.Last;
                        // This is checked before the port is inserted, while Ports.Last is still
                        // the second port. A last link leaving from that port is marked to move to
                        // the new third port.
                        if (null != lastLink)
                        {
                            if (lastLink.FromPort == node.Ports.Last)
                            {
                                bIsModify = true;
                            }
                        }

                        //Add port
                        GoGeneralNodePort t_portinsert = new GoGeneralNodePort();
                        t_portinsert.Label = new GoGeneralNodePortLabel();
                        // The new port is inserted at index 2, after the two existing ports. The
                        // ElementAt lookups below rely on the order 0 overstromen, 1 bufferen, 2
                        // doorstromen.
                        node.InsertRightPort(2, t_portinsert);

                        //Set port para
                        GoGeneralNodePort portOver = (GoGeneralNodePort)node.Ports.ElementAt(0);
                        PortsUtl.setOverstromenPort(portOver, true);

                        GoGeneralNodePort portBuffer = (GoGeneralNodePort)node.Ports.ElementAt(1);
                        PortsUtl.setBufferenPort(portBuffer, true);

                        GoGeneralNodePort portDoor = (GoGeneralNodePort)node.Ports.ElementAt(2);
                        PortsUtl.setDoorstromenPort(portDoor, true);
                        node.SetPortSN(true, true, true);

                        if (bIsModify)
                        {
                            // lastLink still refers to the link found before the insertion, so it
                            // is reattached here to the new doorstromen port.
                            lastLink.FromPort = node.Ports.ElementAt(2);
                        }
                    }

                    (node.data as ProductieUnitData).afsluiterDoorstromen.propertyVisible = true;
                    (node.data as ProductieUnitData).afsluiterBufferen.propertyVisible = true;
                    (node.data as ProductieUnitData).bufferendVolume.propertyVisible = true;
                }

                //Leiding correction
                if (typeof(LeidingNode) == node.GetType())
                {
                    (node.data as LeidingData).Lengte_Insluitsysteem = new PropertyDataStruct("Lengte insluitsysteem", strings.NoData, "m", null, APUData.lengthUnit);
                }
            }

            if (ckDoorstromenUnitExist)
            {
                PopupMessages.Add(GeneralForm.MSG_ProductionUnitsAreCorrected);
            }
        }

        /// <summary>
        /// Renames components 81 and 104 in the database. It then fixes the same two names in the
        /// substance tables of every unit, and of every unit inside each unit's subgraph.
        /// </summary>
        public static void CorrectiveLessThan3_2_2_1(GraphView gView,string connnectionString)
        {
            string strUpdateCom = "update components set name = 'methyl tert-butyl ether' where componentID=81";
            Database.SqlCeHelper.ExecuteNonQuery(strUpdateCom, connnectionString);

            strUpdateCom = "update components set name = 'sodium sulfide (anhydrous)' where componentID=104";
            Database.SqlCeHelper.ExecuteNonQuery(strUpdateCom, connnectionString);
            List<APUNode> nodes = new List<APUNode>();
            nodes = Calculation.GetAllUnitsNotIncludeSubNodes(gView);
            foreach (APUNode node in nodes)
            {
                CorrectStoffenForNode(node);
                // graphDocBuffer is rebuilt from the subgraph only after its units are corrected,
                // so the stored bytes contain the corrected tables.
                if (null != node.subGraphView)
                {
                    List<APUNode> subnodes = Calculation.GetAllUnitsNotIncludeSubNodes(node.subGraphView);
                    foreach (APUNode subnode in subnodes)
                    {
                        CorrectStoffenForNode(subnode);
                    }
                    node.graphDocBuffer = GraphView.GetByteOfSubGraph(node.subGraphView);
                }
            }
        }

        /// <summary>
        /// Applies the name fix to the unit's own substance table and to every table in
        /// StofRegisters. A null table or a null list is skipped.
        /// </summary>
        private static void CorrectStoffenForNode(APUNode node)
        {
            DataTable dt = node.data.StoffenSubData;
            if (null != dt)
            {
                CorrectStoffenForRow(dt);
            }

            List<KeyValuePair<string, DataTable>> dict = node.data.StofRegisters;
            if (null != dict)
            {
                foreach (KeyValuePair<string, DataTable> keyValue in dict)
                {
                    if (null != keyValue.Value)
                    {
                        CorrectStoffenForRow(keyValue.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Column 1 holds the substance name. Matching is by suffix, and the corrected names no
        /// longer end with the searched suffix ("tert-butyl ether" versus "tert-butylether").
        /// Running this twice therefore changes nothing more. DBNull names are left alone.
        /// </summary>
        private static void CorrectStoffenForRow(DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                //methyl tert-butylether
                if (row[1] != DBNull.Value && row[1].ToString().EndsWith("tert-butylether"))
                {
                    row[1] = "methyl tert-butyl ether";
                }
                //sodium sulfide(anhydrous)
                else if (row[1] != DBNull.Value && row[1].ToString().EndsWith("sulfide(anhydrous)"))
                {
                    row[1] = "sodium sulfide (anhydrous)";
                }
            }

            // Commits the edits so the rows end in the Unchanged state rather than Modified.
            dt.AcceptChanges();
        }

        /// <summary>
        /// Handles road, bulk ship and rail transfer units. Their substance table is rebuilt when
        /// column 4 or 5 is not float, or when the first row's column 6 still holds a "1/..." rate
        /// unit. The UniqueId of every rebuilt unit goes into one compatibility message.
        /// </summary>
        public static void CorrectiveLessThan3_2_2_0(GraphView gView)
        {
            string correctedNodeNamess = string.Empty;
            List<APUNode> nodes = new List<APUNode>();
            Calculation.GetUnitsNotIncludeSubNodes(nodes, gView.Doc);
            // This separator is read once from the current culture. Values in columns 4 and 5 are
            // rewritten to it, so that float.Parse, which uses the same culture, can read them.
            string numberDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            foreach (APUNode node in nodes)
            {
                if (node.GetType() == typeof(OverslagWegNode)
                    || node.GetType() == typeof(OverslagSchipBulkschipNode)
                    || node.GetType() == typeof(OverslagSpoorNode))
                {
                    DataTable dtSource = node.data.StoffenSubData;
                    DataTable dtCorrectedResult = new DataTable();
                    // Empty tables are skipped, which also guards the Rows[0] lookup below.
                    if (node.data.StoffenSubData != null && node.data.StoffenSubData.Rows.Count != 0)
                    {
                        if (node.data.StoffenSubData.Columns[4].DataType != typeof(float)
                            || node.data.StoffenSubData.Columns[5].DataType != typeof(float)
                            || node.data.StoffenSubData.Rows[0][6].ToString().Contains("1/"))
                        {
                            correctedNodeNamess = correctedNodeNamess + node.UniqueId + Environment.NewLine;
                            // The new table keeps every column name, type and default, with two
                            // changes: columns 4 and 5 become float, and column 2 defaults to
                            // llNietIngevuld.
                            for (int i = 0; i < dtSource.Columns.Count; i++)
                            {
                                DataColumn dc = new DataColumn();
                                dc.ColumnName = dtSource.Columns[i].ColumnName;

                                if (i == 4 || i == 5)
                                {
                                    dc.DataType = typeof(float);
                                }
                                else
                                {
                                    dc.DataType = dtSource.Columns[i].DataType;
                                }
                                if (i == 2)
                                {
                                    dc.DefaultValue = TLadenOfLossen.llNietIngevuld.ToString();
                                }
                                else
                                {
                                    dc.DefaultValue = dtSource.Columns[i].DefaultValue;
                                }
                                dtCorrectedResult.Columns.Add(dc);
                            }

                            int colCount = dtSource.Columns.Count;
                            for (int r = 0; r < dtSource.Rows.Count; r++)
                            {
                                DataRow drNew = dtCorrectedResult.NewRow();
                                for (int c = 0; c < colCount; c++)
                                {
                                    // Row 0 is handled apart from the data rows. Its column 2 is
                                    // set to llNietIngevuld, and its column 6 has each ";1/<unit>"
                                    // suffix replaced by a unit name. Its other cells are copied
                                    // as text.
                                    if (r == 0)
                                    {
                                        if (c == 2)
                                        {
                                            drNew[c] = TLadenOfLossen.llNietIngevuld.ToString();
                                        }
                                        else if (c == 6)
                                        {
                                            drNew[c] =
                                            dtSource.Rows[r][c]
                                            .ToString()
                                            .Replace(";1/s", ";seconde")
                                            .Replace(";1/min", ";minuut")
                                            .Replace(";1/uur", ";uur")
                                            .Replace(";1/dag", ";dag")
                                            .Replace(";1/jaar", ";jaar")
                                            .Replace(";1/week", ";uur")
                                            .Replace(";1/maand", ";uur");
                                        }
                                        else
                                        {
                                            drNew[c] = dtSource.Rows[r][c].ToString();
                                        }
                                    }
                                    else if (c == 4 || c == 5 )
                                    {
                                        // In data rows, "1.5" read on a culture whose separator is
                                        // "," becomes "1,5" before parsing, giving 1.5. An empty
                                        // cell becomes DBNull. A value GetDecimalPoint cannot
                                        // settle, such as "1,234.5", is parsed unchanged.
                                        string strValue = dtSource.Rows[r][c].ToString();
                                        if (!string.IsNullOrEmpty(strValue))
                                        {
                                            string decimalPoint = GetDecimalPoint(strValue);
                                            if (!string.IsNullOrEmpty(decimalPoint))
                                            {
                                                strValue = strValue.Replace(decimalPoint, numberDecimalSeparator);
                                            }

                                            drNew[c] = float.Parse(strValue);
                                        }
                                        else
                                        {
                                            drNew[c] = DBNull.Value;
                                        }
                                    }
                                    else
                                    {
                                        drNew[c] = dtSource.Rows[r][c];
                                    }

                                }
                                dtCorrectedResult.Rows.Add(drNew);
                            }

                            dtCorrectedResult.AcceptChanges();
                            // The table is replaced as a whole, because the type of a DataColumn
                            // cannot be changed once the table holds data.
                            node.data.StoffenSubData = null;
                            node.data.StoffenSubData = dtCorrectedResult;
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(correctedNodeNamess))
            {
                PopupMessages.Add(string.Format(GeneralForm.MSG_CompatibilityIssue, Environment.NewLine + correctedNodeNamess));
            }
        }

        /// <summary>
        /// Strips digits, signs and exponent letters. If exactly one character is left, it is taken
        /// as the decimal separator, so "1.5E-3" returns ".". Both "12" (nothing left) and
        /// "1,234.5" (",." left) return an empty string.
        /// </summary>
        public static string GetDecimalPoint(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;

            string strDecimalPoint = value.Replace("0", "")
                                    .Replace("1", "")
                                    .Replace("2", "")
                                    .Replace("3", "")
                                    .Replace("4", "")
                                    .Replace("5", "")
                                    .Replace("6", "")
                                    .Replace("7", "")
                                    .Replace("8", "")
                                    .Replace("9", "")
                                    .Replace("+", "")
                                    .Replace("-", "")
                                    .Replace("E", "")
                                    .Replace("e", "");
            if (strDecimalPoint.Length == 1)
                return strDecimalPoint;

            return string.Empty;
        }

        public static string GetApplicationVersionNo()
        {
            return AppConfigHelper.GetValue("ReleaseNo");
        }
    }
}
