using System;
using Jalvavel.Hmi.Models;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    /// <summary>
    /// The members of the Telsazo export that its pieces use and no piece declares: the names of the probing
    /// step files, the preview marker of a converted part and the TPA conversion of a panel program.
    /// </summary>
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// The extension of a probing step's program ("project, part, STEP" + this); chosen.
        /// </summary>
        private const string extensionPositioning = ".pos";

        /// <summary>
        /// The extension of the G-code outline of the probed plate written beside the step's program; chosen.
        /// </summary>
        private const string extensionFitWarrantiedProbing = ".fit";

        /// <summary>
        /// The extension of the plate's fitting matrix, which the positioning step saves (Path.ChangeExtension); chosen.
        /// </summary>
        private const string extension_matrix = ".matrix";

        /// <summary>
        /// The matrix file a later step reads in place of its own "STEP" + extensionPositioning: the one that the
        /// positioning step saved (PROBING_RACK with one program, POSITIONING with ten).
        /// </summary>
        private const string extensionProbing = "PROBING_RACK" + extension_matrix;

        private const string extensionHolesAfterProbing = "POSITIONING" + extension_matrix;

        /// <summary>
        /// The probing data of the part ("project, part" + this) that the reorienting steps read; chosen.
        /// </summary>
        private const string extension_json = ".json";

        private const string extension_json_holes = "_holes.json";

        /// <summary>
        /// The preview a converted part gets in place of its SVG: the marker that MakeProgramForCommand replaces by
        /// the part's own preview ("Exported").
        /// </summary>
        private static class TFileExtentions
        {
            public const string transfer = "Exported";
        }

        /// <summary>
        /// Drops the multi-arcs from the part's tooling paths (each as its path's GetWithoutMultiArcs gives it), so that
        /// the distances to the probed outline are measured on plain curves.
        /// </summary>
        private static void RemoveMultiArcs(Part part)
        {
            var toolings = part.GetToolings();
            if (toolings == null)
                return;
            foreach (PartTooling tooling in toolings)
                tooling.Path3D?.GetWithoutMultiArcs();
        }

        /// <summary>
        /// Turns the panel program of a part (other than a beam) into the TPA form; no piece shows the conversion.
        /// </summary>
        private void ConvertToTpa(ObjectsListCollection collection)
        {
            throw new NotSupportedException("Telsazo Export.ConvertToTpa: no piece shows the TPA conversion of a panel program");
        }
    }
}
