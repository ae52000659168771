/*
 * Turns a collection of named characteristics into material-grade and profile objects for the MSPS
 * and MSRO profile classes, and lists profile metadata descriptions for a profile id. Each mapper
 * walks the characteristics and matches their names against a class-specific enum. It copies
 * selected values into the result and keeps the matched items as SpCharacteristic entries,
 * renaming grade items to shared names on the way. The grade mappers then derive a Name from the
 * quality and resilience values, while the profile mapper fills fixed section dimensions from the
 * design code and builds a name only when the class and design are both known. All methods are
 * static and share no state, but the grade mappers change the Atnam of the items passed in.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using ValvoNia.Cad.Cam3D;
    using NormeLin;
    using NormeLin.Plm;
    using NormeLin.Plm.MetaData;
    using Jalvavel.Processes.Base;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Services.Client;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    internal partial class OdPMapper : IDisposable
    {

        #region Static and Const Methods

        #region Helper Methods

        /// <summary>
        /// Builds an MSPS material from the quality and resilience characteristics, then composes
        /// Name from a quality prefix followed by a resilience suffix.
        /// </summary>
        private static SpMaterial MapMSPSGrade(DataServiceCollection<Char> b)
        {
            var z = new SpMaterial()
            {
                ProfileClass = SapProfileClass.MSPS,
            };
            foreach (var item in b)
            {
                // Characteristics whose name is not a member of SapMSPSProfileCharacteristic are
                // skipped and never kept.
                var test = Enum.TryParse(item.Atnam, out SapMSPSProfileCharacteristic atnam);
                if (!test)
                    continue;
                // Set only for quality and resilience, so only those two items end up in
                // Characteristics; if one appears twice, the last value wins but both items are
                // added.
                var unknown = false;
                switch (atnam)
                {
                    case SapMSPSProfileCharacteristic.MS_QUALITA_PS:
                        z.Quality = item.StringValue;
                        // Renames the caller's item in place, so the kept characteristic and the
                        // input collection both carry the shared name from then on.
                        item.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
                        unknown = true;
                        break;

                    case SapMSPSProfileCharacteristic.MS_RESIL_PS:
                        z.Resilience = item.StringValue;
                        item.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
                        unknown = true;
                        break;

                    default:
                        break;
                }
                if (!unknown)
                    continue;
                z.Characteristics.Add(new SpCharacteristic(item));
            }
            // Normalize Name
            string temp = z.Quality;
            // Quality codes map to an "ST" prefix, except "5", which stays "5"; any other quality
            // leaves Name as it was before this switch.
            switch (temp)
            {
                case "23":
                    z.Name = "ST23";
                    break;

                case "27":
                    z.Name = "ST27";
                    break;

                case "25":
                    z.Name = "ST25";
                    break;

                case "55":
                    z.Name = "ST55";
                    break;

                case "52":
                    z.Name = "ST52";
                    break;

                case "56":
                    z.Name = "ST56";
                    break;

                case "5":
                    z.Name = "5";
                    break;
            }

            // Normalize Name
            temp = z.Resilience;
            // "-" replaces the whole name with "5"; every other listed code appends a suffix, e.g.
            // quality "52" with resilience "R" gives "ST52M", and "23" with "20" gives "ST23K".
            // Unlisted resilience codes add nothing.
            switch (temp)
            {
                case "-":
                    z.Name = "5";
                    break;

                case "R":
                    z.Name += "M";
                    break;

                // Both "0" and "0M" append "ST38", just as "2" and "20" both append "K".
                case "0":
                    z.Name += "ST38";
                    break;

                case "0M":
                    z.Name += "ST38";
                    break;

                case "2":
                    z.Name += "K";
                    break;

                case "20":
                    z.Name += "K";
                    break;

                case "KG":
                    z.Name += "KG";
                    break;

                case "KKW":
                    z.Name += "KKW";
                    break;

                case "KK":
                    z.Name += "KK";
                    break;

                case "KM":
                    z.Name += "KM";
                    break;

                case "PK1":
                    z.Name += "PK1";
                    break;

                case "PK2":
                    z.Name += "PK2";
                    break;

                case "GK":
                    z.Name += "GK";
                    break;

                case "GN":
                    z.Name += "GN";
                    break;

                case "NG":
                    z.Name += "NG";
                    break;

                case "ML":
                    z.Name += "ML";
                    break;

                case "W1":
                    z.Name += "W1";
                    break;
            }
            return z;
        }

        /// <summary>
        /// Returns the Description of every metadata row whose Param_ID equals ProfileMetaDataId
        /// and whose Key_1 equals prfId, in table order; no match yields an empty list.
        /// </summary>
        internal static List<string> Filters4MSPSProfile(MetaData_Table profileMetadataTable, int prfId)
        {
            var localVar = new
            {
                commaDec = new NumberFormatInfo(),
                prfId = prfId,
            };
            localVar.commaDec.NumberDecimalSeparator = ",";
            // Rows are compared by their string Param_ID and integer Key_1 columns, so both
            // columns must be readable through GetString and GetInt.
            return profileMetadataTable
                .Where(row => row.GetString("Param_ID") == ProfileMetadataOptions.ProfileMetaDataId && row.GetInt("Key_1") == localVar.prfId)
                .Select<MetaData_Row, string>(s => s.GetString("Description"))?.ToList();
        }

        /// <summary>
        /// Builds a round flowform MSRO profile: class, design code and profile number are kept as
        /// characteristics, and the design code selects a fixed set of section dimensions.
        /// </summary>
        private static SpProfile MapMSROProfile(DataServiceCollection<Char> b)
        {
            var z = new SpProfile()
            {
                ProfileClass = SapProfileClass.MSRO,
                SectionType = SectionType.Round,
                SectionSubType = SectionSubType.Flowform,
            };

            // Hold the design code and the profile number for the dimension lookup and the name
            // after the loop; they stay empty if those characteristics are absent.
            var cat = string.Empty;
            var nprofilo = string.Empty;

            foreach (var item in b)
            {
                var test = Enum.TryParse(item.Atnam, out SapMSROProfileCharacteristic atnam);
                if (!test)
                    continue;
                var unknown = false;
                switch (atnam)
                {
                    case SapMSROProfileCharacteristic.MS_PROFILO_RO:
                        z.Cat = item.StringValue;
                        unknown = true;
                        break;

                    case SapMSROProfileCharacteristic.MS_DESIGN_RO:
                        cat = item.StringValue;
                        unknown = true;
                        break;

                    case SapMSROProfileCharacteristic.MS_NPROFILO_RO:
                        nprofilo = item.StringValue;
                        unknown = true;
                        break;

                    // The weight values are read and discarded and, with unknown left false, are
                    // not added to Characteristics.
                    case SapMSROProfileCharacteristic.MS_PESOSPEC_RO:
                        _ = item.DoublelValue;
                        unknown = false;
                        break;

                    case SapMSROProfileCharacteristic.MS_M2M:
                        _ = item.DoublelValue;
                        unknown = false;
                        break;

                    default:
                        break;
                }
                if (!unknown)
                    continue;
                z.Characteristics.Add(new SpCharacteristic(item));
            }

            // Each known design code sets all six dimensions together, e.g. "055" gives H 65, B
            // 150, C 55, A 31, E 28.5 and E1 9; the dimensions are left untouched for unknown
            // codes.
            switch (cat)
            {
                case "054":
                    z.H = 55;
                    z.B = 125;
                    z.C = 45;
                    z.A = 24;
                    z.E = 24;
                    z.E1 = 8;
                    break;

                case "055":
                    z.H = 65;
                    z.B = 150;
                    z.C = 55;
                    z.A = 31;
                    z.E = 28.5;
                    z.E1 = 9;
                    break;

                case "056":
                    z.H = 75;
                    z.B = 175;
                    z.C = 65;
                    z.A = 38;
                    z.E = 34;
                    z.E1 = 10;
                    break;

                case "057":
                    z.H = 85;
                    z.B = 200;
                    z.C = 75;
                    z.A = 45;
                    z.E = 39.5;
                    z.E1 = 11;
                    break;

                case "0500":
                    z.H = 95;
                    z.B = 200;
                    z.C = 100;
                    z.A = 60;
                    z.E = 45.5;
                    z.E1 = 12;
                    break;

                case "0504":
                    z.H = 105;
                    z.B = 200;
                    z.C = 120;
                    z.A = 72;
                    z.E = 55.5;
                    z.E1 = 12;
                    break;

                case "0550":
                    z.H = 150;
                    z.B = 200;
                    z.C = 150;
                    z.A = 80;
                    z.E = 50;
                    z.E1 = 14;
                    break;

                case "<profile-code>":
                    z.H = 145;
                    z.B = 135;
                    z.C = 65;
                    z.A = 14;
                    z.E = 10;
                    z.E1 = 33;
                    break;

                case "040":
                    z.H = 148;
                    z.B = 135;
                    z.C = 67;
                    z.A = 14;
                    z.E = 10;
                    z.E1 = 36.3;
                    break;

                case "050":
                    z.H = 172;
                    z.B = 150;
                    z.C = 72;
                    z.A = 16.5;
                    z.E = 11.5;
                    z.E1 = 37.5;
                    break;

                // Clearing the code marks the profile as incomplete below, whatever value the
                // characteristic held.
                default:
                    cat = string.Empty;
                    break;
            }

            // Complete only when a class value is present and the design code was recognised; then
            // the name is class, design code, "x" and profile number, e.g. Cat "R", design "055"
            // and number "3" give "R055x3". An incomplete profile keeps its previous Name.
            z.IsComplete = !string.IsNullOrWhiteSpace(z.Cat) && !string.IsNullOrWhiteSpace(cat);
            if (z.IsComplete)
                z.Name = z.Cat + cat + (string.IsNullOrWhiteSpace(cat) ? string.Empty : "x" + nprofilo);

            return z;
        }

        /// <summary>
        /// Builds an MSRO material whose Quality and Name come from the MS_QUALITA_RO
        /// characteristic alone.
        /// </summary>
        private static SpMaterial MapMSROGrade(DataServiceCollection<Char> b)
        {
            var z = new SpMaterial()
            {
                ProfileClass = SapProfileClass.MSRO,
            };
            // Only the first matching item is used; that item is renamed to the shared quality
            // name and kept as the one characteristic.
            var item = b.Where(c => c.Atnam == SapMSROProfileCharacteristic.MS_QUALITA_RO.ToString()).FirstOrDefault();
            if (item != null)
            {
                item.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
                z.Characteristics.Add(new SpCharacteristic(item));
            }
            z.Quality = item != null ? item.StringValue : null;
            // With no quality item, Quality is null but Name becomes an empty string.
            z.Name = z.Quality ?? "";
            return z;
        }

        /// <summary>
        /// Yields no treatment for any input; callers receive null.
        /// </summary>
        private static SpTreatment MapMSROTreatment(DataServiceCollection<Char> b)
        {
            return null;
        }

        /// <summary>
        /// Same row selection as Filters4MSPSProfile: Description of each row whose Param_ID is
        /// ProfileMetaDataId and whose Key_1 equals prfId, or an empty list when none match.
        /// </summary>
        internal static List<string> Filters4MSROProfile(MetaData_Table profileMetadataTable, int prfId)
        {
            var localVar = new
            {
                commaDec = new NumberFormatInfo(),
                prfId = prfId
            };
            localVar.commaDec.NumberDecimalSeparator = ",";
            return profileMetadataTable
                .Where(row => row.GetString("Param_ID") == ProfileMetadataOptions.ProfileMetaDataId && row.GetInt("Key_1") == localVar.prfId)
                .Select<MetaData_Row, string>(s => s.GetString("Description"))?.ToList();
        }

        #endregion

        #endregion
    }
}
