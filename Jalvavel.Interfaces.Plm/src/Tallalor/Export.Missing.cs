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
  /// The export's members that Run and ExportAssemblyToXml call and no piece of this version holds. Export.GeneratePart to
  /// Export.GetHoleCoordinateSystem are other versions' pieces whose routines have other names and shapes (GeneratePart, AddHoles, GetSolidIntersect ...), so
  /// nothing shows this version's mesh, coordinate system, accessory and hole steps: each throws, and an assembly stops at
  /// its first part mesh with that message. Below them, the routines that those pieces call and no piece holds.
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

    // Routines that the other versions' pieces Export.GeneratePart to Export.AddWeld call and no piece holds (their names are another build's);
    // nothing shows which frame or section each builds, so each throws.
    private CoordinateSystem3D GetPartTransform(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem)
    {
      throw new NotImplementedException("Tallalor export: GetPartTransform: no piece shows the frame it returns");
    }

    private CoordinateSystem3D GetAccessotyPositionSystem(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part)
    {
      throw new NotImplementedException("Tallalor export: GetAccessotyPositionSystem: no piece shows the frame it returns");
    }

    private CoordinateSystem3D GetTransformationGlobalFacingPartLocalZero(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part)
    {
      throw new NotImplementedException("Tallalor export: GetTransformationGlobalFacingPartLocalZero: no piece shows the frame it returns");
    }

    private CoordinateSystem3D GetCoordinateGlobalFacingPartWithMatrix(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem)
    {
      throw new NotImplementedException("Tallalor export: GetCoordinateGlobalFacingPartWithMatrix: no piece shows the frame it returns");
    }

    /// <summary>Export.AddHoles's frame of the assembly item that a hole point is taken into (an obfuscated name of another build).</summary>
    private CoordinateSystem3D ezx(TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part)
    {
      throw new NotImplementedException("Tallalor export: ezx: no piece shows the frame it returns");
    }

    private void GenerateStiffener(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotImplementedException("Tallalor export: GenerateStiffener: no piece shows the section it builds");
    }

    private void GeneratePlate(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotImplementedException("Tallalor export: GeneratePlate: no piece shows the section it builds");
    }

    private void GenerateBilge(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotImplementedException("Tallalor export: GenerateBilge: no piece shows the section it builds");
    }

    private void GenerateDoubleBottom(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotImplementedException("Tallalor export: GenerateDoubleBottom: no piece shows the section it builds");
    }

    private void GenerateBrace(TAccessoryItem accessoryItem, TAssemblyItem structureNode, ProjectStructure.Assembly assembly, AssemblyItem assemblyItem, Part part, PartItem partItem)
    {
      throw new NotImplementedException("Tallalor export: GenerateBrace: no piece shows the section it builds");
    }

    // The solid booleans that Export.GetHoleCoordinateSystem's GetSolidIntersect calls as Jalvavel.Graphics.EyeshotHelper's, a class in no part
    // (written there, it would hide ValvoNia.Cad.Graphics.EyeshotHelper in the 41 files that name it bare): they rest on
    // the 3D engine's solid booleans, which the Eyeshot stand-in does not compute, so each throws.
    private static devDept.Eyeshot.Entities.Solid GetSolidByIntersection(devDept.Eyeshot.Entities.Solid solid, devDept.Eyeshot.Entities.Solid tool, bool fast)
    {
      throw new NotSupportedException("Tallalor export: GetSolidByIntersection: the Eyeshot stand-in computes no solid booleans");
    }

    private static devDept.Eyeshot.Entities.Solid GetSolidByRemoveDifference(devDept.Eyeshot.Entities.Solid solid, devDept.Eyeshot.Entities.Solid part, devDept.Eyeshot.Entities.Solid tool, bool fast)
    {
      throw new NotSupportedException("Tallalor export: GetSolidByRemoveDifference: the Eyeshot stand-in computes no solid booleans");
    }

    private static devDept.Eyeshot.Entities.Solid GetSolidByRemove(devDept.Eyeshot.Entities.Solid solid, devDept.Eyeshot.Entities.Solid tool, bool fast)
    {
      throw new NotSupportedException("Tallalor export: GetSolidByRemove: the Eyeshot stand-in computes no solid booleans");
    }

    // Export._AddWeld's weld key separators (another build's texts): nothing shows them, so each read throws.
    private static string spDelimiter2 => throw new NotImplementedException("Tallalor export: spDelimiter2: no piece shows its text");

    private static string spDelimiter3 => throw new NotImplementedException("Tallalor export: spDelimiter3: no piece shows its text");

    private static string spDelimiter4 => throw new NotImplementedException("Tallalor export: spDelimiter4: no piece shows its text");
  }
}
