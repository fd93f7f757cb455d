/*
 * Carries one release through the unit network: the values V, M, F and T, the substance, the
 * owning IDs, and a record of the route taken. AppendPathSuccess extends the route both as a
 * base-4 number in path and as readable text in _Pad, and reports when a hop repeats. Copy lets a
 * splitter send separate shares down separate routes.
 */
using System;
using Northwoods.Go;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Linq;
using TorvoVo.subgraphing;
using System.Xml.Schema;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using TorvoVo.forms;
using TorvoVo.nodes;
using TorvoVo.Properties;
using TorvoVo.Resources;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;

namespace TorvoVo.DataModel
{
  [Serializable]
  public class QMFT
  {
    private TStofstRoomData _ss;
    public string componentID { get; set; }
    public string riskUnitID { get; set; }
    public string installationID { get; set; }
    public string scenarioID { get; set; }
    public string waterSystemID { get; set; }
    public int path { get; set; }
    public string _Pad { get; set; }
    public bool fire { get; set; }
    public double V { get; set; }
    public double M { get; set; }
    public double F { get; set; }
    public double T { get; set; }

    public TStofstRoomData ss
    {
      get { return _ss; }
      set
      {
        _ss = value;
        // Setting ss also replaces Stof with a copy of its substance when one is present.
        if (_ss.stof != null)
        {
          Stof = TorvoVo.Utility.Common.DeepCopy(_ss.stof);
        }
      }
    }

    public bool brand { get; set; }
    public double Bluswatervolume { get; set; }
    public double A { get; set; }
    public TStof Stof { get; set; }
    public EffectTypeEnum effectType { get; set; }

    public string Pad
    {
      get
      {
        // Returns an empty string rather than null before any hop.
        if (!string.IsNullOrEmpty(_Pad))
        {
          return _Pad;
        }
        return "";
      }
    }

    public string SRUnitID { get; set; }
    public string Remark { get; set; }

    public QMFT()
    {
      fire = false;
      V = 0;
      M = 0;
      F = 0;
      T = 0;
      ss = new TStofstRoomData();
      ss.stof = new TStof();
      Stof = new TStof();
      path = -1;
      scenarioID = "-1";
    }

    /// <summary>
    /// Returns V divided by T, or V itself when T is 0; for example, V 10 and T 4 give 2.5.
    /// </summary>
    public double Q(double V, double T)
    {

      if (T == 0)
      {
        return V;
      }
      return V / T;
    }

    /// <summary>
    /// Append
    /// </summary>
    /// <param name="subpad">0 for overstroom, 2 for doorstroom</param>
    /// <param name="id">Node Short name</param>
    /// <returns></returns>
    public bool AppendPathSuccess(int subpad, string id)
    {
      bool bRet = true;
      // A path of -1 marks a release with no route yet. The first hop seeds path with 3 and starts
      // the text at the risk unit's short name.
      if (-1 == path)
      {
        path = 3;
        _Pad = nodes.Calculation.GetNodeShortNameById(this.riskUnitID);
      }

      if (subpad >= 0 && subpad <= 2)
      {
        if (subpad == 2)
        {
          _Pad += "[D]";
        }
        else if (subpad == 1)
        {
          _Pad += "[B]";
        }
        else if (subpad == 0)
        {
          _Pad += "[O]";
        }
        else
          _Pad += "[-]";

        // Checked after the port tag is added but before the next node. For example,
        // "A[O]->B[D]->C[O]->B[D]" fails because "B[D]->" already appeared. Even on failure, path
        // and _Pad are still extended.
        bRet = CheckNotExists(_Pad);

        _Pad += "->";
        // Each hop adds a base-4 digit: starting from 3, port 0 gives 12, then port 2 gives 50.
        path = path * 4 + subpad;
        _Pad += nodes.Calculation.GetNodeShortNameById(id);

      }

      return bRet;
    }

    private bool CheckNotExists(string path)
    {
      int lastValue = path.LastIndexOf("->");
      // A text without "->" holds a single node and cannot repeat.
      if (lastValue < 0) return true;

      string str = path.Substring(lastValue + "->".Length);
      // Prefixing "->" lets the first node in the text match too.
      if (("->" + path).Contains("->" + str + "->"))
      {
        return false;
      }
      return true;
    }

    public QMFT Copy()
    {
      return TorvoVo.Utility.Common.DeepCopy(this);
    }
  }
}
