/*
 * Describes one part line of the CAM export log. It carries the part's id, name, GUID, profile and
 * length, the identifying data of its owning assembly, and an export status and error text.
 * ToString renders all of these as one fixed-width line in the same column order as an assembly
 * row, so both kinds share one layout. The status decides IsValid and the translated status label.
 * Code that holds only an ExportLogRow can read or replace the status untyped through GetStatus
 * and UpdateStatus.
 */
using System;

namespace QuavoRio.ExportCAM3D
{
    using ValvoNia.Base;

    internal sealed class ExportLogPartRow : ExportLogRow
    {
        /// <summary>
        /// Id of the owning assembly, -1 until set; the row's own Id is partId.
        /// </summary>
        private int assemblyId;

        private string assemblyName;

        private string phaseName;

        private string assemblyGuid;

        private int partId;

        private string partName;

        private string partGuid;

        private string partProfile;

        /// <summary>
        /// Printed with up to three decimals; 0.0 by default.
        /// </summary>
        private double partLength;

        private PartExportStatus status;

        private string error;

        public override int Id => partId;

        /// <summary>
        /// Unlike an assembly row, a part with Warning still counts as valid, so only Ok and
        /// Warning pass.
        /// </summary>
        public override bool IsValid => status == PartExportStatus.Ok || status == PartExportStatus.Warning;

        public PartExportStatus Status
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

        public int PartId
        {
            get
            {
                return partId;
            }
            set
            {
                partId = value;
            }
        }

        public string PartName
        {
            get
            {
                return partName;
            }
            set
            {
                partName = value;
            }
        }

        public string PartProfile
        {
            get
            {
                return partProfile;
            }
            set
            {
                partProfile = value;
            }
        }

        public string PartGuid
        {
            get
            {
                return partGuid;
            }
            set
            {
                partGuid = value;
            }
        }

        public double PartLength
        {
            get
            {
                return partLength;
            }
            set
            {
                partLength = value;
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
        /// one. Ids default to -1 and status to Ok, so a new row is valid.
        /// </summary>
        public ExportLogPartRow()
        {
            type = ExportLogRowType.Part;
            assemblyId = -1;
            assemblyName = string.Empty;
            phaseName = string.Empty;
            assemblyGuid = string.Empty;
            partId = -1;
            partName = string.Empty;
            partGuid = string.Empty;
            partProfile = string.Empty;
            partLength = 0.0;
            status = PartExportStatus.Ok;
            error = string.Empty;
        }

        public override string ToString()
        {
            string text = Traduction.TradWord("EXPORT_ROW_TYPE_LABEL").PadLeft(10, ' ');
            // Pad-then-cut keeps each column exactly its width. An int prints in at most 11
            // characters, so the 12-character cut never removes digits.
            string text2 = assemblyId.ToString().PadLeft(12, ' ').Substring(0, 12);
            string text3 = assemblyName.PadLeft(20, ' ').Substring(0, 20);
            string text4 = partProfile.PadLeft(20, ' ').Substring(0, 20);
            // Formats with the current culture's decimal separator: 6000 prints as "6000" and
            // 1234.56789 as "1234.568", then the text is right-aligned in 15 characters.
            string text5 = partLength.ToString("0.###").PadLeft(15, ' ').Substring(0, 15);
            // A processTime of 1.5 seconds gives "1500 ms", left-padded to 17 characters.
            string text6 = (processTime.TotalMilliseconds.ToString("0.###") + " ms").PadLeft(17, ' ').Substring(0, 17);
            // Assembly columns come first, then part name, part id (padded only), part GUID,
            // profile, length, time, status and error, each separated by a single space.
            return text + ' ' + phaseName.PadLeft(10, ' ').Substring(0, 10) + ' ' + text3 + ' ' + text2 + ' ' + assemblyGuid.PadLeft(36, ' ').Substring(0, 36) + ' ' + partName.PadLeft(20, ' ').Substring(0, 20) + ' ' + partId.ToString().PadLeft(12, ' ') + ' ' + partGuid.PadLeft(36, ' ').Substring(0, 36) + ' ' + text4 + ' ' + text5 + ' ' + text6 + ' ' + GetTradStatus().PadLeft(25, ' ').Substring(0, 25) + ' ' + error.PadLeft(100, ' ').Substring(0, 100) + Environment.NewLine;
        }

        /// <summary>
        /// Unboxes the argument to PartExportStatus; a null argument throws NullReferenceException.
        /// </summary>
        public override void UpdateStatus(object status)
        {
            this.status = (PartExportStatus)status;
        }

        public override object GetStatus()
        {
            return status;
        }

        /// <summary>
        /// A status value not listed here yields an empty string, which prints as a blank
        /// 25-character status column.
        /// </summary>
        private string GetTradStatus()
        {
            switch (status)
            {
                case PartExportStatus.Ok:
                    return Traduction.TradWord("EXPORT_PART_STATUS_OK");
                case PartExportStatus.UnknownProfile:
                    return Traduction.TradWord("EXPORT_PART_STATUS_UNKNOWN_PROFILE");
                case PartExportStatus.ConcretePart:
                    return Traduction.TradWord("EXPORT_PART_STATUS_CONCRETE_PART");
                case PartExportStatus.UnknownMaterial:
                    return Traduction.TradWord("EXPORT_PART_STATUS_UNKNOWN_MATERIAL");
                case PartExportStatus.InvalidName:
                    return Traduction.TradWord("EXPORT_PART_STATUS_INVALID_NAME");
                case PartExportStatus.InvalidNumbering:
                    return Traduction.TradWord("EXPORT_PART_STATUS_INVALID_NUMBERING");
                case PartExportStatus.InvalidPart:
                    return Traduction.TradWord("EXPORT_PART_STATUS_INVALID_PART");
                case PartExportStatus.InvalidGeometry:
                    return Traduction.TradWord("EXPORT_PART_STATUS_INVALID_GEOMETRY");
                case PartExportStatus.Error:
                    return Traduction.TradWord("EXPORT_PART_STATUS_ERROR");
                case PartExportStatus.Warning:
                    return Traduction.TradWord("EXPORT_PART_STATUS_ERROR_WARNING");
                default:
                    return string.Empty;
            }
        }
    }
}
