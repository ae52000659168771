using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Processes.Plm.Import
{
    /// <summary>
    /// The run steps Cam3DProjectImportManager's main piece calls (RunReading, RunAnalysis, RunImport) and no piece holds,
    /// written over the pieces' own routines: the pieces hold several import flows side by side, and each step runs the one
    /// whose own texts and comments name that work.
    /// </summary>
    public partial class Cam3DProjectImportManager
    {
        /// <summary>
        /// The import log's structure: one log item per part, then one per assembly (the assembly items copy their values from
        /// their main part's item, so the parts come first).
        /// </summary>
        private void ReadProjectStructure()
        {
            CreatePartLorroLors();
            CreateAssemblyLorroLors();
        }

        /// <summary>
        /// Reads the part data (each part's tooling or IFC analysis, its log item's profile and dimensions), then the assembly
        /// data (each assembly's corrected orientation on its items and weld paths): the two passes that log "Reading Part
        /// Data" and "Reading Assembly Data".
        /// </summary>
        private void ReadParts()
        {
            ReadPartData();
            ReadAssemblyData();
        }

        /// <summary>
        /// Recognises the drilling references of every beam part from its part type's probing settings, under the rule the
        /// tooling analysis applies them by (ToolingsAnalyzer.UpdatePart: beams only, when SetProbingDrill is on), so parts
        /// read through the IFC analyzer, which takes no reference updater, get theirs too.
        /// </summary>
        private void RecognitionAllReferences()
        {
            if (!Param.SetProbingDrill || _link.Cam3D == null)
                return;

            foreach (Cam3D cam3D in _link.Cam3D)
            {
                foreach (Part part in cam3D.ProjectStructure.Parts)
                {
                    var profileItem = part.GetPartProfileItem();
                    if (profileItem == null || profileItem.ProfileType != ProfileType.Beam)
                        continue;

                    new PartReferenceUpdater(part, PartTypes).UpdatePart();
                }
            }
        }

        /// <summary>
        /// The contour errors RunAnalysis sets when the contour analysis parameter is on: the toolings of every part that lie
        /// out of its section (markings and holes out of the profile, holes overlapping: SetToolingStatus, which logs each bar
        /// and lists it in the part mark/hole error sets).
        /// </summary>
        private void SetContourError()
        {
            if (_link.Cam3D == null)
                return;

            foreach (Cam3D cam3D in _link.Cam3D)
            {
                foreach (Part part in cam3D.ProjectStructure.Parts)
                    SetToolingStatus(part);
            }
        }

        /// <summary>
        /// The conflicts RunAnalysis always sets after the reference recognition. No piece or part shows which conflicts a
        /// Cam3D import looks for, so this throws.
        /// </summary>
        private void SetConflict()
        {
            throw new NotImplementedException("Cam3DProjectImportManager.SetConflict: the conflict checks are in no piece");
        }

        /// <summary>
        /// Indexes the models' base data (profiles, material types, materials, paintings, treatments, products, addresses,
        /// employees, categories, typologies, customers) into the per-model dictionaries the import steps read.
        /// </summary>
        private void BuildDictionary()
        {
            ImportCam3DData();
        }

        /// <summary>
        /// Imports the projects' structure: project conversions, the project dictionary, drawings, parts with their key
        /// items and GUIDs, and assemblies (ImportProject).
        /// </summary>
        private void ImportStructureProject()
        {
            ImportProject();
        }

        /// <summary>
        /// Completes the imported rows: the assemblies' welds, then each imported part's CAM and analysis code.
        /// </summary>
        private void ImportBridadorProject()
        {
            ImportWelds();
            IionImport_ImportCam3D();
        }

        /// <summary>
        /// The complex-project processing of the pieces' other import flow (IonImport_InternalHardProcessImport). No piece
        /// shows its work, so this throws.
        /// </summary>
        private void IionImport_ProcessComplexProjects()
        {
            throw new NotImplementedException("Cam3DProjectImportManager.IionImport_ProcessComplexProjects: the complex-project processing is in no piece");
        }

        /// <summary>
        /// The tooling repair TryFixPartGeometry runs after the analysed toolings are added back. No piece shows it, so this
        /// throws (TryFixPartGeometry logs the failure and returns false).
        /// </summary>
        private void FixTooling(Part part)
        {
            throw new NotImplementedException("Cam3DProjectImportManager.FixTooling: the tooling repair is in no piece");
        }

        /// <summary>
        /// A joint part belongs to a welded assembly when one of its assemblies carries welds.
        /// </summary>
        private bool IsAssemblyWeldPartAssembly(Part part)
        {
            if (part == null || part.Assemblies == null)
                return false;

            return part.Assemblies.Any(pa =>
            {
                Assembly assembly = pa.GetAssembly();
                return assembly != null && assembly.GetToolings() != null && assembly.GetToolings().Welds != null && assembly.GetToolings().Welds.Count > 0;
            });
        }

        /// <summary>
        /// Turns a part's STEP file into its geometry. No part of the tree reads STEP into part geometry, so this throws.
        /// </summary>
        private void ConvertPartExternalFileToPartGeometryObject(Part part)
        {
            throw new NotImplementedException("Cam3DProjectImportManager.ConvertPartExternalFileToPartGeometryObject: no STEP-to-geometry conversion in the tree");
        }
    }

    /// <summary>
    /// Translation keys of another version that SetMarkingStatus/SetHoleStatus log (out of section, holes overlapping). Their
    /// texts did not come with the commit, so each throws NotSupportedException.
    /// </summary>
    internal static class VC_ValvoNia_Base_Exceptions_TitleException
    {
        public static string cOutOfProfil => throw new NotSupportedException("VC_ValvoNia_Base_Exceptions_TitleException.cOutOfProfil: the text did not come with the commit");
        public static string cHolesOverlap => throw new NotSupportedException("VC_ValvoNia_Base_Exceptions_TitleException.cHolesOverlap: the text did not come with the commit");
    }

    /// <summary>The log module name of another version that DoImport logs a failed part under; its text did not come: its name in
    /// words (chosen).</summary>
    internal static class Module_Plm
    {
        public static string CAM3DPLM => "Cam3D PLM import";
    }
}
