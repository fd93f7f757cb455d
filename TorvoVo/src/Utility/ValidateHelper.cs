/*
 * Handles diagram and grid events. After a node's label is edited, the node's text is written into
 * the identifier or data property that MainForm.BottomLabelType selects, and the property browser
 * is pointed at that node's data. The grid validating handler goes on only for column 2 edits in a
 * writable grid whose first row is labelled "naam" or "identificatie" and while a primary
 * selection exists.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.nodes;
using TorvoVo.DataModel;
using Northwoods.Go;
using System.Windows.Forms;


namespace TorvoVo.Utility
{
    public class ValidateHelper
    {
        public static void myView_ObjectNameSync(GraphView myView, object s, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dataGridView = s as DataGridView;
            if (dataGridView != null)
            {
                if (e.ColumnIndex == 2 && dataGridView.CurrentCell is DataGridViewTextBoxCell)
                {
                    if (!dataGridView.ReadOnly)
                    {
                        // The label always comes from the first row's first cell, whichever row is
                        // being edited, and is matched without regard to case.
                        string label = dataGridView.Rows[0].Cells[0].Value.ToString();
                        string inputValue = dataGridView.CurrentCell.EditedFormattedValue.ToString();
                        if (label.ToLower().Equals("naam") || label.ToLower().Equals("identificatie"))
                        {
                            if (myView.Selection != null && myView.Selection.Primary != null)
                            {
                                APUNode apuNode = myView.Selection.Primary.ParentNode as APUNode;
                            }
                        }
                    }
                }
            }
        }

        public static void myView_ObjectEdited(myPropertyBrowser myUnitProperties, object sender, GoSelectionEventArgs e)
        {
            GoObject goObject = e.GoObject;
            if (goObject.ParentNode is APUNode)
            {
                APUNode node = (APUNode)goObject.ParentNode;

                // Any BottomLabelType value other than these three cases updates no field.
                switch (MainForm.BottomLabelType)
                {
                    case UnitBottomLabelType.ShortName:
                        node.UniqueId = node.Text;
                        break;
                    case UnitBottomLabelType.Name:
                        node.data.naam.propertyValue = node.Text;
                        break;
                    case UnitBottomLabelType.Description:
                        node.data.omschrijving.propertyValue = node.Text;
                        break;
                }

                // The browser is rebound even when no field changed.
                myUnitProperties.SelectedObject = node.data;
            }
        }

    }
}
