/*
 * Wraps a native drafting module so that parts and offcuts can be opened, drawn and saved through
 * it. Each public method converts the wrapper context with SolrozoCamHelper.ToContext and calls a
 * private overload inside a try/catch, returning false when an exception occurs. The shared
 * m_DrafterObj is created by Init and is left null if Init throws. TryOpenMachinablePart disposes
 * and recreates the module once when opening fails. DrawPart runs the drawing steps in a fixed
 * sequence, and those steps share state through m_PartHolesDico, which is cleared once each part
 * is finished.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Actcut.ActcutModelHelper;
using Actcut.ActcutModelManager;
using ARsc40;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using Wpm.Implement.Manager;
using Path = ValvoNia.Cad.Geometry.Path<ValvoNia.Cad.Geometry.Geometry3D.ICurve3D>;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
  public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
  {
    private string m_DllPath;
    private int m_ModelId;
    private int m_CutMachineId;
    private DrafterModule m_DrafterObj;
    private bool m_CustomizedMethod = false;
    private double m_Length = 0.0;
    private double m_Width = 0.0;
    private bool m_PrepBevel = false;
    private bool m_PrepBevelPrecut = false;
    /// <summary>
    /// Hole-to-tool map shared by the part drawing steps; keys are matched by HoleComparer rather
    /// than by reference, and the map is emptied after every successful or failed DrawPart.
    /// </summary>
    private Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>> m_PartHolesDico = new Dictionary<PartHole, List<SolrozoCamDrafterRscEditor.MacroTool>>(new SolrozoCamDrafter.HoleComparer());

    /// <summary>
    /// Win32 call that adds a directory to the process DLL search path used when native libraries
    /// are loaded.
    /// </summary>
    [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
    private static extern bool SetDllDirectory(string lpPathName);

    public string Name => "Talvedex SolrozoCam Drafter V41.R1";

    public string DllPath
    {
      get => this.m_DllPath;
      set
      {
        // SetDllDirectory runs only when the path actually changes, so assigning the same value
        // twice does nothing.
        if (!(this.m_DllPath != value))
          return;
        this.m_DllPath = value;
        SolrozoCamDrafter.SetDllDirectory(this.m_DllPath);
      }
    }

    public int ModelId
    {
      get => this.m_ModelId;
      set => this.m_ModelId = value;
    }

    public int CutMachineId
    {
      get => this.m_CutMachineId;
      set => this.m_CutMachineId = value;
    }

    public bool CustomizedMethod
    {
      get => this.m_CustomizedMethod;
      set => this.m_CustomizedMethod = value;
    }

    public double Length
    {
      get => this.m_Length;
      set => this.m_Length = value;
    }

    public double Width
    {
      get => this.m_Width;
      set => this.m_Width = value;
    }

    private bool PrepBevel
    {
      get => this.m_PrepBevel;
      set => this.m_PrepBevel = value;
    }

    private bool PrepBevelPrecut
    {
      get => this.m_PrepBevelPrecut;
      set => this.m_PrepBevelPrecut = value;
    }

    public SolrozoCamDrafter()
    {
    }

    /// <summary>
    /// DllPath is assigned before Init, so the search directory is already set when the module is
    /// created.
    /// </summary>
    public SolrozoCamDrafter(string dllPath, int modelId, int cutMachineId)
      : this()
    {
      this.DllPath = dllPath;
      this.ModelId = modelId;
      this.CutMachineId = cutMachineId;
      this.Init();
    }

    /// <summary>
    /// Creates and initialises the module for the current ModelId and CutMachineId; on any
    /// exception the field is set to null, which later calls check before using it.
    /// </summary>
    public void Init()
    {
      try
      {
        this.m_DrafterObj = new DrafterModule();
        this.m_DrafterObj.Init(this.m_ModelId, this.m_CutMachineId);
      }
      catch (Exception ex)
      {
        this.m_DrafterObj = (DrafterModule) null;
      }
    }

    /// <summary>
    /// The attribute lets the catch below also receive corrupted-state exceptions such as access
    /// violations raised from native code, so a crash while drawing is logged and reported as
    /// false.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    public bool DrawPart(
      Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context,
      int solrozoPartID,
      ValvoNia.Cad.Cam3D.Cam3D partCam,
      SolrozoCamDrafterToolingGrants toolingGrants,
      System.Collections.Generic.List<ValvoNia.Base.StartingPoint> bradavanStartingPoints,
      Action<int> sauvegardeReference,
      out System.Collections.Generic.List<RemoteTool> partTools,
      bool resetPart = false)
    {
      bool flag = false;
      partTools = (System.Collections.Generic.List<RemoteTool>) null;
      // Both bevel flags are cleared at the start of every call and only consulted after the
      // chamfers are drawn; PrepBevel is cleared inside the try.
      this.PrepBevelPrecut = false;
      try
      {
        this.PrepBevel = false;
        flag = this.DrawPart(SolrozoCamHelper.ToContext(context), solrozoPartID, partCam, toolingGrants, bradavanStartingPoints, sauvegardeReference, out partTools, resetPart);
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "DrawPartStrategy SolrozoCam Error");
        // Clears the hole map so that entries from a failed part do not carry over to the next
        // one.
        this.m_PartHolesDico.Clear();
      }
      return flag;
    }

    [HandleProcessCorruptedStateExceptions]
    public bool PrepareChanfer(
      Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context,
      int solrozoPartID,
      Action<int> sauvegardeReference,
      out System.Collections.Generic.List<RemoteTool> partTools)
    {
      bool flag = false;
      partTools = (System.Collections.Generic.List<RemoteTool>) null;
      try
      {
        flag = this.PrepareChanfer(SolrozoCamHelper.ToContext(context), solrozoPartID, sauvegardeReference, out partTools);
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "PreparePartChanferStrategy SolrozoCam Error");
      }
      return flag;
    }

    public System.Collections.Generic.List<RemoteTool> GetPartListTools(
      Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context,
      int solrozoPartID)
    {
      System.Collections.Generic.List<RemoteTool> partListToolsInternal = (System.Collections.Generic.List<RemoteTool>) null;
      // Returns null, not an empty list, when the module is missing or the part cannot be opened.
      if (this.m_DrafterObj == null || !this.TryOpenMachinablePart(solrozoPartID))
        return partListToolsInternal;
      return this.GetToolsOfMove(SolrozoCamHelper.ToContext(context));
    }

    [HandleProcessCorruptedStateExceptions]
    public bool DrawOffcut(
      Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context,
      int solrozoOffcutID,
      Face3D face,
      bool resetOffcut = false)
    {
      bool flag = false;
      try
      {
        flag = this.DrawOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutID, face, resetOffcut);
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "DrawOffcutStrategy SolrozoCam Error");
      }
      return flag;
    }

    [HandleProcessCorruptedStateExceptions]
    public bool RotateOffcut(
      Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext context,
      int solrozoOffcutId,
      double angle)
    {
      // Unlike the other entry points, any exception here is swallowed without logging and the
      // call returns false.
      bool flag = false;
      try
      {
        flag = this.RotateOffcut(SolrozoCamHelper.ToContext(context), solrozoOffcutId, angle);
      }
      catch
      {
      }
      return flag;
    }

    /// <summary>
    /// Release, SuppressFinalize and Free run in order, and any error is ignored. The finally block
    /// always nulls the field, so the next TryOpenMachinablePart re-runs Init.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal void Dispose()
    {
      try
      {
        this.m_DrafterObj.Release();
        System.GC.SuppressFinalize((object) this);
        this.m_DrafterObj.Free();
      }
      catch
      {
      }
      finally
      {
        this.m_DrafterObj = (DrafterModule) null;
      }
    }

    private bool DrawOffcut(
      Wpm.Implement.Manager.IContext context,
      int solrozoOffcutId,
      Face3D face,
      bool resetOffcut)
    {
      // The null check comes first, so a module whose Init failed is not recreated here.
      if (this.m_DrafterObj == null || !this.TryOpenOffcut(solrozoOffcutId))
        return false;
      if (resetOffcut)
      {
        List<int> intList = new List<int>();
        int cursor;
        // Profile ids are read with a cursor until the module returns a non-positive id, and all
        // of them are deleted in one call.
        for (int profile = this.m_DrafterObj.FirstProfile(out cursor); profile > 0; profile = this.m_DrafterObj.NextProfile(ref cursor))
          intList.Add(profile);
        this.m_DrafterObj.DeleteProfiles(intList.ToArray());
        // Saves only when at least one profile was removed, so an empty offcut is not written
        // back.
        if (intList.Count > 0)
          this.m_DrafterObj.SaveMachinablePart(true);
      }
      try
      {
        // The outer outline and then each inner loop of the face are added as cut profiles with no
        // offsets and automatic joining. Any exception stops the drawing and returns false before
        // SaveOffcut.
        this.AddSingleProfile(context, ((Path) face.Outline).Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, null, JoiningStyle.Auto, new SolrozoCamDrafterConstants.MachiningSide?());
        foreach (Path inline in face.Inlines)
          this.AddSingleProfile(context, ((Path) inline).Curves, SolrozoCamDrafterConstants.Tooling.Cut, SolrozoCamDrafterConstants.SubTooling.Cut, 0.0, null, null, 0.0, null, JoiningStyle.Auto, new SolrozoCamDrafterConstants.MachiningSide?());
        this.m_DrafterObj.SaveOffcut();
        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Opens the part as a contour object. On the first failure it calls itself with initDrafter
    /// true, which disposes, re-creates and retries once. For example, if the open throws twice,
    /// the second catch returns false instead of recursing again.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    internal bool TryOpenMachinablePart(int solrozoPartID, bool initDrafter = false)
    {
      Log.WriteLog(LogEventType.Info, string.Format("TryOpenMachinablePart( {0} , {1} )", (object) solrozoPartID, (object) initDrafter));
      try
      {
        if (initDrafter)
          this.Dispose();
        // Also covers a module left null by an earlier Init failure; if Init fails again,
        // OpenMachinablePart throws and the catch handles it.
        if (this.m_DrafterObj == null)
          this.Init();
        this.m_DrafterObj.OpenMachinablePart(CamObjectType.Contour, solrozoPartID);
      }
      catch (Exception ex)
      {
        Log.WriteLog(ex, "SolrozoCamDrafter TryOpenMachinablePart");
        if (initDrafter)
          return false;
        return this.TryOpenMachinablePart(solrozoPartID, true);
      }
      return true;
    }

    private bool DrawPart(
      Wpm.Implement.Manager.IContext context,
      int solrozoPartID,
      ValvoNia.Cad.Cam3D.Cam3D partCam,
      SolrozoCamDrafterToolingGrants toolingGrants,
      System.Collections.Generic.List<ValvoNia.Base.StartingPoint> bradavanStartingPoints,
      Action<int> sauvegardeReference,
      out System.Collections.Generic.List<RemoteTool> partTools,
      bool resetPart = false)
    {
      partTools = (System.Collections.Generic.List<RemoteTool>) null;
      if (this.m_DrafterObj == null || !this.TryOpenMachinablePart(solrozoPartID))
        return false;
      // Reset deletes every existing profile. Clean and Stick run only when the part has no
      // chamfer, and the part is then saved in either case.
      if (resetPart)
      {
        Log.WriteLog(LogEventType.Info, string.Format("  Reset Part MachinablePart Id '{0}'.", (object) solrozoPartID));
        List<int> intList = new List<int>();
        int cursor;
        for (int profile = this.m_DrafterObj.FirstProfile(out cursor); profile > 0; profile = this.m_DrafterObj.NextProfile(ref cursor))
          intList.Add(profile);
        this.m_DrafterObj.DeleteProfiles(intList.ToArray());
        if (!this.m_DrafterObj.HasChamfer())
        {
          this.m_DrafterObj.Clean();
          this.m_DrafterObj.Stick();
        }
        this.m_DrafterObj.SaveMachinablePart(true);
      }
      Log.WriteLog(LogEventType.Info, string.Format("  Draw Part MachinablePart Id '{0}' values", (object) solrozoPartID));
      this.DrawPartCam(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Holes, bradavanStartingPoints);
      // When chamfer drawing returns false, the geometry is not saved, none of the later steps
      // run, and partTools stays null.
      if (this.DrawPartChamfer(context, partCam.Toolings.Parts.Contours, partCam.Toolings.Parts.Chamfers, bradavanStartingPoints))
      {
        this.m_DrafterObj.SaveGeometry();
        // The callback receives the part id only after SaveGeometry has stored the contour and
        // chamfer geometry.
        sauvegardeReference(solrozoPartID);
        List<PartChamfer> chamfers = partCam.Toolings.Parts.Chamfers;
        if (chamfers != null && chamfers.Count > 0)
        {
          Log.WriteLog(LogEventType.Info, string.Format("  Preparing chamfers & pre cuts MachinablePart Id '{0}'.", (object) solrozoPartID));
          // Bevel preparation happens only when the part has at least one chamfer and the matching
          // flag is set; the precut step runs before the bevel step.
          if (this.PrepBevelPrecut)
            this.m_DrafterObj.PrepBevelPrecut();
          if (this.PrepBevel)
            this.m_DrafterObj.PrepBevel();
        }
        this.DrawPartMarkings(context, partCam.Toolings.Parts.Markings);
        this.SetMillingData(context, partCam.Toolings.Parts.Millings, toolingGrants.MillingOffset);
        this.SetLeadcutData(context, partCam.Toolings.Parts.Leadcuts);
        this.SetScribingData(context, partCam.Toolings.Parts.Scribings);
        // CustomizedMethod chooses between drawing the contours here and running
        // CustomizedStoreTool after the drills have been added.
        if (!this.CustomizedMethod)
          this.DrawPartContours(context, partCam.Toolings.Parts.Contours);
        this.AddRuuviToDrill(context, partCam.Toolings.Parts.Holes, toolingGrants);
        if (this.CustomizedMethod)
          this.CustomizedStoreTool(context, solrozoPartID);
        this.m_DrafterObj.SaveMachinablePart(true);
        // Failing to read the part size is logged but does not fail the draw; Length and Width
        // then keep their previous values.
        try
        {
          DrafterPartInfo partInfo = this.m_DrafterObj.GetPartInfo();
          this.Length = partInfo.Length;
          this.Width = partInfo.Width;
        }
        catch (Exception ex)
        {
          Log.WriteLog(ex, "PartInfo SolrozoCam");
        }
        partTools = this.GetToolsOfMove(context);
        // The tool list is built before the hole map is cleared, because it is read while the map
        // still holds this part's entries.
        this.m_PartHolesDico.Clear();
        return true;
      }
      return false;
    }
  }
}
