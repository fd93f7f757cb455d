/*
 * Holds the properties of a user-defined unit: name, description, frequency per year, and a
 * substance register kept in StoffenSubData and edited through a dialog. showButton puts a "..."
 * button on the Stoffen property. Clicking it runs bt_Click, which opens the editor on the
 * register, refreshes the count shown and raises PropertyChangedEvent.
 */
using System;
using System.Xml.Serialization;
using TorvoVo.subgraphing;
using TorvoVo.Resources;
using TorvoVo.forms;
using TorvoVo.nodes;
using System.Windows.Forms;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
  [Serializable]
  public class UserDefinedData : ProteusUnitData
  {
    public PropertyDataStruct Frequentie { get; set; }
    public PropertyDataStruct Stoffen { get; set; }

    public UserDefinedData()
    {
      naam = new PropertyDataStruct("Naam", "User defined", null, null, null);
      omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData, null, null, null);
      Frequentie = new PropertyDataStruct("Frequentie", strings.NoData, "1/jaar", null, APUData.frequencyUnit);
      Stoffen = new PropertyDataStruct("Stofregister", null, null, null, null);

      if (StoffenSubData == null)
      {
        StoffenSubData = new StoffenEditorUserDefine().CreateDataSource();
      }
      // The shown count is one less than the rows in the table; for example, 4 rows display
      // "Aantal: 3".
      Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();

      bergendVolume.propertyValue = "0";

      // The buffer and flow-through valve settings are hidden, and afsluiterBufferen is fixed at
      // 5.
      afsluiterBufferen.propertyVisible = false;
      afsluiterBufferen.propertyValue = (4 + 1).ToString();
      afsluiterDoorstromen.propertyVisible = false;
      StofUnitsType = new string[] { "", "Weight", "Time" };
    }

    public void bt_Click(object sender, EventArgs e)
    {
      var ds = new StoffenEditorUserDefine();
      BasicStoffenEdit.setDefaultValue(StoffenSubData);
      ds.DataSource = StoffenSubData;
      if (ds.ShowDialog() == DialogResult.OK)
      {
        Stoffen.propertyValue =
          "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
      }
      ds.Dispose();

      // Raised whether the dialog was confirmed or cancelled.
      if (PropertyChangedEvent != null)
      {
        PropertyChangedEvent("Stofregister", this);
      }
    }

    public void showButton()
    {
      Button bt = new Button();
      bt.Text = "...";
      bt.Click += bt_Click;
      Stoffen.propertyButton = bt;
      // Read-only, so the register changes only through the dialog.
      Stoffen.propertyReadOnly = true;
    }

  }
}
