/*
 * Turns the SAP characteristics of an MSLA item into the mapper's own objects: a flat rectangular
 * profile, a material grade name, plate dimensions and a stock flag on a part. Each static method
 * walks the same characteristic collection on its own. It picks out entries whose Atnam matches a
 * SapMSLAProfileCharacteristic name and ignores every other entry. MapMSLAGrade renames the
 * quality and resilience characteristics in place, so any pass over the same collection made after
 * it sees the shared names instead of the MSLA ones.
 */
using System;
using System.Data.Services.Client;

using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        /// <summary>
        /// Builds the profile from the thickness characteristic alone. Only a positive thickness
        /// marks the profile complete and gives it a numbered name; otherwise it is named "FLAT".
        /// </summary>
        private static SpProfile MapMSLAProfile(DataServiceCollection<Char> characteristics, SapProfileClass profileClass = SapProfileClass.MSLA)
        {
            // prepara contenitore profilo
            var sapProfile = new SpProfile { ProfileClass = profileClass };

            // itera caratteristiche
            foreach (var ch in characteristics)
            {
                var cType = SapMSLAProfileCharacteristic.Unknown;

                // tenta convertire
                if (!Enum.TryParse(ch.Atnam, out cType)) continue;

                // found keeps Characteristics limited to the entries the switch actually handled.
                // With a single case, that means only MS_SPESS_LA entries are added.
                var found = false;

                // con swich assegna caratteristica a proprietà 
                switch (cType)
                {
                    case SapMSLAProfileCharacteristic.MS_SPESS_LA:
                        // If the collection holds the thickness more than once, the last one wins,
                        // but each occurrence is still added to Characteristics.
                        sapProfile.A = ch.DoublelValue;
                        found = true;
                        break;
                }
                if (found) sapProfile.Characteristics.Add(new SpCharacteristic(ch));
            }

            // compila del profilo
            sapProfile.IsComplete = sapProfile.A > 0;
            // The section type and subtype are set the same way whether or not the profile is
            // complete.
            sapProfile.SectionType = SectionType.Rectangular;
            sapProfile.SectionSubType = SectionSubType.Flat;

            // compila nome
            sapProfile.Name = sapProfile.IsComplete
                ? string.Format($"{Param.GetGussetPrefix()}{sapProfile.A:00}")
                : "FLAT";

            // ritorna il profilo
            return sapProfile;
        }

        /// <summary>
        /// Reads quality and resilience into the material, then builds Name in two steps. The
        /// quality code picks a base grade, a suffix chosen from the resilience code is appended,
        /// and the result is cut to 31 characters.
        /// </summary>
        private static SpMaterial MapMSLAGrade(DataServiceCollection<Char> characteristics, SapProfileClass profileClass = SapProfileClass.MSLA)
        {
            // prepara contenitore materiale
            var sapMaterial = new SpMaterial { ProfileClass = profileClass };

            // itera caratteristiche
            foreach (var ch in characteristics)
            {
                // The same case-sensitive name match as in the profile mapping; characteristics of
                // other classes are ignored.
                if (!Enum.TryParse(ch.Atnam, out SapMSLAProfileCharacteristic cType)) continue;

                var found = false;

                switch (cType)
                {
                    case SapMSLAProfileCharacteristic.MS_QUALITA_LA:
                        sapMaterial.Quality = ch.StringValue;
                        // The caller's characteristic object is renamed to the shared material
                        // name before the SpCharacteristic is built from it. A later Enum.TryParse
                        // of this object against the MSLA enum therefore no longer yields
                        // MS_QUALITA_LA.
                        ch.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
                        found = true;
                        break;
                    case SapMSLAProfileCharacteristic.MS_RESIL_LA:
                        sapMaterial.Resilience = ch.StringValue;
                        // As with quality, the resilience characteristic is renamed in place to
                        // its shared name before it is recorded.
                        ch.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
                        found = true;
                        break;
                }

                if (found) sapMaterial.Characteristics.Add(new SpCharacteristic(ch));
            }

            // mappa la qualità sul nome del materiale
            var quality = sapMaterial.Quality;
            // Exact, case-sensitive match of the quality code to a grade name. Several codes share
            // one grade, for example "61.50", "61.52" and "62.70" all give "S355J2". A null or
            // unlisted quality matches no case and leaves Name as it was.
            switch (quality)
            {
                case "Fe250":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "Fe275":
                    sapMaterial.Name = "S275JR";
                    break;
                case "Fe360":
                    sapMaterial.Name = "S355JR";
                    break;
                case "61.10":
                    sapMaterial.Name = "S275JR";
                    break;
                case "61.50_O":
                    sapMaterial.Name = "S355J2";
                    break;
                case "61.50":
                    sapMaterial.Name = "S355J2";
                    break;
                case "61.52_O":
                    sapMaterial.Name = "S355J2";
                    break;
                case "61.52":
                    sapMaterial.Name = "S355J2";
                    break;
                case "62.70":
                case "S355JZ":
                    sapMaterial.Name = "S355J2";
                    break;
                case "701A":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "702A":
                    sapMaterial.Name = "S275JR";
                    break;
                case "703A":
                    sapMaterial.Name = "S355JR";
                    break;
                case "704A":
                    sapMaterial.Name = "S355J2";
                    break;
                case "706A":
                    sapMaterial.Name = "S355J2W";
                    break;
                case "A":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "A 284":
                    sapMaterial.Name = "HB";
                    break;
                case "A 314":
                    sapMaterial.Name = "S355JR";
                    break;
                case "A 315":
                    sapMaterial.Name = "S355JR";
                    break;
                case "A 317":
                    sapMaterial.Name = "S355J2";
                    break;
                case "A 330":
                    sapMaterial.Name = "S355J2W";
                    break;
                case "A 430":
                    sapMaterial.Name = "S355K2";
                    break;
                case "A20":
                    sapMaterial.Name = "S235JRG1";
                    break;
                case "A37":
                case "A37B":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "A37BN":
                    sapMaterial.Name = "S235JRG2+N";
                    break;
                case "LM-0":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "LM0C":
                case "SOST STRUT EN10025-2-S235JR":
                    sapMaterial.Name = "S235JRG2";
                    break;
                case "LM-1":
                case "LM1C":
                    sapMaterial.Name = "S275J0";
                    break;
                case "SOST STRUT EN10025-2-S275":
                case "SOST STRUT EN10025-2-S275JR":
                    sapMaterial.Name = "S275JR";
                    break;
                case "LM-2":
                    sapMaterial.Name = "S355J2";
                    break;
                case "LM2C":
                    sapMaterial.Name = "S355K2";
                    break;
                case "SOST STRUT EN10025-2-S355":
                case "SOST STRUT EN10025-2-S355J2":
                    sapMaterial.Name = "S355J2";
                    break;
                case "SOST STRUT EN10025-2-S355K2":
                    sapMaterial.Name = "S355K2";
                    break;
                case "SOST STRUT EN10025-2-S355J2W":
                    sapMaterial.Name = "S355J2W";
                    break;
                case "SOST STRUT EN10025-2-SSOST-GRADO-SSSOST-GRADO-SS":
                    sapMaterial.Name = "SOST GRADO SS";
                    break;
                case "SSA0":
                    sapMaterial.Name = "S235JRG2";
                    break;
            }

            // prendi la resilienza del grade
            var resilience = sapMaterial.Resilience;
            // A null resilience skips the suffix step. Lengths other than 1 to 4 and unmatched
            // codes append nothing, so Name stays at the base grade.
            if (resilience != null)
                switch (resilience.Length)
                {
                    // 1 carattere
                    case 1:
                        {
                            // A single-character code chooses the suffix directly. For example,
                            // quality "Fe360" with resilience "2" gives "S355JR" plus "J2", that
                            // is "S355JRJ2".
                            switch (resilience[0])
                            {
                                case 'G':
                                    sapMaterial.Name += "JR";
                                    break;
                                case '0':
                                    sapMaterial.Name += "JR";
                                    break;
                                case '2':
                                    sapMaterial.Name += "J2";
                                    break;
                                case 'N':
                                    sapMaterial.Name += "J0";
                                    break;
                                case 'P':
                                    sapMaterial.Name += "J2W";
                                    break;
                                case 'R':
                                    sapMaterial.Name += "JR";
                                    break;
                                case 'Q':
                                    sapMaterial.Name += "J0";
                                    break;
                                case '-':
                                    sapMaterial.Name += "JR";
                                    break;
                            }

                            break;
                        }
                    // 2 caratteri
                    case 2:
                        {
                            // Two-character codes are split on their first character and then
                            // checked against the whole string. "KM" appends "K2", while "KX"
                            // reaches the 'K' branch, fails the check and appends nothing.
                            switch (resilience[0])
                            {
                                case 'G':
                                    {
                                        if (resilience == "G/")
                                            sapMaterial.Name += "JR";
                                        break;
                                    }
                                case 'Q':
                                    {
                                        if (resilience == "QL")
                                            sapMaterial.Name += "J0";
                                        break;
                                    }
                                case 'R':
                                    {
                                        if (resilience == "R/")
                                            sapMaterial.Name += "JR";
                                        break;
                                    }
                                case 'K':
                                    {
                                        if (resilience == "KM")
                                            sapMaterial.Name += "K2";
                                        break;
                                    }
                                case 'M':
                                    {
                                        if (resilience == "MW")
                                            sapMaterial.Name += "K2";
                                        else if (resilience == "MV")
                                            sapMaterial.Name += "K2";
                                        break;
                                    }
                                case 'N':
                                    {
                                        if (resilience == "N/")
                                            sapMaterial.Name += "JR";
                                        break;
                                    }
                                case '0':
                                    {
                                        if (resilience == "0/")
                                            sapMaterial.Name += "JR";
                                        break;
                                    }
                                case '2':
                                    {
                                        if (resilience == "2/")
                                            sapMaterial.Name += "J2";
                                        break;
                                    }
                            }

                            break;
                        }
                    // 3 caratteri
                    case 3:
                        {
                            // Three-character codes follow the same pattern. For example, "RWS"
                            // and "RWH" both append "H2", and "RRP" appends "JR".
                            switch (resilience[0])
                            {
                                case 'G':
                                    {
                                        if (resilience == "G2N")
                                            sapMaterial.Name += "J2";
                                        break;
                                    }
                                case 'K':
                                    {
                                        if (resilience == "KE1")
                                            sapMaterial.Name += "K2";
                                        break;
                                    }
                                case 'M':
                                    {
                                        if (resilience == "M3N")
                                            sapMaterial.Name += "K2";
                                        else if (resilience == "M3K")
                                            sapMaterial.Name += "K2";
                                        break;
                                    }
                                case 'N':
                                    {
                                        if (resilience == "NW1")
                                            sapMaterial.Name += "J2W";
                                        else if (resilience == "N/.")
                                            sapMaterial.Name += "JR";
                                        else if (resilience == "N/1")
                                            sapMaterial.Name += "J2W";
                                        break;
                                    }
                                case 'R':
                                    {
                                        if (resilience == "RWS" || resilience == "RWH")
                                            sapMaterial.Name += "H2"; 
                                        else if (resilience == "RRP")
                                            sapMaterial.Name += "JR";
                                        break;
                                    }
                            }
                            break;
                        }
                    // 4 caratteri
                    case 4:
                        {
                            // Four-character codes are split on their third character rather than
                            // their first. "GWN7" has 'N' at index 2, so it reaches the 'N' branch
                            // and appends "J2W".
                            switch (resilience[2])
                            {
                                case 'N':
                                    {
                                        if (resilience == "GWN7")
                                            sapMaterial.Name += "J2W";

                                        break;
                                    }
                                case '1':
                                    {
                                        if (resilience == "GWP1")
                                            sapMaterial.Name += "J0";

                                        break;
                                    }
                                case 'W':
                                    {
                                        if (resilience == "GWL1" || resilience == "GWN1" || resilience == "GW/ )" || resilience == "G")
                                            sapMaterial.Name += "H0";

                                        break;
                                    }
                            }
                            break;
                        }
                }

            // tronsiamo il nome a 31 caratteri
            sapMaterial.Name = new string(sapMaterial.Name.Take(31).ToArray());

            // ritorna il materiale
            return sapMaterial;
        }

        private static SpTreatment MapMSLATreatment(DataServiceCollection<Char> characteristics, SapProfileClass profileClass = SapProfileClass.MSLA)
        {
            return null;
        }

        /// <summary>
        /// Collects plate shape and sizes from the characteristics, then checks them against the
        /// shape. It returns null when the shape is not one of the five known ones or a size that
        /// the shape needs is negative.
        /// </summary>
        private static SpDimensions MapMSLADimensions(DataServiceCollection<Char> characteristics)
        {
            // prepara contenitore
            var sapDim = new SpDimensions();

            foreach (var ch in characteristics)
            {
                // Entries whose names are not MSLA characteristics are skipped, and a repeated
                // characteristic overwrites the earlier value.
                if (!Enum.TryParse(ch.Atnam, out SapMSLAProfileCharacteristic ctype)) continue;

                switch (ctype)
                {
                    case SapMSLAProfileCharacteristic.MS_PROD_LA:
                        {
                            // Maps the product code to a plate shape with an exact, case-sensitive
                            // match. Any other code, including a null value, sets Unknown, which
                            // the check below turns into a null result.
                            switch (ch.StringValue)
                            {
                                case "TUB":
                                    sapDim.PlateShape = SapPlateShapes.Sagoma;
                                    break;
                                case "PLO":
                                    sapDim.PlateShape = SapPlateShapes.Piastra;
                                    break;
                                case "LAM":
                                    sapDim.PlateShape = SapPlateShapes.Lamiera;
                                    break;
                                case "DIS":
                                    sapDim.PlateShape = SapPlateShapes.Disco;
                                    break;
                                case "ANE":
                                    sapDim.PlateShape = SapPlateShapes.Anello;
                                    break;
                                default:
                                    sapDim.PlateShape = SapPlateShapes.Unknown;
                                    break;
                            }
                        }
                        break;
                    case SapMSLAProfileCharacteristic.MS_LUNGH:
                        sapDim.Lenght = ch.DoublelValue;
                        break;
                    case SapMSLAProfileCharacteristic.MS_LARG_LA:
                        sapDim.Width = ch.DoublelValue;
                        break;
                    case SapMSLAProfileCharacteristic.MS_DIAMINT_LA:
                        sapDim.InnerDiameter = ch.DoublelValue;
                        break;
                    case SapMSLAProfileCharacteristic.MS_DIAMEST_LA:
                        sapDim.OuterDiameter = ch.DoublelValue;
                        break;
                }
            }

            // Only negative sizes are rejected; a zero length or width still passes for Piastra
            // and Lamiera.
            if (sapDim.PlateShape == SapPlateShapes.Piastra || sapDim.PlateShape == SapPlateShapes.Lamiera)
            {
                if (sapDim.Lenght < 0 || sapDim.Width < 0)
                    return null;
            }
            else if (sapDim.PlateShape == SapPlateShapes.Sagoma)
            {
                // For Sagoma, any length and width read from the characteristics are discarded, so
                // they do not carry into the dimensions.
                sapDim.Lenght = 0;
                sapDim.Width = 0;
            }
            else if (sapDim.PlateShape == SapPlateShapes.Disco)
            {
                // A disc needs only the outer diameter; the inner diameter and the length and
                // width are not checked.
                if (sapDim.OuterDiameter < 0)
                    return null;
            }
            else if (sapDim.PlateShape == SapPlateShapes.Anello)
            {
                // A ring fails if either diameter is negative. The inner diameter is not compared
                // with the outer one.
                if (sapDim.OuterDiameter < 0 || sapDim.InnerDiameter < 0)
                    return null;
            }
            else
                return null;

            return sapDim;
        }

        /// <summary>
        /// Copies the stock characteristic onto the part and changes nothing else on it.
        /// </summary>
        private static void MapMSLAComment(DataServiceCollection<Char> characteristics, SpPart part)
        {
            // Matches by comparing the raw Atnam with the enum member name using ordinal string
            // equality rather than Enum.TryParse, and takes the first match. FirstOrDefault gives
            // null when no entry is present.
            var stockFlag = characteristics
                .Where(g => g.Atnam == SapMSLAProfileCharacteristic.MS_STOCK_LA.ToString())
                .Select(g => g.StringValue)
                .FirstOrDefault();

            // A missing, empty or whitespace-only value leaves any StockFlag already on the part
            // untouched.
            if (!string.IsNullOrWhiteSpace(stockFlag))
                part.StockFlag = stockFlag;
        }
    }
}
