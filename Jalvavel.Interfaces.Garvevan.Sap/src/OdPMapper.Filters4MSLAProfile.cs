/*
 * Turns characteristic query results into SpProfile and SpMaterial objects for the MSPC profile
 * class, and builds filter strings from profile metadata tables. Each mapping method walks one
 * characteristic collection and keeps only rows whose Atnam parses to
 * SapMSPCProfileCharacteristic. It copies matched values into fields and records the kept rows as
 * SpCharacteristic entries, then derives completeness, section shape and a display name from those
 * fields. The filter methods pick metadata rows by row id and join code and value with the
 * separator from Externals.Sap. The methods here are static and share no state, so their call
 * order does not matter.
 */
#region
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Globalization;
using System.Linq;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Support;
using NormeLin.Plm.MetaData;
using Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model;
using System.Net.Http;
using Newtonsoft.Json;
using Simple.OData.Client;
#endregion
namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        #region Profiles
        /// <summary>
        /// Each metadata row whose valueRelativeId equals prfId gives one filter string
        /// "CustomerValue", then the separator, then "garvevanValue". No match gives an empty list,
        /// and duplicate rows give duplicate strings.
        /// </summary>
        internal static List<string> Filters4MSLAProfile(MetaData_Table profileMetadataTable, int prfId)
        {
            NumberFormatInfo commaDec = new NumberFormatInfo();
            commaDec.NumberDecimalSeparator = string.Format(",");
            // Rows are tested in the order the table enumerates them, and ToList keeps that order.
            // The row id goes through ToInt32(0) before it is compared with prfId.
            return (from mtDataRow in profileMetadataTable
                    where mtDataRow.MDT_ROW_ID.ToInt32(0) == prfId
                    select string.Format("{0}{1}{2}",mtDataRow.MDT_CODE,Externals.Sap.E_ProfilAssFilterSepatartorL ,
                                              mtDataRow.MDT_C)).ToList();

    }


        /// <summary>
        /// Builds one profile from a characteristic collection. It first fills the dimension and
        /// text fields, then uses them to set IsComplete, the section shape and the Name. Later
        /// steps read fields that earlier ones set, so the order of the blocks below matters.
        /// </summary>
        private static SpProfile MapMSPCProfile(DataServiceCollection<Char> charateristicQueryResult)
        {
            SpProfile newProfile = new SpProfile();
            newProfile.ProfileClass = SapProfileClass.MSPC;
            foreach (var result in charateristicQueryResult)
            {
                SapMSPCProfileCharacteristic characteristic = SapMSPCProfileCharacteristic.Unknown;
                // A row whose Atnam fails to parse is skipped completely: it sets no field and is
                // not added to Characteristics.
                if (Enum.TryParse(result.Atnam, out characteristic))
                {

                    // Parsed names outside the seven handled cases, Unknown among them, reach
                    // default. They are left out of Characteristics, so that list holds only rows
                    // that fed a field.
                    bool ignore = false;
                    switch (characteristic)
                    {
                        case SapMSPCProfileCharacteristic.MS_PROFILO_PC:
                            newProfile.Cat = result.StringValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_FINITURA_PC:
                            newProfile.Desc = result.StringValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_RC:
                            // R is stored here, but the completeness test and the name built below
                            // never read it.
                            newProfile.R = result.DoublelValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_DMAG_PC:
                            newProfile.H = result.DoublelValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_SPESS2_PC:
                            newProfile.E = result.DoublelValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_SPESS_PC:
                            newProfile.A = result.DoublelValue;
                            break;
                        case SapMSPCProfileCharacteristic.MS_DMIN_PC:
                            newProfile.B = result.DoublelValue;
                            break;
                        default:
                            ignore = true;
                            break;
                    }
                    if (!ignore)
                    {
                        // Each mapped row adds its own entry. If a name appears twice, the field
                        // keeps the last value, but Characteristics gets both rows.
                        newProfile.Characteristics.Add(new SpCharacteristic(result));
                    }
                }
            }
            // A profile counts as complete only with a non-blank Cat, a non-blank Desc and a
            // positive H. Missing A, B or E does not make it incomplete.
            newProfile.IsComplete = !string.IsNullOrWhiteSpace(newProfile.Cat) &&
                                     !string.IsNullOrWhiteSpace(newProfile.Desc) && newProfile.H > 0;
            // The shape checks run in this order and the first set holding Cat wins. If Cat is in
            // none of them, SectionType, SectionSubType and Name keep whatever values SpProfile
            // starts with.
            if (Constants.SapMSPCruShaped.Contains(newProfile.Cat))
            {
                newProfile.SectionType = SectionType.Round;
                newProfile.Name = string.Format("Tond");
                newProfile.SectionSubType = SectionSubType.lnk;
            }
            else if (Constants.SapMSPCbShaped.Contains(newProfile.Cat))
            {
                newProfile.SectionType = SectionType.Circular;
                newProfile.SectionSubType = SectionSubType.lnk;
                // A bar with no positive thickness takes H as A. For example, H=20 and A=0 give
                // A=20, so the name later ends in "x20".
                newProfile.A = newProfile.A > 0 ? newProfile.A : newProfile.H;
                newProfile.Name = string.Format("Barra");
            }
            else if (Constants.SapMSPCl1Shaped.Contains(newProfile.Cat))
            {
                newProfile.SectionType = SectionType.L;
                newProfile.SectionSubType = SectionSubType.Unknown;
                newProfile.Name = string.Format("Ang L");
                // An L angle with no positive B is treated as equal-legged. B then equals H, so
                // the name below leaves B out.
                if (newProfile.B <= 0)
                {
                    newProfile.B = newProfile.H;
                }
            }
            else if (Constants.SapMSPCt1Shaped.Contains(newProfile.Cat))
            {
                newProfile.SectionType = SectionType.T;
                newProfile.SectionSubType = SectionSubType.Usef;
                newProfile.Name = string.Format("Ang T");
            }
            if (newProfile.IsComplete)
            {
                // Appends dimensions straight after the shape name, with no space between them. B
                // is written only when it is positive and differs from H, and E only when it is
                // positive and differs from A. Example: an L with H=50, B=0 (set to 50 above), A=5
                // and E=0 gives "Ang L50 x5".
                newProfile.Name += string.Format("{0} {1}{2}{3}", newProfile.H,
                    (newProfile.B > 0) && (newProfile.B != newProfile.H) ? "x" + newProfile.B : "",
                    newProfile.A > 0 ? "x" + newProfile.A : "",
                    (newProfile.E > 0) && (newProfile.E != newProfile.A) ? "x" + newProfile.E : "");
            }
            else
            {
                // An incomplete profile gets "?" in place of any shape name set above.
                newProfile.Name = "?";
            }

            return newProfile;

        }
        /// <summary>
        /// Builds a material grade from the quality and resilience characteristics only, and sets
        /// ProfileClass to MSTU. Name comes from two switches: the first picks a base from Quality,
        /// and the second appends a suffix chosen by Resilience.
        /// </summary>
        private static SpMaterial MapMSPCGrade(DataServiceCollection<Char> charateristicQueryResult)
        {
            SpMaterial newGrade = new SpMaterial();
            newGrade.ProfileClass = SapProfileClass.MSTU;

            foreach (var result in charateristicQueryResult)
            {
                SapMSPCProfileCharacteristic characteristic = SapMSPCProfileCharacteristic.Unknown;
                if (Enum.TryParse(result.Atnam, out characteristic))
                {
                    bool ignore = false;
                    switch (characteristic)
                    {
                        case SapMSPCProfileCharacteristic.MS_QUALITA_PC:
                            newGrade.Quality = result.StringValue;
                            // Atnam is renamed to the shared material name before the
                            // SpCharacteristic is built from this row. The item in the input
                            // collection is changed as well.
                            result.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
                            break;
                        case SapMSPCProfileCharacteristic.MS_RESIL_PC:
                            newGrade.Resilience = result.StringValue;
                            result.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
                            break;
                        default:
                            ignore = true;
                            break;
                    }

                    if (!ignore)
                    {
                        var toAdd = new SpCharacteristic(result);
                        newGrade.Characteristics.Add(toAdd);

                    }
                }
            }
            // Only the listed quality strings set Name, each to itself. Any other value, null
            // included, leaves Name as SpMaterial starts it.
            switch (newGrade.Quality)
            {
                case "S235":
                    newGrade.Name = "S235";
                    break;
                case "S275":
                    newGrade.Name = "S275";
                    break;
                case "S355":
                    newGrade.Name = "S355";
                    break;
                case "S450":
                    newGrade.Name = "S450";
                    break;
                case "S355MC":
                    newGrade.Name = "S355MC";
                    break;
                case "S460MC":
                    newGrade.Name = "S460MC";
                    break;
                case "S235JRG2":
                    newGrade.Name = "S235JRG2";
                    break;
                case "S235J0":
                    newGrade.Name = "S235J0";
                    break;
                case "S235J2":
                    newGrade.Name = "S235J2";
                    break;
                case "S235J0W":
                    newGrade.Name = "S235J0W";
                    break;
                case "S235J2W":
                    newGrade.Name = "S235J2W";
                    break;
                case "S355J0":
                    newGrade.Name = "S355J0";
                    break;
                case "S355J2":
                    newGrade.Name = "S355J2";
                    break;
                case "S355JR":
                    newGrade.Name = "S355JR";
                    break;
                case "S355K2":
                    newGrade.Name = "S355K2";
                    break;
                case "S355JRG3":
                    newGrade.Name = "S355JRG3";
                    break;
                case "S355M":
                    newGrade.Name = "S355M";
                    break;
                case "S355ML":
                    newGrade.Name = "S355ML";
                    break;
                case "S355N":
                    newGrade.Name = "S355N";
                    break;
            }

            // Appends a suffix for each listed resilience code. Several codes append an empty
            // string, and codes not listed leave Name as it is. Example: Quality "S355" with
            // Resilience "317" gives "S355J2", and Quality "S235" with "R" gives "S235+R".
            switch (newGrade.Resilience)
            {
                case "-20":
                    newGrade.Name += "-";
                    break;
                case "0":
                    newGrade.Name += "+";
                    break;
                case "R":
                    newGrade.Name += "+R";
                    break;
                case "N":
                    newGrade.Name += "+N";
                    break;
                case "NL":
                    newGrade.Name += "+NL";
                    break;
                case "M":
                    newGrade.Name += "+M";
                    break;
                case "L":
                    newGrade.Name += "+L";
                    break;
                case "W":
                    newGrade.Name += "+W";
                    break;
                case "WB":
                    newGrade.Name += "+WB";
                    break;
                case "23":
                    newGrade.Name += "J0";
                    break;
                case "217B":
                    newGrade.Name += "J2";
                    break;
                case "217":
                    newGrade.Name += "J2G1";
                    break;
                case "545":
                    newGrade.Name += "J2G2";
                    break;
                case "547":
                    newGrade.Name += "J2G3";
                    break;
                case "317B":
                    newGrade.Name += "J0";
                    break;
                case "317":
                    newGrade.Name += "J2";
                    break;
                case "319":
                    newGrade.Name += "K2";
                    break;
                case "337":
                    newGrade.Name += "J2+N";
                    break;
                case "356":
                    newGrade.Name += "J2W";
                    break;
                case "371":
                    newGrade.Name += "J2+M";
                    break;
                case "3117":
                    newGrade.Name += "JR";
                    break;
                case "31175":
                    newGrade.Name += "J0W";
                    break;
                case "31177":
                    newGrade.Name += "J2W";
                    break;
                case "3117B":
                    newGrade.Name += "JR";
                    break;
                case "31237":
                    newGrade.Name += "";
                    break;
                case "3127":
                    newGrade.Name += "J2W";
                    break;
                case "3132":
                    newGrade.Name += "";
                    break;
                case "3136":
                    newGrade.Name += "";
                    break;
                case "3356":
                    newGrade.Name += "J2W";
                    break;
                case "3477":
                    newGrade.Name += "J2W";
                    break;
                case "55":
                    newGrade.Name += "";
                    break;
                case "643B":
                    newGrade.Name += "M+N";
                    break;
            }

            return newGrade;
        }
        private static SpTreatment MapMSPCTreatment(DataServiceCollection<Char> charateristicQueryResult)
        {
            return null;
        }
        #endregion

        #region Profile Filters For the MetaDatas

        /// <summary>
        /// Builds the same strings as Filters4MSLAProfile for the same table and id. Each row whose
        /// MDT_ROW_ID converts to prfId yields MDT_CODE, then the separator, then MDT_C. If there
        /// is no match, the list is empty.
        /// </summary>
        internal static List<string> Filters4MSPCProfile(MetaData_Table profileMetadataTable, int prfId)
        {
            NumberFormatInfo commaDec = new NumberFormatInfo();
            commaDec.NumberDecimalSeparator = string.Format(",");
            return (from mtDataRow in profileMetadataTable
                    where mtDataRow.MDT_ROW_ID.ToInt32(0) == prfId
                    select string.Format("{0}{1}{2}",mtDataRow.MDT_CODE, Externals.Sap.E_ProfilAssFilterSepatartorL,
                    mtDataRow.MDT_C)).ToList();

        }
        #endregion
    }

}
