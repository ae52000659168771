/*
 * Holds the settings for a plate-nesting export on top of the inherited link options: flags for
 * tandem, palettising, bar nesting, DXF and CAM output, paths for tandem and palettising output,
 * plus a nested Rensaren option set. Most properties store values without checks.
 * ProgramSubDirGroup raises ProgramSubDirGroupChanged only when its value differs from the stored
 * one, so setting the same value twice notifies no one. IsPalettisingExportPathEnabled combines
 * that flag with ExportPalettising.
 */
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    /// <summary>
    /// Serializable so the whole option set, including the nested Rensaren options, can be persisted
    /// with binary serialization; the event field is serialized too unless subscribers are
    /// serializable or detached.
    /// </summary>
    [Serializable()]
    public class ExportOptions : LinkOptions
    {
        private bool addEncryptedHeader;
        private bool tandem;
        private string tandemExportPath;
        private bool camFormat;
        private bool pniSource;
        private ExportRensarenOptions rensarenOptions;
        private bool exportPalettising;
        private string palettisingExportPath;
        private bool exportBarNesting;
        private bool exportDxfFile;
        private bool programSubDirGroup;

        /// <summary>
        /// Raised after programSubDirGroup has been updated, with EventArgs.Empty, so handlers read
        /// the new value from the sender.
        /// </summary>
        public event EventHandler ProgramSubDirGroupChanged;

        public bool AddEncryptedHeader { get => addEncryptedHeader; set => addEncryptedHeader = value; }
        public bool Tandem { get => tandem; set => tandem = value; }
        public string TandemExportPath { get => tandemExportPath; set => tandemExportPath = value; }
        public bool CAMFormat { get => camFormat; set => camFormat = value; }
        public bool PniSource { get => pniSource; set => pniSource = value; }
        public ExportRensarenOptions RensarenOptions { get => rensarenOptions; set => rensarenOptions = value; }
        public bool ExportPalettising { get => exportPalettising; set => exportPalettising = value; }
        public string PalettisingExportPath { get => palettisingExportPath; set => palettisingExportPath = value; }
        public bool ExportBarNesting { get => exportBarNesting; set => exportBarNesting = value; }
        public bool ExportDxfFile { get => exportDxfFile; set => exportDxfFile = value; }
        public bool ProgramSubDirGroup
        {
            get => programSubDirGroup;
            set
            {
                if (programSubDirGroup != value)
                {
                    programSubDirGroup = value;
                    OnProgramSubDirGroupChanged();
                }
            }
        }


        public ExportOptions() : base()
        {
            // Created here so RensarenOptions is never null for a newly constructed instance; the
            // setter can still assign null.
            rensarenOptions = new ExportRensarenOptions();
        }

        /// <summary>
        /// True only when palettising export is on and sub-directory grouping is off; e.g.
        /// ExportPalettising true with ProgramSubDirGroup false gives true, and switching
        /// ProgramSubDirGroup on makes it false.
        /// </summary>
        public bool IsPalettisingExportPathEnabled => exportPalettising && !programSubDirGroup;

        private void OnProgramSubDirGroupChanged()
        {
            // The null-conditional call skips raising when no handler is subscribed.
            ProgramSubDirGroupChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
