/*
 * Describes one assembly line of the CAM export log. It holds the assembly's id, name, phase,
 * GUID, export status and error text, and renders them as one fixed-width text line. The status
 * decides IsValid and the translated status label. Code that holds only an ExportLogRow can read
 * or replace the status through the untyped GetStatus and UpdateStatus pair. The line lays out the
 * same columns as a part row and leaves the part columns blank, so both kinds line up in one log.
 */
using System;

namespace QuavoRio.ExportCAM3D
{
    using ValvoNia.Base;

    internal sealed class ExportLogAssemblyRow : ExportLogRow
    {
        /// <summary>
        /// Starts at -1 until a caller sets it, and doubles as the row's Id.
        /// </summary>
        private int assemblyId;

        private string assemblyName;

        private string phaseName;

        private string assemblyGuid;

        private AssemblyExportStatus status;

        private string error;

        public override int Id => assemblyId;

        /// <summary>
        /// Only Ok counts as valid; Warning and every other status make the assembly invalid.
        /// </summary>
        public override bool IsValid => status == AssemblyExportStatus.Ok;

        public AssemblyExportStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public int AssemblyId
        {
            get
            {
                return assemblyId;
            }
            set
            {
                assemblyId = value;
            }
        }

        public string AssemblyName
        {
            get
            {
                return assemblyName;
            }
            set
            {
                assemblyName = value;
            }
        }

        public string PhaseName
        {
            get
            {
                return phaseName;
            }
            set
            {
                phaseName = value;
            }
        }

        public string AssemblyGuid
        {
            get
            {
                return assemblyGuid;
            }
            set
            {
                assemblyGuid = value;
            }
        }

        public string Error
        {
            get
            {
                return error;
            }
            set
            {
                error = value;
            }
        }

        /// <summary>
        /// Every string defaults to empty rather than null because ToString calls PadLeft on each
        /// one; a new row is Ok and therefore valid until its status is changed.
        /// </summary>
        public ExportLogAssemblyRow()
        {
            type = ExportLogRowType.Assembly;
            assemblyId = -1;
            assemblyName = string.Empty;
            phaseName = string.Empty;
            assemblyGuid = string.Empty;
            status = AssemblyExportStatus.Ok;
            error = string.Empty;
        }

        /// <summary>
        /// Each field is left-padded to its column width and then cut to that width, so Substring
        /// never runs out of range. For example, the 23-character name "BEAM-COLUMN-ASSEMBLY-01"
        /// keeps only "BEAM-COLUMN-ASSEMBLY". Columns are joined by single spaces and the line ends
        /// with a newline.
        /// </summary>
        public override string ToString()
        {
            string text = Traduction.TradWord("EXPORT_ROW_TYPE_LABEL").PadLeft(10, ' ');
            // Time column is fixed at 17 characters; pad then cut, so a value such as "12500 ms"
            // is left-padded and anything over 17 is truncated on the right.
            string text2 = (processTime.TotalMilliseconds.ToString("0.###") + " ms").PadLeft(17, ' ').Substring(0, 17);
            // The id is padded but not cut, since an int prints in at most 11 characters. The five
            // blank columns of widths 20, 12, 36, 20 and 15 sit where a part row puts its part
            // name, id, GUID, profile and length.
            return $"{text}{' '}{phaseName.PadLeft(10, ' ').Substring(0, 10)}{' '}{assemblyName.PadLeft(20, ' ').Substring(0, 20)}{' '}{assemblyId.ToString().PadLeft(12, ' ')}{' '}{assemblyGuid.PadLeft(36, ' ').Substring(0, 36)}{' '}{string.Empty.PadLeft(20, ' ')}{' '}{string.Empty.PadLeft(12, ' ')}{' '}{string.Empty.PadLeft(36, ' ')}{' '}{string.Empty.PadLeft(20, ' ')}{' '}{string.Empty.PadLeft(15, ' ')}{' '}{text2}{' '}{GetTradStatus().PadLeft(25, ' ').Substring(0, 25)}{' '}{error.PadLeft(100, ' ').Substring(0, 100)}{Environment.NewLine}";
        }

        /// <summary>
        /// Unboxes the argument to AssemblyExportStatus; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public override void UpdateStatus(object status)
        {
            this.status = (AssemblyExportStatus)status;
        }

        public override object GetStatus()
        {
            return status;
        }

        /// <summary>
        /// A status value not listed here yields an empty string, so the status column prints as 25
        /// spaces.
        /// </summary>
        private string GetTradStatus()
        {
            switch (status)
            {
                case AssemblyExportStatus.Ok:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_OK");
                case AssemblyExportStatus.InvalidName:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_INVALID_NAME");
                case AssemblyExportStatus.InvalidNumbering:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_INVALID_NUMBERING");
                case AssemblyExportStatus.PreAssembly:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_PRE_ASSEMBLY");
                case AssemblyExportStatus.NoPhase:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_NO_PHASE");
                case AssemblyExportStatus.NoMainPart:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_NO_MAIN_PART");
                case AssemblyExportStatus.InvalidAssembly:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_INVALID_ASSEMBLY");
                case AssemblyExportStatus.Error:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_ERROR");
                case AssemblyExportStatus.Warning:
                    return Traduction.TradWord("EXPORT_ASSEMBLY_STATUS_ERROR_WARNING");
                default:
                    return string.Empty;
            }
        }
    }
}
