namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using System;

    /// <summary>
    /// The girder CAM export's stages after SearchPartGraphics, which SetAssemblyRow runs in turn (Export.PrepareMesh,
    /// CreateStructure, ExportCam3D and ExportStp): the meshes are prepared, the structure is built (part functions,
    /// crossing analysis, orientation), the CAM file is written, then the optional STEP file. The routines below hold what
    /// those stages call and no piece holds under that name.
    /// </summary>
    public partial class Export
    {
        /// <summary>
        /// Loads the error-free parts into the scene and orients it; the orientation runs the crossing analysis that gives
        /// each part its function.
        /// </summary>
        private void AssignPartFunctions()
        {
            LoadPartEntities();
            OrientPartEntities();
        }

        /// <summary>
        /// The CAM file's holes: the corner holes (which give the corner points), the trial holes, the separator and flange
        /// limit lines (which the scribing-derived holes read), then the marking holes.
        /// </summary>
        private void AddHoles()
        {
            GetHoles();
            ConstructCoteIPAlea();
            ConstructLinesTag();
            AddMarkingHoles();
        }

        /// <summary>The CAM file's markings: the parts' scribings, then their text marks.</summary>
        private void AddMarkings()
        {
            ExportScribings();
            ComputeIntCamMarks();
        }

        private void ValidateParts()
        {
            throw new NotSupportedException("Girder CAM export: ValidateParts is in no piece of this version");
        }

        private void SortParts()
        {
            throw new NotSupportedException("Girder CAM export: SortParts is in no piece of this version");
        }

        private void CreateAssembly()
        {
            throw new NotSupportedException("Girder CAM export: CreateAssembly is in no piece of this version");
        }

        private void CreateParts()
        {
            throw new NotSupportedException("Girder CAM export: CreateParts is in no piece of this version");
        }

        private void AddCuts()
        {
            throw new NotSupportedException("Girder CAM export: AddCuts is in no piece of this version");
        }

        private void AddFooter()
        {
            throw new NotSupportedException("Girder CAM export: AddFooter is in no piece of this version");
        }
    }
}
