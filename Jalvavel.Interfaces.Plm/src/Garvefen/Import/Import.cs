/*
 * Imports XML beam-processing projects and turns each one into a Cam3D model. The work runs in
 * BgwImportDoWork, which needs a valid license. For each XML file, it fills in any part without
 * inline NC data from a file beside the XML, then calls Convert. Convert builds one project,
 * drawing and assembly. It places each part converted from DSTV using its frame and can add welds.
 * ConvertInternal fills _PartItems, which ConvertWelds then reads, so the two must run in that
 * order for the same project. Finished models collect in a LinkImportResult that GetResult
 * returns, and options arrive through the dialog, SetOptions or DeserializeOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad;
using NormeLin;
using Jalvavel.Forms.Data.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.Garvefen.Import
{
  using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;

  [LinkObjectInfo(9)]
  public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
  {
    /// <summary>
    /// Holds the imported models and exposes a writable log text and error flag. Add skips null, so
    /// a conversion that returns null leaves no empty entry.
    /// </summary>
    private class LinkImportResult : ElnoRa.Link.LinkImportResult
    {
      private string _Log;
      private bool _HasErrors;

      public string Log
      {
        get
        {
          return _Log;
        }
        set
        {
          _Log = value;
        }
      }

      public bool HasErrors
      {
        get
        {
          return _HasErrors;
        }
        set
        {
          _HasErrors = value;
        }
      }

      public LinkImportResult()
      {
        _Log = string.Empty;
        _HasErrors = false;
      }

      public void Add(Cam3D cam3D)
      {
        if (cam3D != null)
          base.Cam3D.Add(cam3D);
      }

      public void SetUnitMode(LinkImportUnitMode unitMode)
      {
        base.UnitMode = unitMode;
      }
    }

    /// <summary>
    /// Passed to the options form in ShowDialogOptions, and set through SetReadOnly.
    /// </summary>
    private bool _Readonly;
    private FeatureInfo _FeatureInfo;
    private ImportOptions options;
    private LinkImportResult _LinkImportResult;
    /// <summary>
    /// Maps each part's external id, cut to at most 36 characters, to its part item. It is rebuilt
    /// for every project in ConvertInternal, and ConvertWelds looks up weld parts in it.
    /// </summary>
    private Dictionary<string, PartItem> _PartItems;
    private Matrix _Matrix3D;

    public override bool HasOptions
    {
      get
      {
        return true;
      }
    }

    public override string Name
    {
      get
      {
        return "Garvefen";
      }
    }

    public override bool SingleFile
    {
      get
      {
        return false;
      }
    }

    public override bool LookInSubFolders
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// The feature info is only fetched when Manager is initialized. Otherwise it stays null,
    /// CheckLicense returns false, and both the import and the options dialog throw
    /// ProtectException.
    /// </summary>
    public Import()
    {
      if (Manager.Initialized)
        _FeatureInfo = Manager.CompleteFeatureInfoList[Features.IFCImport];
      options = new ImportOptions();
    }

    private void Repository_SaveError(object sender, NormeLinBaseSaveErrorEventArgs e)
    {
      throw e.Exception;
    }

    /// <summary>
    /// Returns as a string, in the form of a filter specific to the app chosen for this Plugin.
    /// </summary>
    /// <returns></returns>
    public override string GetFileFilter()
    {
      return "XML (*.xml)|*.xml";
    }

    /// <summary>
    /// Cancellation is checked before each file, after each part and after conversion. A cancelled
    /// run stops at once and leaves models already added in the result.
    /// </summary>
    protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
    {
      _LinkImportResult = new LinkImportResult();

      Cam3D cam3D = new Cam3D();
      bgwImport.LogEnabled = true;

      if (!CheckLicense())
      {
        throw new ProtectException();
      }

      bgwImport.ReportProgress(0, "");

      // An error in one file is logged by the catch below and the loop goes on with the next file.
      for (int i = 0; i < filePath.Length; ++i)
      {
        string fileName = Path.GetFileName(filePath[i]);
        string directory = Path.GetDirectoryName(filePath[i]);

        if (bgwImport.CancellationPending)
        {
          e.Cancel = true;
          return;
        }

        try
        {
          Xml.Project project = Serializer.Deserialize(filePath[i]);

          List<string> done = new List<string>();
          // This header is only logged when at least one NC file was missing, as the check on
          // done.Count shows.
          string log = ValvoNia.Base.Traduction.TradWord("NC missing") + ":" + System.Environment.NewLine;

          foreach (Xml.Part part in project.Sequence.Load.Batch.Nest.Beam.Assembly)
          {
            // Parts with inline NC data are kept as they are; the others take the text of the file
            // named by their reference, looked up in the XML's folder.
            if (string.IsNullOrEmpty(part.NcData))
            {
              string pathNc = Path.Combine(directory, part.Reference.FileName);
              if (File.Exists(pathNc))
              {
                part.NcData = File.ReadAllText(pathNc);
              }
              else if (!done.Contains(pathNc))
              {
                done.Add(pathNc);
                log += part.Reference.FileName + System.Environment.NewLine;
              }
            }

            if (bgwImport.CancellationPending)
            {
              e.Cancel = true;
              return;
            }
          }

          if (done.Count > 0)
          {
            bgwImport.AddLogMessage(log);
          }

          string nameProject = Path.GetFileNameWithoutExtension(fileName);
          Cam3D cam3DProject = Convert(project, nameProject);
          if (bgwImport.CancellationPending)
          {
            e.Cancel = true;
            return;
          }

          _LinkImportResult.Add(cam3DProject);
        }
        catch (Exception ex)
        {
          bgwImport.AddLogMessage(ex);
        }

        // Progress is reported before counting the current file. With 4 files, this reports 0, 25,
        // 50 and 75, and the final call below reports 100.
        bgwImport.ReportProgress(i * 100 / filePath.Length, fileName);
      }

      bgwImport.ReportProgress(100);
    }

    /// <summary>
    /// Shows tje Dialog Options
    /// </summary>
    /// <returns>Dialogresult</returns>
    public override DialogResult ShowDialogOptions()
    {
      if (!CheckLicense())
      {
        throw new ProtectException();
      }

      DialogResult result = DialogResult.None;
      // The form is disposed when the using block ends, whatever dialog result it returned.
      using (FormImportOptionsManager manager = new FormImportOptionsManager(options, _Readonly))
      {
        manager.Load();
        result = manager.ShowDialog();
      }

      return result;
    }

    /// <summary>
    /// Sets the excape options. Useful for setting options by an API.
    /// </summary>
    /// <param name="options">Options</param>
    public override void SetOptions(LinkOptions options)
    {
      // A null argument keeps the current options. Options of another type throw
      // ArgumentOutOfRangeException.
      if (options != null)
      {
        ImportOptions _Options = options as ImportOptions;
        if (_Options == null)
          throw new ArgumentOutOfRangeException();

        this.options = _Options;

        // When the unit default flag is set, the global unit overrides the unit in the given
        // options.
        if (Param.UniteDefaut)
        {
          this.options.Unit = Param.Unite;
        }
      }
    }

    /// <summary>
    /// Gets the escape options.
    /// </summary>
    /// <returns>OPtions</returns>
    public override LinkOptions GetOptions()
    {
      return options;
    }

    /// <summary>
    /// Serializes the Options in xml.
    /// </summary>
    /// <returns>xml</returns>
    public override string SerializeOptions()
    {
      return LinkDllLoader.Serialize(options);
    }

    /// <summary>
    /// Desearializes the Options from a xml code.
    /// </summary>
    /// <param name="xml">xml</param>
    public override void DeserializeOptions(string xml)
    {
      // Falls back to default options when the XML gives null or an object that is not
      // ImportOptions, so options is never left null.
      options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
      if (options == null)
        options = new ImportOptions();

      if (Param.UniteDefaut)
      {
        options.Unit = Param.Unite;
      }
    }

    public override bool CheckLicense()
    {
      return _FeatureInfo != null && _FeatureInfo.IsValid;
    }

    public void SetReadOnly(bool value)
    {
      _Readonly = value;
    }

    public bool Restitution
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Gets the Cam3D Result
    /// </summary>
    /// <returns>Cam3D</returns>
    public ILinkImportResult GetResult()
    {
      // Stays null until an import has started, because the result is only created in
      // BgwImportDoWork.
      return _LinkImportResult;
    }

    /// <summary>
    /// Returns null as soon as cancellation is seen, either after the structure is built or after
    /// welds are added. Welds are only added when the welds parameter is on.
    /// </summary>
    private Cam3D Convert(Xml.Project project, string name = "")
    {
      // Cam3DType.Model3D in another version: this one builds every imported model as Import (DXF, STEP, NCX, BOM),
      // the type AddCam3D merges by its assemblies.
      Cam3D cam3D = new Cam3D(Cam3DType.Import);
      ConvertInternal(cam3D, project, name);
      if (bgwImport.CancellationPending)
        return null;

      if (Param.Welds)
      {
        ConvertWelds(cam3D, project);
        if (bgwImport.CancellationPending)
          return null;
      }

      return cam3D;
    }

    /// <summary>
    /// Head values are matched by name without regard to case, and a later duplicate overrides an
    /// earlier one. The project, drawing and assembly are created lazily from the first converted
    /// model. If no part has NC data, nothing is added to the model.
    /// </summary>
    private void ConvertInternal(Cam3D cam3DProject, Xml.Project project, string name = "")
    {
      ValvoNia.Cad.Cam3D.ProjectStructure.Project itemProject = null;
      Drawing drawing = null;
      Assembly assembly = null;
      AssemblyDrawing assemblyDrawing = null;

      string name_ = string.Empty;
      string material = string.Empty;
      string description = string.Empty;
      int quantity = 1;

      bool hasLength = false;
      double length = 0.0;
      bool hasWidth = false;
      double width = 0.0;
      bool hasDepth = false;
      double depth = 0.0;

      _PartItems = new Dictionary<string, PartItem>();

      foreach (Xml.KeyValuePair hv in project.Sequence.Load.Batch.Nest.Beam.Head.HeadValues)
      {
        if (hv.Name.ToLowerInvariant() == "profile")
        {
          name_ = hv.Value;
        }
        else if (hv.Name.ToLowerInvariant() == "material")
        {
          material = hv.Value;
        }
        else if (hv.Name.ToLowerInvariant() == "type")
        {
          description = hv.Value;
        }
        else if (hv.Name.ToLowerInvariant() == "number")
        {
          quantity = hv.Value.ToInt32(0);
        }
        else if (hv.Name.ToLowerInvariant() == "length")
        {
          hasLength = true;
          length = hv.Value.ToDouble(0.0);
        }
        else if (hv.Name.ToLowerInvariant() == "width")
        {
          hasWidth = true;
          width = hv.Value.ToDouble(0.0);
        }
        else if (hv.Name.ToLowerInvariant() == "depth")
        {
          hasDepth = true;
          depth = hv.Value.ToDouble(0.0);
        }
      }

      foreach (Xml.Part part in project.Sequence.Load.Batch.Nest.Beam.Assembly)
      {
        if (!string.IsNullOrEmpty(part.NcData))
        {
          // The DSTV converter may return several models for one NC text, and each one goes
          // through the steps below.
          foreach (Cam3D cam3D in DstvConverter.ToCam3D(part.NcData, this.options.Dstv))
          {
            // Names come from the XML when present; otherwise they come from the first converted
            // model.
            if (itemProject == null)
            {
              if (!string.IsNullOrEmpty(project.Name))
                itemProject = new ValvoNia.Cad.Cam3D.ProjectStructure.Project(project.Name);
              else
                itemProject = new ValvoNia.Cad.Cam3D.ProjectStructure.Project(cam3D.ProjectStructure.Projects[0].Name);
              cam3DProject.ProjectStructure.Projects.Add(itemProject);
            }

            if (drawing == null)
            {
              if (!string.IsNullOrEmpty(project.Sequence.Name))
                drawing = new Drawing(project.Sequence.Name);
              else
                drawing = new Drawing(cam3D.ProjectStructure.Drawings[0].Name);
              drawing.ProjectId = itemProject.Id;
              cam3DProject.ProjectStructure.Drawings.Add(drawing);
            }

            if (assembly == null)
            {
              if (string.IsNullOrEmpty(name))
                assembly = new Assembly(project.Sequence.Load.Batch.Nest.Beam.Head.Name);
              else
                assembly = new Assembly(name);
              cam3DProject.ProjectStructure.Assemblies.Add(assembly);
              assemblyDrawing = new AssemblyDrawing(drawing.Id, 1);
              assembly.Drawings.Add(assemblyDrawing);
              assemblyDrawing.Quantity = quantity;
              assembly.Description = description;

              if (hasLength)
                assembly.Length = length;

              if (hasWidth)
                assembly.Width = width;

              if (hasDepth)
                assembly.Depth = depth;

              // One assembly item with an identity matrix is created per unit of the head "number"
              // value. A value of zero or one that cannot be parsed gives quantity 0 and no items,
              // and ConvertWelds then adds no welds.
              for (int i = 0; i < quantity; i++)
              {
                AssemblyItem assemblyItem = new AssemblyItem(i, assemblyDrawing.Id);
                assemblyItem.Matrix = Matrix.Identity(4);
                assembly.AssemblyItems.Add(assemblyItem);
              }
            }

            // The sub-model takes the shared project, drawing and assembly names before it is
            // merged or matched by part name.
            cam3D.ProjectStructure.Projects[0].Name = itemProject.Name;
            cam3D.ProjectStructure.Drawings[0].Name = drawing.Name;
            cam3D.ProjectStructure.Assemblies[0].Name = assembly.Name;

            int number = 0;
            // A part whose name is already in the model gets a new item rather than a second part.
            // For example, with 2 existing items, the new item is numbered 2 and the quantity
            // becomes 3.
            Part itemPart = cam3DProject.ProjectStructure.Parts.FindByName(cam3D.ProjectStructure.Parts[0].Name);
            if (itemPart != null)
            {
              number = itemPart.PartItems.Count;
              itemPart.Assemblies[0].Quantity = number + 1;
            }
            else
            {
              cam3DProject.AddCam3D(cam3D);
              itemPart = cam3DProject.ProjectStructure.Parts.FindByName(cam3D.ProjectStructure.Parts[0].Name);
              itemPart.Assemblies[0].Quantity = 1;
            }

            PartGuid guid = new PartGuid(0);
            // Ids longer than 36 characters keep only their last 36 characters through Right, the
            // same trimming ConvertWelds applies to face references.
            if (part.Id.Length <= 36)
              guid.ExternalGuid = part.Id;
            else
              guid.ExternalGuid = part.Id.Right(36);

            PartItem itemPartItem = new PartItem(number, itemPart.Assemblies[0].Id);

            itemPartItem.Guids.Add(guid);
            itemPart.PartItems.Add(itemPartItem);
            // Dictionary.Add throws on a repeated id. The exception reaches the catch in
            // BgwImportDoWork, which logs it and skips the file.
            _PartItems.Add(guid.ExternalGuid, itemPartItem);

            ConvertFrame(itemPartItem, part.Frame);

            // The main part is the first one whose profile and material names exactly equal the
            // head "profile" and "material" values; the comparison is case-sensitive. When either
            // head value is empty, no main part is set.
            if (assembly.MainPartId < 0)
            {
              if (!string.IsNullOrEmpty(name_) && !string.IsNullOrEmpty(material))
              {
                if (itemPart.GetProfile().Name.Equals(name_) && itemPart.GetMaterial().Name.Equals(material))
                {
                  assembly.MainPartId = itemPart.Id;
                  _Matrix3D = itemPartItem.Matrix;
                  // Every assembly item gets the main part's external id as its guid.
                  foreach (AssemblyItem assemblyItem in assembly.AssemblyItems)
                  {
                    AssemblyGuid itemAssemblyObjectGuid = new AssemblyGuid();
                    if (part.Id.Length <= 36)
                      itemAssemblyObjectGuid.ExternalGuid = part.Id;
                    else
                      itemAssemblyObjectGuid.ExternalGuid = part.Id.Right(36);
                    assemblyItem.Guids.Add(itemAssemblyObjectGuid);
                  }
                }
              }
            }

            if (bgwImport.CancellationPending)
              return;
          }
        }

        if (bgwImport.CancellationPending)
          return;
      }
    }

    /// <summary>
    /// Builds the placement matrix from the frame's base point and its X and Y direction vectors,
    /// taken from local to global. L and T sections are turned by minus pi about X, and Z sections
    /// by minus pi over 2. The inverse of the profile origin transformation for the chosen origin
    /// is then multiplied on the right. That way the part item's matrix places the profile from its
    /// bottom-left, bottom-right or center origin.
    /// </summary>
    private void ConvertFrame(PartItem partItem, Xml.Frame frame)
    {
      Profile profile = partItem.GetPart().GetProfile();

      Matrix matrix = new CoordinateSystem3D(frame.Base.GetAsPoint(), frame.Rx.GetAsVector(), frame.Ry.GetAsVector()).FromLocalToGlobal().Matrix;

      Transformation3D tranformation3D = null;
      ValvoNia.Cad.Cam3D.SectionType sectionType = profile.Type;
      if (sectionType == ValvoNia.Cad.Cam3D.SectionType.L || sectionType == ValvoNia.Cad.Cam3D.SectionType.T)
      {
        tranformation3D = new Rotation3D(Vector3D.AxisX, -System.Math.PI);
      }
      else if (sectionType == ValvoNia.Cad.Cam3D.SectionType.Z)
        tranformation3D = new Rotation3D(Vector3D.AxisX, -System.Math.PI / 2);

      if (tranformation3D != null)
        matrix = matrix * tranformation3D.Matrix;

      Cam3DItemOrigin cam3DItemOrigin = null;
      sectionType = profile.Type;
      if (sectionType == ValvoNia.Cad.Cam3D.SectionType.L || sectionType == ValvoNia.Cad.Cam3D.SectionType.T)
        cam3DItemOrigin = new Cam3DItemOrigin(OriginType.BottomLeft); // XMinYMin in another version
      else if (sectionType == ValvoNia.Cad.Cam3D.SectionType.Z)
        cam3DItemOrigin = new Cam3DItemOrigin(OriginType.BottomRight); // XMaxYMin in another version
      else
        cam3DItemOrigin = new Cam3DItemOrigin(OriginType.Center);

      Transformation3D transformation3D = Cam3DHelper.GetPartOriginTransformation(partItem.GetPart().GetProfileItem(), cam3DItemOrigin);
      if (transformation3D != null)
      {
        Matrix matrix3D = null;
        // The origin transformation is inverted so that it undoes the shift the origin introduces.
        transformation3D.Matrix.Inverse(out matrix3D);
        matrix = matrix * matrix3D;
      }

      partItem.Matrix = matrix;
    }

    private void ConvertWelds(Cam3D cam3D, Xml.Project project)
    {
      // Welds are only added when the model has exactly one assembly. A project where no part had
      // NC data has none, so it gets no welds.
      if (cam3D.ProjectStructure.Assemblies.Count == 1)
      {
        Assembly assembly = cam3D.ProjectStructure.Assemblies[0];

        foreach (Xml.Seam seam in project.Sequence.Load.Batch.Nest.Beam.Process.Welding)
        {
          // A seam is only used when its first contour point has at least two face references,
          // because the weld needs two part ids.
          if (seam.Contour != null && seam.Contour.Count > 0 &&
              seam.Contour[0].FaceRefs != null && seam.Contour[0].FaceRefs.Count > 1)
          {
            // The main part is taken from the first face reference, and the secondary part from
            // the first reference with a different id. For references A, A, B, this gives main A
            // and secondary B. If all the ids are equal, the secondary stays equal to the main.
            string mainPartId = seam.Contour[0].FaceRefs[0].PartId;
            string secondaryPartId = seam.Contour[0].FaceRefs[0].PartId;
            foreach (Xml.FaceRef faceRef in seam.Contour[0].FaceRefs)
            {
              if (faceRef.PartId != seam.Contour[0].FaceRefs[0].PartId)
              {
                secondaryPartId = faceRef.PartId;
                break;
              }
            }
            if (mainPartId.Length > 36)
              mainPartId = mainPartId.Right(36);

            if (secondaryPartId.Length > 36)
              secondaryPartId = secondaryPartId.Right(36);

            // Both parts must have been imported in this project, and the weld is attached to the
            // first assembly item.
            if (this._PartItems.ContainsKey(mainPartId) && this._PartItems.ContainsKey(secondaryPartId) && assembly.AssemblyItems.Count > 0)
            {
              AssemblyWeld weld = new AssemblyWeld();

              weld.Guids.Add(seam.Id);
              weld.MainPartItemId = this._PartItems[mainPartId].Id;
              weld.MainPartId = this._PartItems[mainPartId].GetPart().Id;
              weld.SecondaryPartItemId = this._PartItems[secondaryPartId].Id;
              weld.SecondaryPartId = this._PartItems[secondaryPartId].GetPart().Id;
              weld.AssemblyItemId = assembly.AssemblyItems[0].Id;
              weld.Shape = AssemblyWeldShape.Continuous; // Straigth in another version: one unbroken seam
              weld.AboveLine.Type = AssemblyWeldType.Fillet;
              // The seam's A value gives the fillet size, and it falls back to 0 when it cannot be
              // parsed.
              weld.AboveLine.Size = seam.A.ToDouble(0.0);

              Path3D path3D = new Path3D();
              path3D.IsOpened = true;

              if (seam.Contour.Count > 0)
              {
                Point3D pointMain = seam.Contour[0].GetAsPoint();
                // Consecutive contour points are joined into an open path. Points p0, p1 and p2
                // give the segments p0-p1 and p1-p2, while a single point gives an empty path.
                for (int j = 1; j < seam.Contour.Count; j++)
                {
                  Point3D pointSecondary = seam.Contour[j].GetAsPoint();
                  Segment3D segment3D = new Segment3D(pointMain, pointSecondary);
                  path3D.Curves.Add(segment3D);
                  // The point is cloned so that the next segment does not share the same instance
                  // as the end of the last one.
                  pointMain = pointSecondary.Clone() as Point3D;
                }

                weld.AbovePath = path3D;
              }

              assembly.AddTooling(weld);
            }
          }

          // Cancellation is checked after each seam, and welds already added stay on the assembly.
          if (bgwImport.CancellationPending)
            return;
        }
      }
    }
  }
}
