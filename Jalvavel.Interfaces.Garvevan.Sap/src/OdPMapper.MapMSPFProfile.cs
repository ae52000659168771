/*
 * Turns SAP-style characteristic collections into profile and material records for the MSPF and
 * MSPS classes, and builds a list of names from a metadata table. Each mapper walks the collection
 * once. It matches each Atnam against an enum by name, stores the value in a field, and keeps an
 * SpCharacteristic copy of every entry it recognizes. After the loop it derives dimensions,
 * completeness and a display name. The MSPF profile mapper waits until the loop ends to place
 * dimensions, because the shape that gives dim1 to dim3 their meaning can appear anywhere in the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Globalization;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm;
using NormeLin.Plm.MetaData;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        /// <summary>
        /// Dimensions are buffered in locals and only assigned to the profile once the shape is
        /// known, since the same dim1 lands in B, C or H depending on shape.
        /// </summary>
        private static SpProfile MapMSPFProfile(DataServiceCollection<Char> sapCharacteristics)
        {
            // A value of -1 marks "not supplied". Every completeness check requires a value above
            // zero, so a missing or zero dimension leaves the profile incomplete. Radius is
            // optional and is appended only when positive.
            double dim1 = -1d, dim2 = -1d, dim3 = -1d, thickness = -1d, radius = -1d;
            SapMSPFShape shape = SapMSPFShape.Unknown;

            SpProfile hu = new SpProfile();
            hu.ProfileClass = SapProfileClass.MSPF;
            foreach (Char characteristic in sapCharacteristics)
            {
                var enumChar = SapMSPFProfileCharacteristic.Unknown;
                // Names that don't match an enum member are skipped entirely and are not copied
                // into Characteristics. This overload of Enum.TryParse is case-sensitive.
                if (!Enum.TryParse(characteristic.Atnam, out enumChar)) continue;

                var handled = false;
                switch (enumChar)
                {
                    case SapMSPFProfileCharacteristic.MS_PROFILO_PF:
                        hu.Cat = characteristic.StringValue;
                        // A later MS_PROFILO_PF overwrites an earlier one, so the last one wins.
                        // If StringValue is not a shape name, TryParse sets shape to the enum's
                        // default value.
                        Enum.TryParse(characteristic.StringValue, out shape);
                        handled = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_DIM1_PF:
                        dim1 = characteristic.DoublelValue;
                        handled = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_DIM2_PF:
                        dim2 = characteristic.DoublelValue;
                        handled = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_DIM3_PF:
                        dim3 = characteristic.DoublelValue;
                        handled = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_SPESS_PF:
                        thickness = characteristic.DoublelValue;
                        handled = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_RC:
                        radius = characteristic.DoublelValue;
                        handled = true;
                        break;
                }

                // A duplicated characteristic name adds one entry per occurrence, while the
                // dimension fields keep only the last value.
                if (handled)
                    hu.Characteristics.Add(new SpCharacteristic(characteristic));
            }

            // msg collects the dimension text. It is appended to Name only if the profile turns
            // out complete.
            string msg = String.Empty;
            switch (shape)
            {
                // Example: dim1=50, dim2=30, thickness=3, radius=-1 gives B=50, H=30, A=3,
                // complete, msg "50x30x3". string.Format uses the current culture, so decimal
                // separators follow it.
                case SapMSPFShape.U:
                    hu.B = dim1;
                    hu.H = dim2;
                    hu.A = thickness;
                    hu.R = radius;

                    hu.IsComplete = hu.B > 0 && hu.H > 0 && hu.A > 0;
                    msg = string.Format("{0}x{1}x{2}", hu.B, hu.H, hu.A);
                    if (hu.R > 0)
                        msg += string.Format(" R{0}", hu.R);
                    break;
                // OM and C share one four-value layout. Example: dim1=20, dim2=40, dim3=60,
                // thickness=2, radius=4 gives "20x40x60x2 R4".
                case SapMSPFShape.OM:
                case SapMSPFShape.C:
                    hu.C = dim1;
                    hu.B = dim2;
                    hu.H = dim3;
                    hu.A = thickness;
                    hu.R = radius;
                    hu.IsComplete = hu.C > 0 && hu.B > 0 && hu.H > 0 && hu.A > 0;
                    msg = string.Format("{0}x{1}x{2}x{3}", hu.C, hu.B, hu.H, hu.A);
                    if (hu.R > 0)
                        msg += string.Format(" R{0}", hu.R);
                    break;
                // C and B both take dim2 and H takes dim1. C is still part of the completeness
                // check but not of the text, which shows B, H and A.
                case SapMSPFShape.Z:
                    hu.C = dim2;
                    hu.B = dim2;
                    hu.H = dim1;
                    hu.A = thickness;
                    hu.R = radius;
                    hu.IsComplete = hu.C > 0 && hu.B > 0 && hu.H > 0 && hu.A > 0;
                    msg = string.Format("{0}x{1}x{2}", hu.B, hu.H, hu.A);
                    if (hu.R > 0)
                        msg += string.Format(" R{0}", hu.R);
                    break;
                // PL and PA list H before B in the text, and C plays no part in completeness.
                case SapMSPFShape.PL:
                case SapMSPFShape.PA:
                    hu.H = dim1;
                    hu.B = dim2;
                    hu.A = thickness;
                    hu.R = radius;
                    hu.IsComplete = hu.H > 0 && hu.B > 0 && hu.A > 0;
                    msg = string.Format("{0}x{1}x{2}", hu.H, hu.B, hu.A);
                    if (hu.R > 0)
                        msg += string.Format(" R{0}", hu.R);
                    break;
                // Unknown or any unlisted shape leaves the dimensions untouched, so Name later
                // becomes "cross param null".
                default:
                    hu.IsComplete = false;
                    break;
            }

            // This sets the section type and base name. A shape not listed here leaves
            // SectionType, SectionSubType and Name at whatever SpProfile holds by default. OM and
            // C share dimensions above but get different section types here.
            switch (shape)
            {
                case SapMSPFShape.U:
                    hu.SectionType = ValvoNia.Cad.Cam3D.SectionType.Tube;
                    hu.SectionSubType = ValvoNia.Cad.Cam3D.SectionSubType.UPE;
                    hu.Name = "U-Nut Profil";
                    break;
                case SapMSPFShape.C:
                    hu.SectionType = ValvoNia.Cad.Cam3D.SectionType.C;
                    hu.SectionSubType = ValvoNia.Cad.Cam3D.SectionSubType.NOTCHED_CHANNEL;
                    hu.Name = "C-Profil";
                    break;
                case SapMSPFShape.OM:
                    hu.SectionType = ValvoNia.Cad.Cam3D.SectionType.L;
                    hu.SectionSubType = ValvoNia.Cad.Cam3D.SectionSubType.None;
                    hu.Name = "L-Profil";
                    break;
                case SapMSPFShape.PL:
                case SapMSPFShape.PA:
                    hu.SectionType = ValvoNia.Cad.Cam3D.SectionType.Flat;
                    hu.SectionSubType = ValvoNia.Cad.Cam3D.SectionSubType.FLAT_EDGE;
                    hu.Name = "Flachprofil";
                    break;
                case SapMSPFShape.Z:
                    hu.SectionType = ValvoNia.Cad.Cam3D.SectionType.oT;
                    hu.SectionSubType = ValvoNia.Cad.Cam3D.SectionSubType.Z_PROFILE;
                    hu.Name = "Z-Profil";
                    break;
            }

            // The text is appended with no separator, e.g. "U-Nut Profil50x30x3". An incomplete
            // profile has its whole name replaced.
            if (hu.IsComplete)
                hu.Name += msg;
            else
                hu.Name = "cross param null";

            return hu;
        }

        /// <summary>
        /// Reads quality and resilience and renames each matched Atnam in place to its shared
        /// material name. The caller's Char objects are changed, and the stored SpCharacteristic
        /// copies already carry the shared name.
        /// </summary>
        private static SpMaterial MapMSPFGrade(DataServiceCollection<Char> sapCharacteristics)
        {
            SpMaterial hu = new SpMaterial();
            hu.ProfileClass = SapProfileClass.MSPF;
            foreach (Char characteristic in sapCharacteristics)
            {
                var enumChar = SapMSPFProfileCharacteristic.Unknown;
                if (!Enum.TryParse(characteristic.Atnam, out enumChar)) continue;

                var toHandle = false;
                switch (enumChar)
                {
                    case SapMSPFProfileCharacteristic.MS_QUALITA_PF:
                        hu.Quality = characteristic.StringValue;
                        characteristic.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
                        toHandle = true;
                        break;
                    case SapMSPFProfileCharacteristic.MS_RESIL_PF:
                        hu.Resilience = characteristic.StringValue;
                        characteristic.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
                        toHandle = true;
                        break;
                }

                if (toHandle)
                    hu.Characteristics.Add(new SpCharacteristic(characteristic));
            }

            // Only the listed qualities set Name. Both AISI grades change spelling ("AISI-304"
            // becomes "Aisi304"), and any other quality leaves Name as it was.
            switch (hu.Quality)
            {
                case "S235":
                    hu.Name = "S235";
                    break;
                case "S275":
                    hu.Name = "S275";
                    break;
                case "S355":
                    hu.Name = "S355";
                    break;
                case "EN-GJL-200":
                    hu.Name = "EN-GJL-200";
                    break;
                case "AISI-304":
                    hu.Name = "Aisi304";
                    break;
                case "AISI-316L":
                    hu.Name = "Aisi316L";
                    break;
                case "H-AL 6060":
                    hu.Name = "H-AL 6060";
                    break;
            }

            // The suffix is appended directly to the quality name, e.g. S355 with "N" gives
            // "S355Normalized". If Name is still null, += produces the suffix alone. "-" replaces
            // the whole name with "other", even when the quality was recognized.
            switch (hu.Resilience)
            {
                case "R":
                    hu.Name += "STR";
                    break;
                case "00":
                    hu.Name += "NeutralCondition";
                    break;
                case "2":
                    hu.Name += "DoubleCorrosion";
                    break;
                case "M":
                    hu.Name += "WeatherResistant";
                    break;
                case "RW1":
                    hu.Name += "TriedCorrosion1";
                    break;
                case "RW2":
                    hu.Name += "TriedCorrosion2";
                    break;
                case "K":
                    hu.Name += "HighCorrosion";
                    break;
                case "K2":
                    hu.Name += "HighCorrosion2";
                    break;
                case "K3":
                    hu.Name += "HighCorrosion3";
                    break;
                case "K4":
                    hu.Name += "HighCorrosion4";
                    break;
                case "G":
                    hu.Name += "StaticCooled1";
                    break;
                case "G1":
                    hu.Name += "StaticCooled2";
                    break;
                case "G2":
                    hu.Name += "StaticCooled3";
                    break;
                case "G3":
                    hu.Name += "StaticCooled4";
                    break;
                case "N":
                    hu.Name += "Normalized";
                    break;
                case "NL":
                    hu.Name += "NormalizedLiano";
                    break;
                case "W":
                    hu.Name += "CorrosionResistant";
                    break;
                case "W1":
                    hu.Name += "CorrosionResistant1";
                    break;
                case "W2":
                    hu.Name += "CorrosionResistant2";
                    break;
                case "WS":
                    hu.Name += "CorrosionResistantSingle";
                    break;
                case "-":
                    hu.Name = "other";
                    break;
            }

            return hu;
        }

        /// <summary>
        /// Returns the Name of every metadata row that passes the Value and GroupName test, in
        /// table order, with duplicates kept. prfId does not take part in the filter.
        /// </summary>
        internal static List<string> Filters4MSPFProfile(MetaData_Table profileMetadataTable, Int32 prfId)
        {
            NumberFormatInfo commaDec = new NumberFormatInfo();
            commaDec.NumberDecimalSeparator = ".";

            // Keeps rows whose Value is not blank and whose GroupName starts with 'R' or 'W'. Rows
            // with an empty or null GroupName are skipped.
            return profileMetadataTable.Where(e =>
                    string.IsNullOrWhiteSpace(e[TMetaData.Value]?.ToString()) == false
                    && !string.IsNullOrEmpty(e[TMetaData.GroupName]?.ToString())
                    && (e[TMetaData.GroupName].ToString()[0] == 'R' || e[TMetaData.GroupName].ToString()[0] == 'W'))
                .Select(e =>
                {
                    // Interpolation turns a null Name into an empty string, so the list may
                    // contain empty entries.
                    var outStr = $"{e[TMetaData.Name]}";
                    return outStr;
                })
                .ToList();
        }

        /// <summary>
        /// MSPS profiles carry only a category and a design text and get no dimensions. Their
        /// section type and subtype are always None.
        /// </summary>
        private static SpProfile MapMSPSProfile(DataServiceCollection<Char> sapCharacteristics)
        {
            SpProfile hu = new SpProfile();
            foreach (Char characteristic in sapCharacteristics)
            {
                var enumChar = SapMSPSProfileCharacteristic.Unknown;
                if (!Enum.TryParse(characteristic.Atnam, out enumChar)) continue;

                var handled = false;
                switch (enumChar)
                {
                    case SapMSPSProfileCharacteristic.MS_PROFILO_PS:
                        hu.Cat = characteristic.StringValue;
                        handled = true;
                        break;
                    case SapMSPSProfileCharacteristic.MS_DESIGN_PS:
                        hu.Desc = characteristic.StringValue;
                        handled = true;
                        break;
                }

                if (handled)
                    hu.Characteristics.Add(new SpCharacteristic(characteristic));
            }

            hu.SectionType = SectionType.None;
            hu.SectionSubType = SectionSubType.None;
            hu.ProfileClass = SapProfileClass.MSPS;

            // Both strings must be non-blank. The name joins them with no separator, e.g. Cat
            // "HEA" and Desc "200" give "HEA200", and anything missing gives "undefined".
            hu.IsComplete = !string.IsNullOrWhiteSpace(hu.Cat) && !string.IsNullOrWhiteSpace(hu.Desc);
            hu.Name = hu.IsComplete ? hu.Cat + hu.Desc : "undefined";
            return hu;
        }
    }
}
