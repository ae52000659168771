using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Data = NormeLin;
using ProjectStructure = ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
  /// <summary>
  /// The export's members that Run and ExportAssemblyToXml call and no piece of this version holds. Export.3-9 are other
  /// versions' copies (over fields and types in no part), so nothing shows the mesh, coordinate system, accessory and hole
  /// steps: each throws, and an assembly stops at its first part mesh with that message.
  /// </summary>
  public partial class Export
  {
    /// <summary>The name written before the application version in each assembly node's CadSource: this link's name.</summary>
    private string m_PluginName => Name;

    /// <summary>
    /// The per-assembly step Run logs: Run reads null as a failed assembly and logs any other text, while
    /// ExportAssemblyToXml returns null once its file is written and a message otherwise. The message is not handed on.
    /// </summary>
    private string ExportAssembly(Data.Plm.Assembly.Assembly_Row row, string dirPath)
    {
      return ExportAssemblyToXml(row, dirPath) == null ? string.Empty : null;
    }

    private devDept.Eyeshot.Entities.Solid GetGraphicsMesh(PartGraphics partGraphics, bool useRealProfiles)
    {
      throw new NotSupportedException("Tallalor export: GetGraphicsMesh is in no piece of this version");
    }

    private bool IsPartExportable(Part part)
    {
      throw new NotSupportedException("Tallalor export: IsPartExportable is in no piece of this version");
    }

    private CoordinateSystem3D GetGlobalCoordinateSystem(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem)
    {
      throw new NotSupportedException("Tallalor export: GetGlobalCoordinateSystem is in no piece of this version");
    }

    private void CreateAccessoryNode(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateAccessoryNode is in no piece of this version");
    }

    private void CreateFeatureHoleRound(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateFeatureHoleRound is in no piece of this version");
    }

    private void CreateFeatureHoleRectangular(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateFeatureHoleRectangular is in no piece of this version");
    }

    private void CreateFeatureHoleUShaped(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateFeatureHoleUShaped is in no piece of this version");
    }

    private void CreateFeatureHoleThreaded(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateFeatureHoleThreaded is in no piece of this version");
    }

    private void CreateFeatureHoleSlotted(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotSupportedException("Tallalor export: CreateFeatureHoleSlotted is in no piece of this version");
    }
  }
}
