/*
 * Holds two option sets, one for the CAM export and one for the plate nesting export, each built
 * with fixed values when an ExportOptions is constructed. The section nesting Export passes each
 * set to the matching sub-export. Both properties are get-only, so the instances cannot be
 * replaced, although their own properties remain settable.
 */
using System;
using Jalvavel.Interfaces.Plm.Cam;
using Jalvavel.Interfaces.Plm.PlateNesting.Export;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Plm.PlateSectionNesting
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region Fields
        public Cam.ExportOptions CAMExportOptions { get; } = new Cam.ExportOptions()
        {
            SaveAfterRun = false,
            DataGrouping = DataGroupingType.H2T1,
            DrawingPrefixEnabled = false,
            DrawingPrefixSeparator = "-",
        };
        /// <summary>
        /// Turns Tandem off and, like the CAM options, SaveAfterRun as well.
        /// </summary>
        public PlateNesting.Export.ExportOptions PlateNestingExportOptions { get; } = new() // pour créer une instance avec des paramètre on utilise les accolades
        {
            SaveAfterRun = false,
            Tandem = false,
            TandemExportPath = null,
            CAMFormat = true,
            AddEncryptedHeader = true,
            PniSource = false
        };

        #endregion
        #region Constructor
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ExportOptions()
        {
        }
        #endregion
        #region Public Properties
        #endregion
    }
}
